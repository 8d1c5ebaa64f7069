/*
 * Plays rounds through a Game and checks how the track, obstacles, score, lighting, steering and
 * pause menu behave. Most tests turn off levelGen so that no obstacle ends the round early. The
 * crash tests let it run and wait for the round to end. The wrap test freezes the motor animation
 * at a chosen point and starts a level by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	/// <summary>
	/// Collects every live Obstacle so the tests can read their track point numbers and count them.
	/// </summary>
	static Obstacle[] Obstacles () { return Object.FindObjectsOfType(typeof(Obstacle)).Cast<Obstacle>().ToArray(); }

	[Fact]
	public void ARoundCountsTheScoreSpeedsUpAndChangesTheLightAt10000 ()
	{
		using (Game game = new Game())
		{
			Globals.levelGen.enabled = false;
			game.Run("wait 1", "click 640 360", "wait 2");
			Assert.Equal(State.game, Globals.gameState);
			Assert.Equal(5f, Globals.track.animSpeed);
			string first = Globals.timer.tm.text;
			Assert.Matches(@"^\d \d{3}$", first);
			// Before 10000 the light's green channel still matches red's.
			Assert.Equal(Color.red.g, Globals.lightColor.g);
			game.Run("wait 9");
			// Nine more seconds take the score past 10000. By then the light has switched to the
			// second colour and the next change is set at 25000.
			Assert.True(Globals.score > 10000);
			Assert.Equal(Sys.NormalizeTextScore(Globals.score.ToString()), Globals.timer.tm.text);
			Assert.Equal(Globals.gameColors.colorList[1], Globals.lightColor);
			Assert.Equal(25000f, Globals.gameColors.nextChangeDistance);
		}
	}

	[Fact]
	public void ObstaclesFillTheTrackAheadPassedOnesGoAndACrashEndsTheRound ()
	{
		using (Game game = new Game())
		{
			game.Run("wait 1", "click 640 360", "wait 1");
			Assert.NotEmpty(Obstacles());
			string round = game.Run("wait 1");
			foreach (Obstacle o in Obstacles())
			{
				// Counts how many points the obstacle lies behind the motor on the 165-point loop.
				// Adding 165 keeps the value non-negative, because C# % keeps the sign. For
				// example, nearest 10 and obstacle 9 give 1, which passes. Nearest 10 and obstacle
				// 20 give 155, an obstacle ahead, which also passes.
				int behind = (Globals.track.nearestPointNumber - o.num + 165) % 165;
				Assert.True(behind < 2 || behind > 100, "obstacle at " + o.num + " is behind the motor");
				Assert.Same(Globals.track.points[o.num], o.transform.parent);
			}
			// Thirty seconds is enough for an obstacle hit and a crash. The round then ends
			// through the interstitial ad, back to the menu with the obstacles cleared and the
			// music stopped.
			round += game.Run("wait 30");
			Assert.Contains("sound obstacle.sound", round);
			Assert.Contains("sound sound.crash", round);
			Assert.Contains("ad: interstitial interstitial_game_failure", round);
			Assert.Contains("GameOver", round);
			Assert.Equal(State.menu, Globals.gameState);
			Assert.Empty(Obstacles());
			Assert.False(Globals.musicTheme.isPlaying);
			Assert.Equal(Globals.score, PlayerPrefs.GetInt("PlayerBestScore"));
			Assert.True(game.Shows("button.play.texNormal"));
			Assert.True(game.Shows("label \"" + Sys.NormalizeTextScore(Globals.score.ToString()) + "\""));
		}
	}

	[Fact]
	public void ACrashShowsTheExplosion ()
	{
		using (Game game = new Game())
		{
			game.Run("wait 1", "click 640 360");
			while (Globals.gameState == State.game) Scene.Frames(1);
			Assert.Contains(Object.FindObjectsOfType(typeof(ExplosionAnim)).Cast<ExplosionAnim>(), e => e.transform.parent == Globals.player.transform);
		}
	}

	[Fact]
	public void PlacingObstaclesWrapsPastPoint164 ()
	{
		using (Game game = new Game())
		{
			game.Run("wait 1");
			// Sets the animation time to point 150.5 scaled by 166.667/165, and speed 0 keeps the
			// motor there. Placement then steps by 3 from 160: 163, then 166 wraps to 1, then 4,
			// 7, 10 and 13.
			Globals.track.animation["MotorAnim"].time = 150.5f * 166.667f / 165f;
			Globals.track.animation["MotorAnim"].speed = 0f;
			game.Run("wait 0.1");
			Globals.gameState = State.game;
			Globals.levelGen.StartLevel();
			game.Run("wait 0.1");
			int[] nums = Obstacles().Select(o => o.num).OrderBy(n => n).ToArray();
			Assert.Equal(new[] { 1, 4, 7, 10, 13, 160, 163 }, nums);
		}
	}

	[Fact]
	public void TiltAndTouchRollTheCameraPivotFasterWithHigherSensitivity ()
	{
		using (Game game = new Game())
		{
			Globals.levelGen.enabled = false;
			game.Run("wait 1", "click 640 360", "tilt 0.1", "wait 0.5");
			// Tilting rolls the pivot below zero, where it reads just under 360, so 360 minus the
			// roll gives the degrees turned.
			float slow = 360f - game.Roll;
			Assert.True(slow > 10f);
			Globals.sensivity = 1f;
			game.Run("wait 0.5");
			// The second half second, at sensitivity 1, must add more roll than the first half
			// second did.
			Assert.True(360f - game.Roll - slow > slow);

			game.Run("tilt 0");
			Globals.controlType = 1;
			Globals.sensivity = 0f;
			float before = game.Roll;
			// In touch control, holding the left side raises the roll and holding the right side
			// lowers it.
			game.Run("hold 100 300 0.2");
			Assert.True(game.Roll > before);
			before = game.Roll;
			game.Run("hold 1100 300 0.2");
			Assert.True(game.Roll < before);
		}
	}

	[Fact]
	public void EscapePausesAndMainMenuAsksBeforeEndingTheRound ()
	{
		using (Game game = new Game())
		{
			Globals.levelGen.enabled = false;
			game.Run("wait 1", "click 640 360", "wait 1", "key Escape", "wait 1");
			Assert.Equal(0f, Time.timeScale);
			Assert.True(game.Shows("image.pause.texture"));
			// While paused, the two clicks must open a link.
			Assert.Contains("open http://", game.Run("click 1096 678", "click 155 687"));
			game.Run("click 640 413", "wait 1");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(game.Shows("image.pause.texture"));

			// Main menu asks first. The first choice resumes the round, and the second ends it
			// with the time scale back at 1.
			game.Run("key Escape", "wait 1", "click 640 493", "wait 1");
			Assert.True(game.Shows("image.quitMainMenu.texture"));
			game.Run("click 886 473", "wait 1");
			Assert.True(game.Shows("button.resume.texNormal"));
			Assert.Equal(State.game, Globals.gameState);
			game.Run("click 640 493", "wait 1", "click 393 473", "wait 1");
			Assert.Equal(State.menu, Globals.gameState);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(game.Shows("button.play.texNormal"));
		}
	}
}
