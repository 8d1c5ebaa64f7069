/*
 * Checks what happens at launch: the first-start defaults, the repair of bad settings, the
 * checksum over the saved name and scores, and the best score on the main screen. Each test either
 * runs a fresh Game or changes PlayerPrefs and then calls game.Start().
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchWritesTheDefaultsAndOpensTheMainScreen ()
	{
		using (Game game = new Game())
		{
			game.Run("wait 1");
			Assert.Contains("FirstStart", game.Output);
			Assert.Contains("ad: CPM_SCENARIO banner at BOTTOM", game.Output);
			Assert.Equal("Player", PlayerPrefs.GetString("PlayerName"));
			Assert.Equal(1, PlayerPrefs.GetInt("SettingsGraphics"));
			Assert.Equal(0.5f, Globals.sensivity);
			foreach (string button in new[] { "button.gameLogo", "button.play", "button.settings", "button.scores", "button.exit" })
				Assert.True(game.Shows(button + ".texNormal"), button);
			Assert.False(game.Shows("image.bestScore.texture"));
		}
	}

	[Fact]
	public void AnOutOfRangeSettingIsResetToItsDefault ()
	{
		using (Game game = new Game())
		{
			// 7 is out of range for sound, so it is reset to 1 and written back. Sensitivity 0.9
			// is kept.
			PlayerPrefs.SetInt("SettingsSound", 7);
			PlayerPrefs.SetFloat("SettingsSensivity", 0.9f);
			game.Start();
			Assert.Contains("Incorrect Sound Value", game.Output);
			Assert.Equal(1, Globals.sound);
			Assert.Equal(1, PlayerPrefs.GetInt("SettingsSound"));
			Assert.Equal(0.9f, Globals.sensivity);
			Assert.Contains("HashTest True", game.Output);
			// The counter reads 2 because this is the second start in the same prefs.
			Assert.Equal(2, PlayerPrefs.GetInt("SystemCounter"));
		}
	}

	[Fact]
	public void AChecksumThatDoesNotMatchResetsNameAndScores ()
	{
		using (Game game = new Game())
		{
			// Changing these prefs by hand breaks the checksum. The name goes back to "Player",
			// the scores to 0, and the launch counter to 1.
			PlayerPrefs.SetInt("PlayerBestScore", 99999);
			PlayerPrefs.SetString("PlayerName", "Cheater");
			game.Start();
			Assert.Contains("HashTest False", game.Output);
			Assert.Equal(0, Globals.bestScore);
			Assert.Equal("Player", Globals.playerName);
			Assert.Equal(0, PlayerPrefs.GetInt("PlayerBestScore"));
			Assert.Equal(1, Globals.launchCounter);
		}
	}

	[Fact]
	public void ABestScoreIsOnTheMainScreenOfTheNextStart ()
	{
		using (Game game = new Game())
		{
			// SaveScore is called before the restart, so the checksum still matches and the best
			// score is shown.
			Globals.score = 12345;
			Sys.SaveScore();
			game.Start();
			game.Run("wait 1");
			Assert.Contains("HashTest True", game.Output);
			Assert.Equal(12345, Globals.bestScore);
			Assert.True(game.Shows("image.bestScore.texture"));
			Assert.True(game.Shows("label \"12 345\""));
		}
	}
}
