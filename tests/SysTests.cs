/*
 * Checks Sys helpers directly with fixed inputs.
 */
using UnityEngine;
using Xunit;

public class SysTests
{
	[Fact]
	public void NormalizeTextScoreGroupsDigitsInThrees ()
	{
		// Groups from the right in threes: 1234567 becomes 1 234 567.
		Assert.Equal("1 234 567", Sys.NormalizeTextScore("1234567"));
		Assert.Equal("12 345", Sys.NormalizeTextScore("12345"));
		Assert.Equal("999", Sys.NormalizeTextScore("999"));
	}

	[Fact]
	public void ScoreStringIsMinutesSecondsHundredths ()
	{
		// 75.5 seconds is 1 minute, 15 seconds and 50 hundredths.
		Assert.Equal("01:15:50", Sys.ScoreString(75.5f));
		Assert.Equal("00:05:07", Sys.ScoreString(5.07f));
	}

	[Fact]
	public void StepAngleRoundsToTheStepAndDropsWholeTurns ()
	{
		// 370/45 rounds to 8, which gives 360, a whole turn, so the result is 0. -100/45 rounds to
		// -2, which gives -90.
		Assert.Equal(0f, Sys.StepAngle(370f, 45f));
		Assert.Equal(-90f, Sys.StepAngle(-100f, 45f));
	}

	[Fact]
	public void PointInTriangleForEitherWindingAndOnAnEdge ()
	{
		Vector2 a = new Vector2(0, 0), b = new Vector2(10, 0), c = new Vector2(0, 10);
		Assert.True(Sys.PointInTriangle(new Vector2(2, 2), a, b, c));
		Assert.True(Sys.PointInTriangle(new Vector2(2, 2), a, c, b));
		// The point (5,0) lies on edge a-b, and it counts as inside.
		Assert.True(Sys.PointInTriangle(new Vector2(5, 0), a, b, c));
		Assert.False(Sys.PointInTriangle(new Vector2(8, 8), a, b, c));
	}
}
