/*
 * Checks the leaderboard, score upload and share links against a server that each test starts and
 * stops. Post fills the server by running Sys.PostScoresData to completion in one call. Stopping
 * the server partway through then checks how load and upload failures are shown.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class ScoreTests
{
	/// <summary>
	/// Sets the name and best score that PostScoresData reads, then runs it at once.
	/// </summary>
	static void Post (string name, int score)
	{
		Globals.playerName = name;
		Globals.bestScore = score;
		IEnumeratorRun(Sys.PostScoresData());
	}

	/// <summary>
	/// Steps the enumerator until it is finished and ignores what it yields, so no wait inside it
	/// takes any time.
	/// </summary>
	static void IEnumeratorRun (System.Collections.IEnumerator e) { while (e.MoveNext()) {} }

	[Fact]
	public void TheLeaderboardLoadsEachPeriodScrollsAndShowsAFailedLoad ()
	{
		using (Game game = new Game())
		{
			game.StartServer();
			// Thirty players score 1000 to 30000, so p30 is first with "30 000".
			for (int i = 1; i <= 30; i++) Post("p" + i, i * 1000);
			game.Start();
			game.Run("wait 1", "click 632 560", "wait 1");
			Assert.StartsWith("label \"1.    p30\" at 29 128 ", game.Draw("label \"1.    p30\""));
			Assert.True(game.Shows("label \"30 000\""));
			game.Run("click 143 95", "wait 1");
			Assert.Equal("today", Globals.data.button.scoreList.period);
			Assert.True(game.Shows("label \"1.    p30\""));
			// Dragging upward scrolls the list, so the first entry leaves its resting place.
			game.Run("drag 300 600 300 300", "wait 0.2");
			Assert.DoesNotContain(" at 29 128 ", game.Draw("label \"1.    p30\""));

			game.StopServer();
			game.Run("click 374 95", "wait 1");
			Assert.True(game.Shows("label \"Could not load the scores\""));
			// With time stopped, the failure label must still be drawn at 29,134.
			Time.timeScale = 0f;
			game.Run("wait 0.2");
			Assert.StartsWith("label \"Could not load the scores\" at 29 134 ", game.Draw("label \"Could not load the scores\""));
		}
	}

	[Fact]
	public void SendConfirmsANewNameUploadsAndOkShowsTheListOrFailed ()
	{
		using (Game game = new Game())
		{
			game.StartServer();
			Globals.score = 4321;
			Sys.SaveScore();
			game.Run("wait 1", "click 632 560", "wait 1");
			Assert.True(game.Shows("label \"No scores yet\""));
			// Sending asks for a name first. Typing one letter and confirming uploads 4321 and
			// records it as the last sent score.
			game.Run("click 1100 300", "wait 1", "click 200 540", "click 1000 682", "wait 1");
			Assert.True(game.Shows("image.uploadingComp.texture"));
			Assert.Equal(4321, PlayerPrefs.GetInt("PlayerLastSendedScore"));
			game.Run("click 640 400", "wait 1");
			Assert.True(game.Shows("label \"1.    Playera\""));
			Assert.True(game.Shows("label \"4 321\""));
			// Once the best score has been sent, the send button is shown disabled.
			Assert.True(game.Shows("image.sendDisabled.texture"));

			// A new best score with the server down must show the failure image, and OK must clear
			// it.
			game.StopServer();
			Globals.score = 5000;
			Sys.SaveScore();
			Sys.SaveName();
			game.Run("wait 0.1", "click 1100 300", "wait 1");
			Assert.True(game.Shows("image.uploadingFail.texture"));
			game.Run("click 640 400", "wait 1");
			Assert.False(game.Shows("image.uploadingFail.texture"));
		}
	}

	[Fact]
	public void ShareOpensFacebookTwitterAndInRussianVkWithTheBestScore ()
	{
		// The culture is restored in finally so that later tests do not run under ru-RU.
		CultureInfo culture = CultureInfo.CurrentCulture;
		using (Game game = new Game())
		{
			game.StartServer();
			Globals.score = 12345;
			Sys.SaveScore();
			game.Run("wait 1", "click 632 560", "wait 1");
			string opened = game.Run("click 831 486", "click 920 486");
			Assert.Contains("open https://www.facebook.com/dialog/feed?app_id=", opened);
			Assert.Contains("open http://twitter.com/intent/tweet?text=I+scored+12+345+points", opened);
			// Exactly two of the opened lines carry the score grouped as "12 345", written with +
			// for the space.
			Assert.Equal(2, opened.Split('\n').Count(l => l.Contains("12+345")));
			try
			{
				CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
				Assert.Contains("open http://vk.com/share.php?url=", game.Run("wait 0.1", "click 973 486"));
			}
			finally { CultureInfo.CurrentCulture = culture; }
		}
	}
}
