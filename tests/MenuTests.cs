/*
 * Tests the menu widgets and menu screens by feeding scripted input and checking state and drawn
 * output. The nested Clicker component drives one instance of each widget from OnGUI, so the first
 * test can press them without a Game. The other tests each open a Game and run commands such as
 * wait, click, drag, hold and key in order. They then check Globals, output lines and what is
 * drawn. Some call game.Start() partway through and check that the values set earlier are still
 * there.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Every GUI pass calls each widget once, but only the plain button feeds a counter. The other
	/// widgets are called so that the test can check that pressing them leaves their rect and text
	/// unchanged.
	/// </summary>
	public class Clicker : MonoBehaviour
	{
		public Button button = new Button { rect = new Rect(100, 100, 100, 100) };
		public ButtonPlay play = new ButtonPlay { rect = new Rect(300, 100, 100, 100) };
		public RepeatButton repeat = new RepeatButton { rect = new Rect(500, 100, 100, 100) };
		public Switcher switcher = new Switcher { rect = new Rect(700, 100, 100, 100) };
		public PlayerNameField field = new PlayerNameField { text = "Player", style = new GUIStyle() };
		public int clicks;
		public void OnGUI ()
		{
			if (button.Clicked()) clicks++;
			play.Clicked();
			repeat.Pressed();
			switcher.Clicked();
			field.Clicked();
		}
	}

	[Fact]
	public void AButtonClicksOnlyWhenPressedAndReleasedOverItAndDrawingKeepsWhatWasSet ()
	{
		Host.Reset(null);
		Clicker clicker = new GameObject("Clicker").AddComponent<Clicker>();
		// A click at 150,150 lands inside the button's 100..200 square, so the counter goes to 1.
		Scene.Command("click 150 150");
		Assert.Equal(1, clicker.clicks);
		// The press starts inside the button but the release is at 400,400, outside it. The count
		// stays at 1, which shows a click needs both the press and the release over the button.
		Scene.Command("drag 150 150 400 400");
		Assert.Equal(1, clicker.clicks);

		Scene.Command("hold 350 150 1");
		Scene.Command("hold 550 150 1");
		Scene.Command("click 750 150");
		// Holding and clicking the other widgets must not change any rect or the field text set in
		// the initializers.
		Assert.Equal(new Rect(100, 100, 100, 100), clicker.button.rect);
		Assert.Equal(new Rect(300, 100, 100, 100), clicker.play.rect);
		Assert.Equal(new Rect(500, 100, 100, 100), clicker.repeat.rect);
		Assert.Equal(new Rect(700, 100, 100, 100), clicker.switcher.rect);
		Assert.Equal("Player", clicker.field.text);
	}

	[Fact]
	public void GradientFadeRunsInRealTimeWhileTimeIsStopped ()
	{
		using (Game game = new Game())
		{
			game.Run("wait 1");
			// Time is stopped before the fade starts, so the alpha of 0.40 after half a second can
			// only come from a fade that advances on unscaled time.
			Time.timeScale = 0f;
			Globals.menu.StartCoroutine(Globals.menu.GradientFade(0.5f, 4f, 0f));
			game.Run("wait 0.5");
			Assert.StartsWith("image.screenGrad.texture at 0 0 1280x720 alpha 0.40", game.Draw("image.screenGrad.texture"));
		}
	}

	[Fact]
	public void SettingsSwitchSaveHoldAtTheNextStartAndRestoreTheDefaults ()
	{
		using (Game game = new Game())
		{
			// This sequence opens settings, changes four options and drags the sensitivity slider
			// to its right end, which the asserts below read as 1.
			game.Run("wait 1", "click 472 560", "wait 1", "click 164 308", "click 549 328", "click 725 328", "click 1099 331", "drag 252 551 444 551");
			Assert.Equal(1, Globals.controlType);
			Assert.Equal(0, Globals.sound);
			Assert.Equal(0, Globals.music);
			Assert.Equal(0, Globals.graphics);
			Assert.Same(Globals.data.shaders.tubeLow, Globals.data.qualityMaterials.tube.shader);
			Assert.Same(Globals.data.shaders.obstacleLow, Globals.data.qualityMaterials.cube.shader);
			// A short wait gives the quality change a frame to disable the cloud and shadow
			// renderers before they are checked.
			game.Run("wait 0.1");
			foreach (Cloud cloud in Object.FindObjectsOfType(typeof(Cloud))) Assert.False(cloud.renderer.enabled);
			Assert.False(((ShadowPlane)Object.FindObjectsOfType(typeof(ShadowPlane))[0]).renderer.enabled);
			Assert.Equal(1f, Globals.sensivity, 2);
			game.Run("click 861 618", "wait 1");
			Assert.True(game.Shows("button.play.texNormal"));

			// After the restart, the control, sound, graphics and sensitivity values set above
			// must still hold.
			game.Start();
			Assert.Equal(1, Globals.controlType);
			Assert.Equal(0, Globals.sound);
			Assert.Equal(0, Globals.graphics);
			Assert.Equal(1f, Globals.sensivity, 2);
			// The defaults button restores control 0, sound 1, graphics 1, sensitivity 0.5 and the
			// high-quality tube shader.
			game.Run("wait 1", "click 472 560", "wait 1", "click 1080 618");
			Assert.Equal(0, Globals.controlType);
			Assert.Equal(1, Globals.sound);
			Assert.Equal(1, Globals.graphics);
			Assert.Equal(0.5f, Globals.sensivity);
			Assert.Same(Globals.data.shaders.tubeHigh, Globals.data.qualityMaterials.tube.shader);
		}
	}

	[Fact]
	public void ExitAndEscapeOnTheMainScreenQuitThroughTheAdSdk ()
	{
		using (Game game = new Game())
		{
			// Both the exit button and Escape must go through the ad SDK quit call and set
			// Host.quit.
			Assert.Contains("ad: quit", game.Run("wait 1", "click 789 560"));
			Assert.True(Host.quit);
			game.Start();
			Assert.Contains("ad: quit", game.Run("wait 1", "key Escape"));
			Assert.True(Host.quit);
		}
	}

	[Fact]
	public void TheKeyboardEditsTheNameAndEnterSavesIt ()
	{
		using (Game game = new Game())
		{
			// Opens the name editor, types one letter after "Player" and presses Enter, so the
			// saved name becomes "Playera".
			game.Run("wait 1", "click 632 560", "wait 1", "click 1000 120", "wait 1", "click 200 540", "click 1200 600", "click 1000 682", "wait 1");
			Assert.Equal("Playera", Globals.playerName);
			Assert.True(game.Shows("button.back.texNormal"));
			Assert.Equal(1, Globals.nameChanged);
			game.Start();
			// After the restart, "HashTest True" shows that the checksum matches the edited name.
			Assert.Contains("HashTest True", game.Output);
			Assert.Equal("Playera", Globals.playerName);
		}
	}

	[Fact]
	public void BackspaceStopsAtAnEmptyNameShiftTypesCapitalsEscapeCancels ()
	{
		using (Game game = new Game())
		{
			game.Run("wait 1", "click 632 560", "wait 1", "click 1000 120", "wait 1");
			// Seven backspaces on the six-letter name: the extra press checks that deleting stops
			// at an empty string.
			for (int i = 0; i < 7; i++) game.Run("click 1135 612");
			Assert.Equal("", Globals.playerName);
			// Shift and then two letters give "AQ", so both letters come out as capitals.
			game.Run("click 200 612", "click 200 540", "click 145 472");
			Assert.Equal("AQ", Globals.playerName);
			// Escape throws away the edit, brings back the saved "Player" and hides the keyboard.
			game.Run("key Escape", "wait 1");
			Assert.Equal("Player", Globals.playerName);
			Assert.False(Globals.menu.keyboard.Visible());
		}
	}
}
