/*
 * Drives a game's menus through Unity's immediate-mode GUI: OnGUI lays out and draws the main,
 * settings, scores, exit, name-entry and in-game pause panels on each pass, and turns a click into
 * an integer code stored in menuBtn. Update reads that code on the next frame, starts the matching
 * coroutines or changes Globals settings, then resets it to 0. Each panel's visibility and slide
 * position live in alpha and offset fields. Show and Hide coroutines animate these on real time,
 * so they keep running while Time.timeScale is 0. The shared clickable flag is cleared while an
 * animation runs and is copied onto every button in OnGUI, which blocks input mid-transition.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using UnityEngine;

/// <summary>
/// Unity calls Start before the first OnGUI, and OnGUI relies on btn and img being taken from
/// Globals.data there.
/// </summary>
[System.Serializable]
public class Menu : MonoBehaviour
{
	// Set in Start
	private ButtonsCollection btn;
	private ImageCollection img;
	
	private int menuState;
	
	/// <summary>
	/// Fixed opacity multipliers assigned in Start (alpha014 is 0.14, alpha08 is 0.8 and so on).
	/// Each drawn item's alpha is one of these times its panel's fade alpha, so a button using
	/// alpha06 on a panel faded to 0.5 draws at 0.3.
	/// </summary>
	private float alpha014;
	private float alpha02;
	private float alpha025;
	private float alpha028;
	private float alpha035;
	private float alpha05;
	private float alpha055;
	private float alpha06;
	private float alpha07;
	private float alpha08;

	private float bgAlphaScale;

	/// <summary>
	/// When false, every menu button is made unclickable on the next OnGUI pass. Show and Hide
	/// coroutines clear it for the length of their animation, and Update ties it to keyboard
	/// visibility.
	/// </summary>
	private bool clickable;
	/// <summary>
	/// Separate gate for the okWhite and cancelWhite buttons of the upload window.
	/// ShowUploadingWindow sets it only after the window has fully grown, and leaves clickable
	/// false so the rest of the scores panel stays locked.
	/// </summary>
	private bool clickableUploadWindow;

	private Vector2 btnSize;
	private Vector2 confirmOffset;
	private Vector2 controlOffset;

	/// <summary>
	/// Fade level of the exit-confirmation panel, 0 hidden and 1 shown. OnGUI lays it out only
	/// above 0, and the Escape handling in Update acts on it only at exactly 1.
	/// </summary>
	private float exitAlpha;
	private Vector2 exitLineOffset;
	private Vector2 exitOffset;

	/// <summary>
	/// gameMenuAlpha fades the pause panel, while gameMenuEnabled decides whether OnGUI runs the
	/// pause branch at all. The flag is set through GameMenuEnabled, so it can be turned off only
	/// after the hide fade has ended.
	/// </summary>
	private float gameMenuAlpha;
	private bool gameMenuEnabled;
	private Vector2 gameMenuGameLogoOffset;
	private Vector2 graphOffset;
	private bool isKeyboard;
	private Vector2 logosOffset;
	
    /// <summary>
    /// Fade level of the main panel. Start sets it to 1, but ShowMain immediately animates it up
    /// from 0, and Escape at exactly 1 triggers the quit path.
    /// </summary>
    private float mainAlpha;
	/// <summary>
	/// Gates the whole menu branch of OnGUI, including the name-entry panel and the keyboard.
	/// MenuEnabled changes it after a real-time delay.
	/// </summary>
	private bool menuEnabled;
	private Vector2 mainMenuOffset;
	private Vector2 mainScoreOffset;
	
	/// <summary>
	/// Action code written by OnGUI when a button is clicked and consumed by the next Update, which
	/// resets it to 0 at its end. 111 is not an action; it marks the play button as held.
	/// </summary>
	private int menuBtn;
	/// <summary>
	/// Score of the last finished run. StopGame copies it from Globals.score, and the main panel
	/// shows it once gameCounter is above 0.
	/// </summary>
	public int menuScore;
	
	private float nameConfirmAlpha;
	private Vector2 nameConfirmOffset;
	/// <summary>
	/// On-screen keyboard assigned from outside. OnGUI feeds it the player name each pass and
	/// Update reads its visibility every frame, so it has to be assigned before the menu runs.
	/// </summary>
	public Keyboard keyboard;
	
	private Vector2 noOffset;
	private Vector2 pauseOffset;
	
	private float quitMenuAlpha;
	private Vector2 quitMenuOffset;
	
	private Vector2 resumeOffset;
	
	/// <summary>
	/// ringAnimOffset is added to ringOffset for the three ring buttons. Update eases
	/// ringAnimOffset back toward zero, and ShowMain zeroes it.
	/// </summary>
	private Vector2 ringAnimOffset;
	private Vector2 ringOffset;
	
	/// <summary>
	/// Two independent fades of the same full-screen gradient image: screenGradAlpha for the menu
	/// branch and screenGrad2Alpha for the pause branch.
	/// </summary>
	private float screenGrad2Alpha;
	private float screenGradAlpha;
	
	private float scoreAlpha;
	private Vector2 scoreBackOffset;
	private Vector2 scoreHeaderOffset;
	private Vector2 scoreListOffset;
	private Vector2 musicOffset;
	private Vector2 scorePlayerScoreOffset;
	private Vector2 scoreSendOffset;
	private Vector2 scoreSocialOffset;
	
	private Vector2 sensOffset;
	
	private float settingsAlpha;
	
	private Vector2 siteLogoOffset;
	private Vector2 sliderOffset;
	private Vector2 socialOffset;
	
	private Vector2 soundOffset;
	
	private string testString;
	
	private Vector2 txtOffset;
	
	/// <summary>
	/// uploadingWindowScale multiplies every size in the upload window. It grows from 0 to 1 on
	/// show and from 1 to 1.5 on hide while the alpha fades, so the window pops in and swells out.
	/// </summary>
	private float uploadingWindowAlpha;
	private Vector2 uploadingWindowOffset;
	private Vector2 uploadingWindowScale;
	
	/// <summary>
	/// yesOffset and noOffset are shared by the exit panel and the pause-menu quit confirmation, so
	/// the animations of both write the same two fields.
	/// </summary>
	private Vector2 yesOffset;
	// Lerp Functions
	
	public void AnimRingButtons (Vector2 v2) {
		// Moves ringAnimOffset 10% of the remaining way to v2 per call. Called every frame, it
		// approaches the target without reaching it exactly: toward zero from (0, 50) it goes to
		// (0, 45), then (0, 40.5).
		ringAnimOffset = Vector2.Lerp (ringAnimOffset, v2, 0.1f);	
	}
	
	/// <summary>
	/// Sets gameMenuEnabled after delay seconds of real time. With a delay of exactly 0 the loop is
	/// skipped, so the flag is set during the StartCoroutine call itself rather than a frame later.
	/// </summary>
	public IEnumerator GameMenuEnabled (bool state, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		if (delay == 0) {
			_flag = true;
		}
		while (!_flag) {
			if (Time.realtimeSinceStartup > _timer) {
				_flag = true;
			}
			// The wait polls once per frame, so the switch happens on the first frame after the
			// deadline has strictly passed.
			yield return null;
		}
		gameMenuEnabled = state;
	}
	
	/// <summary>
	/// Unlike GameMenuEnabled there is no zero-delay shortcut, so the score request always starts
	/// at least one frame later. It fetches the list for whatever period btn.scoreList holds when
	/// the wait ends, not when the coroutine began.
	/// </summary>
	public IEnumerator GetScoreDelay (float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		while (!_flag) {
			if (Time.realtimeSinceStartup > _timer) {
				_flag = true;
			}
			yield return null;
		}
		StartCoroutine (Sys.GetScoresData (btn.scoreList, btn.scoreList.period));
	}
	
	/// <summary>
	/// Fades screenGradAlpha from its value at the call to alpha, over 1/timeScale seconds of real
	/// time after delay seconds. A timeScale of 0 sets the value at once; otherwise _val would stay
	/// 0 and the loop would never end.
	/// </summary>
	public IEnumerator GradientFade (float alpha, float timeScale, float delay) {
		bool _flag;
		float _timer;
		float _oldAlpha;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		_oldAlpha = screenGradAlpha;
		if (timeScale == 0) {
			_flag = true;
			screenGradAlpha = alpha;
		}
		while (!_flag) {
			float _val;
			// Before the delay has passed, _val is negative, and Mathf.Lerp clamps that to 0, so
			// the value holds at its start. With timeScale 4 and delay 0.2, _val reaches 1 at 0.45
			// seconds and the fade ends.
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			// Mathf.Lerp clamps its factor to 0..1, so this is true once _val is at least 1. The
			// last iteration still writes the exact target before the loop exits.
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			screenGradAlpha = Mathf.Lerp (_oldAlpha, alpha, _val);
			yield return null;
		}
	}
	
	/// <summary>
	/// Same timing as GradientFade, but on screenGrad2Alpha, the gradient behind the pause panel.
	/// The return-to-menu path in Update calls it with timeScale 0 for an instant change.
	/// </summary>
	public IEnumerator GradientMenuFade (float alpha, float timeScale, float delay) {
		bool _flag;
		float _timer;
		float _oldAlpha;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		_oldAlpha = screenGrad2Alpha;
		if (timeScale == 0) {
			_flag = true;
			screenGrad2Alpha = alpha;
		}
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			screenGrad2Alpha = Mathf.Lerp (_oldAlpha, alpha, _val);
			yield return null;
		}
	}
	
	/// <summary>
	/// Plays this object's audio source when sound is on and locks input. Over 1/timeScale seconds
	/// it then fades the exit panel out while sliding its parts to the offsets ShowExit starts
	/// from, so a Show after a Hide replays the same motion in reverse. Input unlocks when the fade
	/// ends.
	/// </summary>
	public IEnumerator HideExit (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		
		if (Globals.sound != 0) {
			this.audio.Play ();
		}
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			exitAlpha = Mathf.Lerp (1f, 0f, _val);
			exitOffset = Vector2.Lerp (Vector2.zero, new Vector2 (0f, -200f), _val);
			exitLineOffset = Vector2.Lerp (Vector2.zero, new Vector2 (0f, 10f), _val);
			yesOffset = Vector2.Lerp (Vector2.zero, new Vector2 (-100f, 0f), _val);
			noOffset = Vector2.Lerp (Vector2.zero, new Vector2 (100f, 0f), _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Mirror of ShowGameMenu for the pause panel. It leaves yesOffset and noOffset where they are
	/// and does not touch gameMenuEnabled, so callers pair it with GameMenuEnabled(false, ...)
	/// delayed past the 0.25 seconds that a timeScale of 4 takes.
	/// </summary>
	public IEnumerator HideGameMenu (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		
		if (Globals.sound != 0) {
			this.audio.Play ();
		}
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			gameMenuAlpha = Mathf.Lerp (1f, 0f, _val);
			pauseOffset = Vector2.Lerp (Vector2.zero, new Vector2 (0f, -100f), _val);
			resumeOffset = Vector2.Lerp (Vector2.zero, new Vector2 (-100f, 0f), _val);
			mainMenuOffset = Vector2.Lerp (Vector2.zero, new Vector2 (100f, 0f), _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Only mainAlpha is faded; the ring buttons keep their offset.
	/// </summary>
	public IEnumerator HideMain (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		
		if (Globals.sound != 0) {
			this.audio.Play ();
		}
		// Input stays locked for the whole fade, which lasts 0.25 seconds at the timeScale of 4
		// every caller here passes.
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			mainAlpha = Mathf.Lerp (1f, 0f, _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Crossfades from the name-entry panel back to the scores panel: scoreAlpha rises to 1 while
	/// the name panel fades and slides left by a full screen width. Unlike most Hide coroutines, it
	/// plays no sound.
	/// </summary>
	public IEnumerator HideNameConfirm (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			scoreAlpha = Mathf.Lerp (0f, 1f, _val);
			nameConfirmAlpha = Mathf.Lerp (1f, 0f, _val);
			nameConfirmOffset = Vector2.Lerp (Vector2.zero, new Vector2 (-Screen.width, 0), _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Fades the pause-menu quit confirmation out. Its title slides down by 100, the yes and no
	/// buttons move apart, and exitLineOffset shifts right by 100.
	/// </summary>
	public IEnumerator HideQuitMenuConfirm (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		
		if (Globals.sound != 0) {
			this.audio.Play ();
		}
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			quitMenuAlpha = Mathf.Lerp (1f, 0f, _val);
			quitMenuOffset = Vector2.Lerp (Vector2.zero, new Vector2 (0f, -100f), _val);
			yesOffset = Vector2.Lerp (Vector2.zero, new Vector2 (-100f, 0f), _val);
			noOffset = Vector2.Lerp (Vector2.zero, new Vector2 (100f, 0f), _val);
			exitLineOffset = Vector2.Lerp (Vector2.zero, new Vector2 (100f, 0f), _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Fades the scores panel while sending each group off in its own direction. The list moves
	/// down 400, the header left 200 and the back button right 200. The player, send and social
	/// groups move right by 100, with the first and last also moving 100 up and down. ShowScores
	/// starts from these same offsets.
	/// </summary>
	public IEnumerator HideScores (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		
		if (Globals.sound != 0) {
			this.audio.Play ();
		}
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			scoreAlpha = Mathf.Lerp (1f, 0f, _val);
			scoreListOffset = Vector2.Lerp (Vector2.zero, new Vector2 (0f, 400f), _val);
			scoreHeaderOffset = Vector2.Lerp (Vector2.zero, new Vector2 (-200f, 0f), _val);
			scoreBackOffset = Vector2.Lerp (Vector2.zero, new Vector2 (200f, 0f), _val);
			scorePlayerScoreOffset = Vector2.Lerp (Vector2.zero, new Vector2 (100f, -100f), _val);
			scoreSendOffset = Vector2.Lerp (Vector2.zero, new Vector2 (100f, 0f), _val);
			scoreSocialOffset = Vector2.Lerp (Vector2.zero, new Vector2 (100f, 100f), _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Only settingsAlpha is animated. The settings offsets such as txtOffset and controlOffset are
	/// not changed here, so those items fade in place.
	/// </summary>
	public IEnumerator HideSettings (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		
		if (Globals.sound != 0) {
			this.audio.Play ();
		}
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			settingsAlpha = Mathf.Lerp (1f, 0f, _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Fades the upload window out while scaling it from 1 to 1.5. When the fade ends, it sets
	/// Globals.uploadingScoreState to 0, so OnGUI stops drawing any window state, and unlocks the
	/// main buttons. The window's own buttons stay locked throughout.
	/// </summary>
	public IEnumerator HideUploadingWindow (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		clickableUploadWindow = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			uploadingWindowAlpha = Mathf.Lerp (1f, 0f, _val);
			uploadingWindowScale = Vector2.Lerp (Vector2.one, Vector2.one * 1.5f, _val);
			yield return null;
		}
		Globals.uploadingScoreState = 0;
		clickable = true;
		clickableUploadWindow = false;
	}
	
	public void Main () {
	}
	
	/// <summary>
	/// Same delayed switch as GameMenuEnabled, applied to menuEnabled. A delay of 0 applies the
	/// state during StartCoroutine; any other delay waits for real time to pass it.
	/// </summary>
	public IEnumerator MenuEnabled (bool state, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		if (delay == 0) {
			_flag = true;
		}
		while (!_flag) {
			if (Time.realtimeSinceStartup > _timer) {
				_flag = true;
			}
			yield return null;
		}
		menuEnabled = state;
	}
	
	/// <summary>
	/// Runs for each GUI event and lays everything out in pixels scaled from a 1280-wide design: _h
	/// is the scale, _w half the screen width and _x half the height. At 1920x1080, _h is 1.5, so
	/// the 256-unit play button becomes 384 pixels centred on (960, 540). A panel is laid out only
	/// while its fade alpha is above 0, and a click only records a code for Update.
	/// </summary>
	public void OnGUI () {
		Vector2 a;
		Vector2 b;
		Vector2 c;
		Vector2 d;
		Vector2 g;
		float _h = Screen.width / 1280f;
		float _w = Screen.width / 2f;
		float _x = Screen.height / 2f;
		// Full-width strip 3 design units tall, used for the thin rules above and below the scores
		// panel.
		Vector2 line = new Vector2 (Screen.width, 3f * _h);
		if (menuEnabled) {
			// Copies the shared lock onto every button before any is laid out, so no button can
			// fire mid-animation. Only okWhite and cancelWhite follow clickableUploadWindow
			// instead.
			btn.siteLogo.clickable = clickable;
			btn.play.clickable = clickable;
			btn.settings.clickable = clickable;
			btn.scores.clickable = clickable;
			btn.exit.clickable = clickable;
			btn.twitter.clickable = clickable;
			btn.facebook.clickable = clickable;
			btn.vkontakte.clickable = clickable;
			btn.tilt.clickable = clickable;
			btn.touch.clickable = clickable;
			btn.soundOn.clickable = clickable;
			btn.soundOff.clickable = clickable;
			btn.musicOn.clickable = clickable;
			btn.musicOff.clickable = clickable;
			btn.graphicsHigh.clickable = clickable;
			btn.graphicsLow.clickable = clickable;
			btn.sensSlider.clickable = clickable;
			btn.ok.clickable = clickable;
			btn.cancel.clickable = clickable;
			btn.defaultBtn.clickable = clickable;
			btn.yes.clickable = clickable;
			btn.no.clickable = clickable;
			btn.today.clickable = clickable;
			btn.month.clickable = clickable;
			btn.allTime.clickable = clickable;
			btn.send.clickable = clickable;
			btn.sendDisabled.clickable = clickable;
			btn.back.clickable = clickable;
			btn.sensSlider.clickable = clickable;
			btn.scoreList.clickable = clickable;
			
			btn.okWhite.clickable = clickableUploadWindow;
			btn.cancelWhite.clickable = clickableUploadWindow;
			
			img.scorePlayerName.clickable = clickable;
			
			//To Main Menu
			img.screenGrad.alpha = alpha08 * screenGradAlpha;
			img.screenGrad.rect = new Rect (0f, 0f, Screen.width, Screen.height);
			img.screenGrad.Draw ();
			// Main panel. The game logo's Clicked result is ignored here, while play, settings,
			// scores and exit map to codes 1 to 4.
			if (mainAlpha > 0f) {
				a = new Vector2 (461f * _h, 115f * _h);
				btn.gameLogo.alpha = 0.4f * mainAlpha;
				btn.gameLogo.maxScale = 1f;
				btn.gameLogo.rect = new Rect (Screen.width - 427f * _h * 2f + logosOffset.x, 0f + 52f * _h + logosOffset.y, a.x, a.y);
				if (btn.gameLogo.Clicked ()) {
				}
				// mainScoreOffset is forced to zero each pass, so the score block has no slide of
				// its own.
				mainScoreOffset = Vector2.zero;
				// Once StopGame has raised gameCounter, the last run's score and the best score
				// are both shown. Before that, only the best score is shown, and only if it is
				// above 0.
				if (Globals.gameCounter > 0) {
					Vector2 a2 = new Vector2 (182f * _h, 46f * _h);
					img.score.alpha = alpha05 * mainAlpha;
					img.score.rect = new Rect (121f * _h + mainScoreOffset.x, _x - 254f * _h + mainScoreOffset.y, a2.x, a2.y);
					Vector2 b2 = new Vector2 (60f * _h, 19f * _h);
					img.best.alpha = alpha035 * mainAlpha;
					img.best.rect = new Rect (121f * _h + mainScoreOffset.x, _x - 170f * _h + mainScoreOffset.y, b2.x, b2.y);
					img.mainScore.alpha = alpha06 * mainAlpha;
					img.mainScore.text = Sys.NormalizeTextScore (menuScore.ToString ());
					img.mainScore.fontSize = 74f * _h;
					// The number starts 35 units to the right of the score image's end, so a wider
					// image pushes the number along with it.
					img.mainScore.position = new Vector2 (121f * _h + a2.x + 35f * _h + mainScoreOffset.x, _x - 176f * _h + mainScoreOffset.y);
					img.mainBest.alpha = alpha05 * mainAlpha;
					img.mainBest.position = new Vector2 (121f * _h + b2.x + 28f * _h + mainScoreOffset.x, _x - 136f * _h + mainScoreOffset.y);
					img.mainBest.fontSize = 34f * _h;
					img.mainBest.text = Sys.NormalizeTextScore (Globals.bestScore.ToString ());
					img.mainScore.Draw ();
					img.mainBest.Draw ();
					img.score.Draw ();
					img.best.Draw ();
				} else {
					if (Globals.bestScore > 0) {
						Vector2 a2 = new Vector2 (127f * _h, 19f * _h);
						img.bestScore.alpha = alpha035 * mainAlpha;
						img.bestScore.rect = new Rect (160f * _h + mainScoreOffset.x, _x - 220f * _h + mainScoreOffset.y, a2.x, a2.y);
						img.bestScore.Draw ();
						img.mainBest.alpha = alpha05 * mainAlpha;
						img.mainBest.position = new Vector2 (160f * _h + a2.x + 28f * _h + mainScoreOffset.x, _x - 186f * _h + mainScoreOffset.y);
						img.mainBest.fontSize = 34f * _h;
						img.mainBest.text = testString;
						img.mainBest.text = Sys.NormalizeTextScore (Globals.bestScore.ToString ());
						img.mainBest.Draw ();
					}
				}
				float _size = 256f * _h;
				btn.play.alpha = alpha08 * mainAlpha;
				btn.play.rect = new Rect ((_w - _size / 2f), (_x - _size / 2f), _size, _size);
				// Pressed is checked after Clicked, so a pass where the button reports both leaves
				// 111, the hold marker that stops Update from easing the ring buttons.
				if (btn.play.Clicked ()) {
					menuBtn = 1;
				}
				if (btn.play.Pressed ()) {
					menuBtn = 111;
				}
				// The three ring buttons sit 200 units below the centre, with their tops at that
				// point minus half their size. Each adds both ringOffset and ringAnimOffset to its
				// position.
				float _sizeRingButtons = 153f * _h;
				btn.settings.alpha = alpha06 * mainAlpha;
				btn.settings.rect = new Rect (_w - 244f * _h + ringAnimOffset.x + ringOffset.x, _x + 200f * _h - _sizeRingButtons / 2f + ringAnimOffset.y + ringOffset.y, _sizeRingButtons, _sizeRingButtons);
				if (btn.settings.Clicked ()) {
					menuBtn = 2;
				}
				float _sizeRingButtons3 = 150f * _h;
				btn.scores.alpha = alpha06 * mainAlpha;
				btn.scores.rect = new Rect (_w - 83f * _h + ringAnimOffset.x + ringOffset.x, _x + 200f * _h - _sizeRingButtons3 / 2f + ringAnimOffset.y + ringOffset.y, _sizeRingButtons3, _sizeRingButtons3);
				if (btn.scores.Clicked ()) {
					menuBtn = 3;
				}
				float _sizeRingButtons2 = 150f * _h;
				btn.exit.alpha = alpha06 * mainAlpha;
				btn.exit.rect = new Rect (_w + 74f * _h + ringAnimOffset.x + ringOffset.x, _x + 200f * _h - _sizeRingButtons2 / 2f + ringAnimOffset.y + ringOffset.y, _sizeRingButtons2, _sizeRingButtons2);
				if (btn.exit.Clicked ()) {
					menuBtn = 4;
				}
			}
			
			//To Settings
			if (settingsAlpha > 0f) {
				b = new Vector2 (256f * _h, 42f * _h);
				// The three section headers share one size and height: controls flush left, audio
				// centred, and graphics 35 units in from the right edge.
				Vector2 _size2 = new Vector2 (323f * _h, 81f * _h);
				img.controls.alpha = alpha028 * settingsAlpha;
				img.controls.rect = new Rect (0f + txtOffset.x, _x - 278f * _h + txtOffset.y, _size2.x, _size2.y);
				img.controls.Draw ();
				img.audio.alpha = alpha028 * settingsAlpha;
				img.audio.rect = new Rect ((Screen.width / 2f) - (_size2.x / 2f) + txtOffset.x, _x - 278f * _h + txtOffset.y, _size2.x, _size2.y);
				img.audio.Draw ();
				img.graphics.alpha = alpha028 * settingsAlpha;
				img.graphics.rect = new Rect (Screen.width - _size2.x - 35f * _h + txtOffset.x, _x - 278f * _h + txtOffset.y, _size2.x, _size2.y);
				img.graphics.Draw ();
				float _size3 = 180f * _h;
				btn.tilt.alpha = alpha08 * settingsAlpha;
				btn.tilt.rect = new Rect (74f * _h + controlOffset.x, _x - 142f * _h + controlOffset.y, _size3, _size3);
				btn.touch.alpha = alpha08 * settingsAlpha;
				btn.touch.rect = new Rect (74f * _h + controlOffset.x, _x - 142f * _h + controlOffset.y, _size3, _size3);
				// Tilt and touch occupy the same rectangle, and only the one matching
				// Globals.controlType is asked for a click. With controlType 0, a click on tilt
				// gives 23, which Update turns into controlType 1, so each click flips the
				// setting.
				if (Globals.controlType == 0 && btn.tilt.Clicked ()) {
					menuBtn = 23;
				}
				if (Globals.controlType == 1 && btn.touch.Clicked ()) {
					menuBtn = 24;
				}
				
				float _size4 = 128f * _h;
				btn.soundOn.alpha = alpha08 * settingsAlpha;
				btn.soundOn.rect = new Rect ((Screen.width / 2f - _size4) - 27f * _h + soundOffset.x, _x - 96f * _h + soundOffset.y, _size4, _size4);
				btn.soundOff.alpha = alpha08 * settingsAlpha;
				btn.soundOff.rect = new Rect ((Screen.width / 2f - _size4) - 27f * _h + soundOffset.x, _x - 96f * _h + soundOffset.y, _size4, _size4);
				btn.musicOn.alpha = alpha08 * settingsAlpha;
				btn.musicOn.rect = new Rect ((Screen.width / 2f) + 21f * _h + musicOffset.x, _x - 96f * _h + musicOffset.y, _size4, _size4);
				btn.musicOff.alpha = alpha08 * settingsAlpha;
				btn.musicOff.rect = new Rect ((Screen.width / 2f) + 21f * _h + musicOffset.x, _x - 96f * _h + musicOffset.y, _size4, _size4);
				// Sound and music work like the control toggle: the On button is checked while the
				// value is 1, and its click sets the value to 0 in Update. The Off button does the
				// reverse.
				if (Globals.sound == 1 && btn.soundOn.Clicked ()) {
					menuBtn = 25;
				}
				if (Globals.sound == 0 && btn.soundOff.Clicked ()) {
					menuBtn = 26;
				}
				if (Globals.music == 1 && btn.musicOn.Clicked ()) {
					menuBtn = 27;
				}
				if (Globals.music == 0 && btn.musicOff.Clicked ()) {
					menuBtn = 28;
				}
				float _size5 = 141f * _h;
				btn.graphicsHigh.alpha = alpha08 * settingsAlpha;
				btn.graphicsHigh.rect = new Rect ((Screen.width - _size5) - 110f * _h + graphOffset.x, _x - 99f * _h + graphOffset.y, _size5, _size5);
				btn.graphicsLow.alpha = alpha08 * settingsAlpha;
				btn.graphicsLow.rect = new Rect ((Screen.width - _size5) - 110f * _h + graphOffset.x, _x - 99f * _h + graphOffset.y, _size5, _size5);
				// Graphics follows the same toggle pattern with codes 29 and 2010. Both paths in
				// Update also call Sys.ChangeQuality to apply the new level.
				if (Globals.graphics == 1 && btn.graphicsHigh.Clicked ()) {
					menuBtn = 29;
				}
				if (Globals.graphics == 0 && btn.graphicsLow.Clicked ()) {
					menuBtn = 2010;
				}
				Vector2 _size6 = new Vector2 (154f * _h, 39f * _h);
				img.sensivity.alpha = alpha05 * settingsAlpha;
				img.sensivity.rect = new Rect (42f * _h + sensOffset.x, _x + 120f * _h + sensOffset.y, _size6.x, _size6.y);
				img.sensivity.Draw ();
				Vector2 _size7 = new Vector2 (384f * _h, 128f * _h);
				btn.sensSlider.alpha = 1f * settingsAlpha;
				btn.sensSlider.rect = new Rect (60f * _h + sensOffset.x, _x + 127f * _h + sensOffset.y, _size7.x, _size7.y);
				// The thumb is half the slider's height, 64 design units. Update returns the new
				// sensitivity, which is written straight back to Globals every pass, with the
				// range 0 to 1 passed as a vector.
				btn.sensSlider.thumbSize = _size7.y / 2f;
				Globals.sensivity = btn.sensSlider.Update (Globals.sensivity, new Vector2 (0f, 1f));
				Vector2 _size8 = new Vector2 (219f * _h, 82f * _h);
				btn.ok.alpha = alpha05 * settingsAlpha;
				// OK sits one button width left of Default, both 90 units in from the right edge.
				// Code 21 saves and returns to the main panel; 22 restores defaults without
				// leaving.
				btn.ok.rect = new Rect (Screen.width - _size8.x * 2f - 90f * _h + confirmOffset.x, _x + 217f * _h + confirmOffset.y, _size8.x, _size8.y);
				if (btn.ok.Clicked ()) {
					menuBtn = 21;
				}
				Vector2 _size10 = new Vector2 (219f * _h, 82f * _h);
				btn.defaultBtn.alpha = alpha05 * settingsAlpha;
				btn.defaultBtn.rect = new Rect (Screen.width - _size10.x - 90f * _h + confirmOffset.x, _x + 217f * _h + confirmOffset.y, _size10.x, _size10.y);
				if (btn.defaultBtn.Clicked ()) {
					menuBtn = 22;
				}
			}
			
			//To Score
			if (scoreAlpha > 0f) {
				// v and v2 shift the first two social buttons right. They stay zero when the
				// system language is Russian.
				Vector2 v = Vector2.zero;
				Vector2 v2 = Vector2.zero;
				Vector2 _size = new Vector2 (690f * _h, 592f * _h);
				btn.scoreList.alpha = alpha02 * scoreAlpha;
				btn.scoreList.textAlpha = alpha08 * scoreAlpha;
				btn.scoreList.rect = new Rect (29f * _h + scoreListOffset.x, _x - 232f * _h + scoreListOffset.y, _size.x, _size.y);
				// The list is updated after its rect is set. Its contents come from
				// Sys.GetScoresData, which Update starts when the panel opens, when the period
				// changes or after an upload completes.
				btn.scoreList.Update ();
				_size = new Vector2 (3f * _h, 720f * _h);
				img.scoreListBorder.alpha = alpha06 * scoreAlpha;
				// Both borders are 720 units tall and centred on the screen's middle. They follow
				// only the list's horizontal slide and are drawn at the list's left and right
				// edges.
				img.scoreListBorder.rect = new Rect (26f * _h + scoreListOffset.x, _x - 360f * _h, _size.x, _size.y);
				img.scoreListBorder.Draw ();
				img.scoreListBorder.alpha = alpha06 * scoreAlpha;
				img.scoreListBorder.rect = new Rect (719f * _h + scoreListOffset.x, _x - 360f * _h, _size.x, _size.y);
				img.scoreListBorder.Draw ();
				Vector2 _size2 = new Vector2 (690f * _h, 113f * _h);
				img.scoreHeader.alpha = alpha035 * scoreAlpha;
				img.scoreHeader.rect = new Rect (29f * _h + scoreHeaderOffset.x, _x - 340f * _h + scoreHeaderOffset.y, _size2.x, _size2.y);
				img.scoreHeader.Draw ();
				Vector2 _size3 = new Vector2 (164f * _h, 82f * _h);
				btn.back.alpha = alpha07 * scoreAlpha;
				btn.back.rect = new Rect (Screen.width - _size3.x - 63f * _h + scoreBackOffset.x, _x + 217f * _h + scoreBackOffset.y, _size3.x, _size3.y);
				if (btn.back.Clicked ()) {
					menuBtn = 31;
				}
				Vector2 _size4 = new Vector2 (229f * _h, 59f * _h);
				btn.today.alpha = alpha07 * scoreAlpha;
				// The today, month and all-time tabs sit in one row under the header and slide
				// with it. Codes 32 to 34 switch the list period in Update.
				btn.today.rect = new Rect (29f * _h + scoreHeaderOffset.x, _x - 294f * _h + scoreHeaderOffset.y, _size4.x, _size4.y);
				if (btn.today.Clicked ()) {
					menuBtn = 32;
				}
				Vector2 _size5 = new Vector2 (229f * _h, 59f * _h);
				btn.month.alpha = alpha07 * scoreAlpha;
				btn.month.rect = new Rect (260f * _h + scoreHeaderOffset.x, _x - 294f * _h + scoreHeaderOffset.y, _size5.x, _size5.y);
				if (btn.month.Clicked ()) {
					menuBtn = 33;
				}
				Vector2 _size6 = new Vector2 (229f * _h, 59f * _h);
				btn.allTime.alpha = alpha07 * scoreAlpha;
				btn.allTime.rect = new Rect (490f * _h + scoreHeaderOffset.x, _x - 294f * _h + scoreHeaderOffset.y, _size6.x, _size6.y);
				if (btn.allTime.Clicked ()) {
					menuBtn = 34;
				}
				Vector2 _size7 = new Vector2 (147f * _h, 36f * _h);
				img.name.alpha = alpha028 * scoreAlpha;
				img.name.rect = new Rect (Screen.width - _size7.x - 365f * _h + scorePlayerScoreOffset.x, _x - 267f * _h + scorePlayerScoreOffset.y, _size7.x, _size7.y);
				img.name.Draw ();
				img.scorePlayerName.alpha = alpha055 * scoreAlpha;
				img.scorePlayerName.position = new Vector2 (Screen.width - 365f * _h + 25f * _h + scorePlayerScoreOffset.x, _x - 206f * _h + scorePlayerScoreOffset.y);
				img.scorePlayerName.fontSize = 58f * _h;
				// The name is handed to the label before it is trimmed, so a trim shows on the
				// following pass. Names over 20 characters are cut to 16. A name too wide then
				// loses one trailing character per pass until it fits: on a 1280-wide screen it
				// starts at 940 and must measure at most 320 pixels.
				img.scorePlayerName.text = Globals.playerName;
				if (Globals.playerName.Length > 20) {
					Globals.playerName = Globals.playerName.Substring (0, 16);
				}
				d = img.scorePlayerName.style.CalcSize (new GUIContent (Globals.playerName));
				float _namePos = Screen.width - 365f * _h + 25f * _h;
				if (_namePos + d.x + 20f * _h > Screen.width) {
					Globals.playerName = Globals.playerName.Substring (0, Globals.playerName.Length - 1);
				}
				// Clicking the name opens the keyboard through code 39.
				if (img.scorePlayerName.Clicked ()) {
					menuBtn = 39;
				}
				Vector2 _size8 = new Vector2 (142f * _h, 36f * _h);
				img.score.alpha = alpha028 * scoreAlpha;
				img.score.rect = new Rect (Screen.width - _size8.x - 371f * _h + scorePlayerScoreOffset.x, _x - 180f * _h + scorePlayerScoreOffset.y, _size8.x, _size8.y);
				img.score.Draw ();
				img.label.alpha = alpha055 * scoreAlpha;
				img.label.position = new Vector2 (Screen.width - 371f * _h + 25f * _h + scorePlayerScoreOffset.x, _x - 188f * _h + scorePlayerScoreOffset.y);
				img.label.fontSize = 58f * _h;
				// The best-score text is semi-bold and anchored top-left. It shrinks to 80% of 58
				// units once its normalized form is longer than 11 characters.
				img.label.style.font = Globals.data.fonts.semiBold;
				img.label.style.alignment = TextAnchor.UpperLeft;
				img.label.text = Sys.NormalizeTextScore (Globals.bestScore.ToString ());
				if (img.label.text.Length > 11) {
					img.label.fontSize *= 0.8f;
				}
				img.label.Draw ();
				Vector2 _size9 = new Vector2 (193f * _h, 79f * _h);
				
				// Send is offered only while the best score is above the last one sent. Otherwise
				// a disabled image is drawn in the same place, with no click check.
				if (Globals.bestScore > Globals.lastSendedScore) {
					btn.send.alpha = alpha06 * scoreAlpha;
					btn.send.rect = new Rect (Screen.width - _size9.x - 62f * _h + scoreSendOffset.x, _x - 97f * _h + scoreSendOffset.y, _size9.x, _size9.y);
					if (btn.send.Clicked ()) {
						menuBtn = 35;
					}
				} else {
					img.sendDisabled.alpha = alpha035 * scoreAlpha;
					img.sendDisabled.rect = new Rect (Screen.width - _size9.x - 62f * _h + scoreSendOffset.x, _x - 97f * _h + scoreSendOffset.y, _size9.x, _size9.y);
					img.sendDisabled.Draw ();
				}
				
				Vector2 _size10 = new Vector2 (150f * _h, 39f * _h);
				img.share.alpha = alpha025 * scoreAlpha;
				img.share.rect = new Rect (_w + 126f * _h + scoreSendOffset.x, _x + 35f * _h + scoreSendOffset.y, _size10.x, _size10.y);
				img.share.Draw ();
				Vector2 _size11 = new Vector2 (72f * _h, 72f * _h);
				// When the third social button is not shown, the other two shift right by half a
				// button width, 36 design units.
				if (Application.systemLanguage != SystemLanguage.Russian) {
					v = new Vector2 (_size11.x / 2f, 0f);
					v2 = new Vector2 (_size11.x / 2f, 0f);
				}
				btn.facebook.alpha = alpha06 * scoreAlpha;
				btn.facebook.rect = new Rect (_w + 119f * _h + scoreSocialOffset.x + v.x, _x + 90f * _h + scoreSocialOffset.y + v.y, _size11.x, _size11.y);
				btn.twitter.alpha = alpha06 * scoreAlpha;
				btn.twitter.rect = new Rect (_w + 208f * _h + scoreSocialOffset.x + v2.x, _x + 90f * _h + scoreSocialOffset.y + v2.y, _size11.x, _size11.y);
				if (Application.systemLanguage == SystemLanguage.Russian) {
					btn.vkontakte.alpha = alpha06 * scoreAlpha;
					btn.vkontakte.rect = new Rect (_w + 297f * _h + scoreSocialOffset.x, _x + 90f * _h + scoreSocialOffset.y, _size11.x, _size11.y);
				}
				if (btn.facebook.Clicked ()) {
					menuBtn = 36;
				}
				if (btn.twitter.Clicked ()) {
					menuBtn = 37;
				}
				if (Application.systemLanguage == SystemLanguage.Russian) {
					if (btn.vkontakte.Clicked ()) {
						menuBtn = 38;
					}
				}
				// Thin rules just above and below a 720-unit band centred vertically, faded with
				// the panel.
				img.whitePix.color = new Color (1f, 1f, 1f, alpha014 * scoreAlpha);
				img.whitePix.rect = new Rect (0f, _x - 360f * _h - line.y, line.x, line.y);
				img.whitePix.Draw ();
				img.whitePix.rect = new Rect (0f, _x + 360f * _h, line.x, line.y);
				img.whitePix.Draw ();
				// Every window size is multiplied by uploadingWindowScale, and the position
				// subtracts half the scaled size, so the window stays centred as it grows. At
				// scale 0.5 and _h 1 it is 304 by 176. _cx and _cy are its centre, and the status
				// text is centred on them 72 scaled units above the middle.
				Vector2 _size12 = new Vector2 (608f * uploadingWindowScale.x * _h, 352f * uploadingWindowScale.y * _h);
				Vector2 _pos2 = new Vector2 (Screen.width / 2f - _size12.x / 2f + uploadingWindowOffset.x, _x - _size12.y / 2f + uploadingWindowOffset.y);
				float _cx = _pos2.x + _size12.x / 2f;
				float _cy = _pos2.y + _size12.y / 2f;
				img.uploadingWindow.alpha = 0.96f * uploadingWindowAlpha;
				img.uploadingWindow.rect = new Rect (_pos2.x, _pos2.y, _size12.x, _size12.y);
				Vector2 _size13 = new Vector2 (261f * uploadingWindowScale.x * _h, 48f * uploadingWindowScale.y * _h);
				img.uploading.alpha = 0.6f * uploadingWindowAlpha;
				img.uploading.rect = new Rect (_cx - _size13.x / 2f, _cy - 72f * uploadingWindowScale.y * _h, _size13.x, _size13.y);
				Vector2 _size14 = new Vector2 (382f * uploadingWindowScale.x * _h, 48f * uploadingWindowScale.y * _h);
				img.uploadingComp.alpha = 0.6f * uploadingWindowAlpha;
				img.uploadingComp.rect = new Rect (_cx - _size14.x / 2f, _cy - 72f * uploadingWindowScale.y * _h, _size14.x, _size14.y);
				Vector2 _size15 = new Vector2 (296f * uploadingWindowScale.x * _h, 48f * uploadingWindowScale.y * _h);
				img.uploadingFail.alpha = 0.6f * uploadingWindowAlpha;
				img.uploadingFail.rect = new Rect (_cx - _size15.x / 2f, _cy - 72f * uploadingWindowScale.y * _h, _size15.x, _size15.y);
				Vector2 _size16 = new Vector2 (64f * uploadingWindowScale.x * _h, 64f * uploadingWindowScale.y * _h);
				img.sendIndicator.color = new Color (1f, 1f, 1f, 1f * uploadingWindowAlpha);
				img.sendIndicator.rect = new Rect (_cx - _size16.x / 2f + uploadingWindowOffset.x, _x + 9f * uploadingWindowScale.y * _h + uploadingWindowOffset.y, _size16.x, _size16.y);
				Vector2 _size17 = new Vector2 (219f * uploadingWindowScale.x * _h * 0.8f, 82f * uploadingWindowScale.y * _h * 0.8f);
				btn.okWhite.alpha = alpha05 * uploadingWindowAlpha;
				btn.okWhite.rect = new Rect (_cx - _size17.x / 2f + uploadingWindowOffset.x, _x + 16f * uploadingWindowScale.y * _h + uploadingWindowOffset.y, _size17.x, _size17.y);
				Vector2 _size18 = new Vector2 (219f * uploadingWindowScale.x * _h * 0.8f, 82f * uploadingWindowScale.y * _h * 0.8f);
				btn.cancelWhite.alpha = alpha05 * uploadingWindowAlpha;
				btn.cancelWhite.rect = new Rect (_cx - _size18.x / 2f + uploadingWindowOffset.x, _x + 16f * uploadingWindowScale.y * _h + uploadingWindowOffset.y, _size18.x, _size18.y);
				// Only one state is drawn. State 1 shows the uploading text and the indicator, 2
				// the completion text with an OK button (321), and 3 the failure text with a
				// cancel button (322). Any other value, including the 0 set when the window hides,
				// draws nothing, although the rects above are still set.
				if (Globals.uploadingScoreState == 1) {
					img.uploadingWindow.Draw ();
					img.uploading.Draw ();
					img.sendIndicator.Draw (12f);
				} else if (Globals.uploadingScoreState == 2) {
					img.uploadingWindow.Draw ();
					img.uploadingComp.Draw ();
					if (btn.okWhite.Clicked ()) {
						menuBtn = 321;
					}
				} else if (Globals.uploadingScoreState == 3) {
					img.uploadingWindow.Draw ();
					img.uploadingFail.Draw ();
					if (btn.cancelWhite.Clicked ()) {
						menuBtn = 322;
					}
				}
			}
			
			//To Exit
			if (exitAlpha > 0f) {
				// Exit confirmation: yes (41) quits the application directly, and no (42) goes
				// back to the main panel.
				Vector2 _size = new Vector2 (230f * _h, 185f * _h);
				img.exitBlur.alpha = alpha025 * exitAlpha;
				img.exitBlur.rect = new Rect (Screen.width / 2f - _size.x / 2f + exitOffset.x, _x - 214f * _h + exitOffset.y, _size.x, _size.y);
				img.exitBlur.Draw ();
				Vector2 _size2 = new Vector2 (300f * _h, 177f * _h);
				img.exit.alpha = alpha035 * exitAlpha;
				img.exit.rect = new Rect (Screen.width / 2f - _size2.x / 2f + exitOffset.x, _x - 178f * _h + exitOffset.y, _size2.x, _size2.y);
				img.exit.Draw ();
				Vector2 _size3 = new Vector2 (660f * _h, 3f * _h);
				img.exitLine.alpha = alpha035 * exitAlpha;
				img.exitLine.rect = new Rect (Screen.width / 2f - _size3.x / 2f + exitLineOffset.x, _x - 9f * _h + exitLineOffset.y, _size3.x, _size3.y);
				img.exitLine.Draw ();
				c = new Vector2 (Screen.width, 3f * _h);
				img.whitePix.color = new Color (1f, 1f, 1f, alpha014 * exitAlpha);
				img.whitePix.rect = new Rect (0f, _x - 340f * _h, c.x, c.y);
				img.whitePix.Draw ();
				img.whitePix.rect = new Rect (0f, _x + 340f * _h - c.y, c.x, c.y);
				img.whitePix.Draw ();
				d = new Vector2 (204f * _h, 120f * _h);
				btn.yes.alpha = alpha06 * exitAlpha;
				btn.yes.rect = new Rect (_w - 381f * _h + yesOffset.x, _x + 15f * _h + yesOffset.y, d.x, d.y);
				if (btn.yes.Clicked ()) {
					menuBtn = 41;
				}
				g = new Vector2 (204f * _h, 120f * _h);
				btn.no.alpha = alpha06 * exitAlpha;
				btn.no.rect = new Rect (_w + 165f * _h + noOffset.x, _x + 15f * _h + noOffset.y, g.x, g.y);
				if (btn.no.Clicked ()) {
					menuBtn = 42;
				}
			}
			// The name-entry panel is laid out on every menu pass. It is hidden only by a
			// nameConfirmAlpha of 0 and by sliding a full screen width to the left, and the
			// keyboard runs here each pass whatever that alpha is.
			Vector2 _nameBgSize = new Vector2 (Screen.width, 360f * _h);
			img.whitePix.color = new Color (0.2f, 0.2f, 0.2f, 0.7f * nameConfirmAlpha);
			img.whitePix.rect = new Rect (0 + nameConfirmOffset.x, _x - 360f * _h + nameConfirmOffset.y, _nameBgSize.x, _nameBgSize.y);
			img.whitePix.Draw ();
			Vector2 _nameLineSize = new Vector2 (Screen.width, 3f * _h);
			img.whitePix.color = new Color (1f, 1f, 1f, 0.1f * nameConfirmAlpha);
			img.whitePix.rect = new Rect (0 + nameConfirmOffset.x, _x - 340f * _h + nameConfirmOffset.y, _nameLineSize.x, _nameLineSize.y);
			img.whitePix.Draw ();
			img.whitePix.rect = new Rect (0 + nameConfirmOffset.x, _x - 41f * _h + nameConfirmOffset.y, _nameLineSize.x, _nameLineSize.y);
			img.whitePix.Draw ();
			Vector2 _nameConfirmSize = new Vector2 (412f * _h, 39f * _h);
			img.nameConfirm.alpha = 0.4f * nameConfirmAlpha;
			img.nameConfirm.rect = new Rect (Screen.width / 2f - _nameConfirmSize.x / 2f + nameConfirmOffset.x, _x - 300f * _h + nameConfirmOffset.y, _nameConfirmSize.x, _nameConfirmSize.y);
			img.nameConfirm.Draw ();
			// The measured width centres the name horizontally: a name measuring 200 pixels on a
			// 1280-wide screen starts at 540.
			d = img.scorePlayerName.style.CalcSize (new GUIContent (Globals.playerName));
			
			img.scorePlayerName.alpha = 0.7f * nameConfirmAlpha;
			img.scorePlayerName.position = new Vector2 (Screen.width / 2f - d.x / 2 + nameConfirmOffset.x, _x - 140f * _h + nameConfirmOffset.y);
			img.scorePlayerName.fontSize = 58f * _h;
			img.scorePlayerName.text = Globals.playerName;
			img.scorePlayerName.Clicked ();
			// keyboard.Run returns the edited name, which is written back to Globals each pass, so
			// typing updates both the shown name and any later save. Enter raises code 999.
			Globals.playerName = keyboard.Run (Globals.playerName);
			if (keyboard.Enter ()) {
				menuBtn = 999;
			}
		}
		
		// Pause branch, independent of menuEnabled. The game logo and site logo give codes 1001
		// and 1000, resume 9000 and main menu 9001, and the quit confirmation below answers 9002
		// or 9003.
		if (gameMenuEnabled) {
			btn.gameLogo.clickable = clickable;
			btn.siteLogo.clickable = clickable;
			btn.resume.clickable = clickable;
			btn.mainMenu.clickable = clickable;
			btn.yes.clickable = clickable;
			btn.no.clickable = clickable;
			img.screenGrad.alpha = alpha08 * screenGrad2Alpha;
			img.screenGrad.rect = new Rect (0f, 0f, Screen.width, Screen.height);
			img.screenGrad.Draw ();
			a = new Vector2 (368f * _h, 92f * _h);
			btn.gameLogo.alpha = 0.2f * gameMenuAlpha;
			btn.gameLogo.maxScale = 1f;
			btn.gameLogo.rect = new Rect (Screen.width - a.x + logosOffset.x, _x + 272f * _h + logosOffset.y, a.x, a.y);
			if (btn.gameLogo.Clicked ()) {
				menuBtn = 1001;
			}
			b = new Vector2 (256f * _h, 42f * _h);
			btn.siteLogo.alpha = 0.5f * gameMenuAlpha;
			btn.siteLogo.rect = new Rect (27f * _h + siteLogoOffset.x, _x + 306f * _h + siteLogoOffset.y, b.x, b.y);
			if (btn.siteLogo.Clicked ()) {
				menuBtn = 1000;
			}
			Vector2 _pauseSize = new Vector2 (394f * _h, 115f * _h);
			img.pause.alpha = 0.3f * gameMenuAlpha;
			img.pause.rect = new Rect (_w - _pauseSize.x / 2f + pauseOffset.x, _x - 220f * _h + pauseOffset.y, _pauseSize.x, _pauseSize.y);
			img.pause.Draw ();
			Vector2 _resumeSize = new Vector2 (190f * _h, 66f * _h);
			btn.resume.alpha = alpha06 * gameMenuAlpha;
			btn.resume.rect = new Rect (_w - _resumeSize.x / 2f + resumeOffset.x, _x + 20f * _h + resumeOffset.y, _resumeSize.x, _resumeSize.y);
			if (btn.resume.Clicked ()) {
				menuBtn = 9000;
			}
			Vector2 _mainMenuSize = new Vector2 (264f * _h, 66f * _h);
			btn.mainMenu.alpha = alpha06 * gameMenuAlpha;
			btn.mainMenu.rect = new Rect (_w - _mainMenuSize.x / 2f + mainMenuOffset.x, _x + 100f * _h + mainMenuOffset.y, _mainMenuSize.x, _mainMenuSize.y);
			if (btn.mainMenu.Clicked ()) {
				menuBtn = 9001;
			}
			// The quit confirmation is laid out on every pause pass and shown only through
			// quitMenuAlpha. Its yes and no buttons are 80% of the exit panel's and share that
			// panel's offsets.
			Vector2 _size3 = new Vector2 (897f * _h, 96f * _h);
			img.quitMainMenu.alpha = alpha05 * quitMenuAlpha;
			img.quitMainMenu.rect = new Rect (Screen.width / 2f - _size3.x / 2f + quitMenuOffset.x, _x - 200f * _h + quitMenuOffset.y, _size3.x, _size3.y);
			img.quitMainMenu.Draw ();
			Vector2 _size = new Vector2 (660f * _h, 3f * _h);
			img.exitLine.alpha = alpha02 * quitMenuAlpha;
			img.exitLine.rect = new Rect (Screen.width / 2f - _size.x / 2f + exitLineOffset.x, _x - 50f * _h + _size.y, _size.x, _size.y);
			img.exitLine.Draw ();
			c = new Vector2 (Screen.width, 3f * _h);
			img.whitePix.color = new Color (1f, 1f, 1f, alpha014 * quitMenuAlpha);
			img.whitePix.rect = new Rect (0f, _x - 340f * _h, c.x, c.y);
			img.whitePix.Draw ();
			img.whitePix.rect = new Rect (0f, _x + 340f * _h - c.y, c.x, c.y);
			img.whitePix.Draw ();
			d = new Vector2 (204f * _h * 0.8f, 120f * _h * 0.8f);
			btn.yes.alpha = alpha06 * quitMenuAlpha;
			btn.yes.rect = new Rect (_w - 165f * _h - d.x + yesOffset.x, _x + 65f * _h + yesOffset.y, d.x, d.y);
			if (btn.yes.Clicked ()) {
				menuBtn = 9002;
			}
			g = new Vector2 (204f * _h * 0.8f, 120f * _h * 0.8f);
			btn.no.alpha = alpha06 * quitMenuAlpha;
			btn.no.rect = new Rect (_w + 165f * _h + noOffset.x, _x + 65f * _h + noOffset.y, g.x, g.y);
			if (btn.no.Clicked ()) {
				menuBtn = 9003;
			}
		}
	}
	
	/// <summary>
	/// PauseGame(true) does nothing while the pause branch is already enabled. Otherwise it freezes
	/// game time and sets the track's speed to 0, fades the pause panel and its gradient in, and
	/// enables the pause branch at once. It also hides the timer and pauses the soundtrack when
	/// music is on.
	/// </summary>
	public void PauseGame (bool state) {
		if (state) {
			if (!gameMenuEnabled) {
				Time.timeScale = 0f;
				// Stopping the track's coroutines first keeps an earlier SetSpeed from running
				// alongside this one.
				Globals.track.StopAllCoroutines ();
				Globals.track.StartCoroutine (Globals.track.SetSpeed (0f, 0f));
				StartCoroutine (ShowGameMenu (4f, 0f));
				StartCoroutine (GradientMenuFade (1f, 4f, 0f));
				StartCoroutine (GameMenuEnabled (true, 0f));
				StartCoroutine (Globals.timer.Hide (0.2f));
				if (Globals.music != 0) {
					Globals.soundtrack.StopAllCoroutines ();
					Globals.soundtrack.StartCoroutine (Globals.soundtrack.Pause (true, 0.1f));
				}
			}
		} else {
			// Resuming restores normal time and calls the track's SetSpeed(5, 0.3). It disables
			// the pause branch 0.3 seconds later, after the 0.25-second fade at timeScale 4 has
			// finished.
			Time.timeScale = 1f;
			Globals.track.StopAllCoroutines ();
			Globals.track.StartCoroutine (Globals.track.SetSpeed (5f, 0.3f));
			StartCoroutine (HideGameMenu (4f, 0f));
			StartCoroutine (GameMenuEnabled (false, 0.3f));
			StartCoroutine (GradientMenuFade (0f, 4f, 0f));
			StartCoroutine (Globals.timer.Show (0.2f));
			if (Globals.music != 0) {
				Globals.soundtrack.StopAllCoroutines ();
				Globals.soundtrack.StartCoroutine (Globals.soundtrack.Pause (false, 0.1f));
			}
		}
	}
	
	/// <summary>
	/// Opens the name-entry panel and keyboard, then polls each frame until Enter is pressed with a
	/// non-empty name. Only then does it post the score and show the upload window. Escape ends the
	/// coroutine at once with nothing sent, and Update's Escape branch hides the panel and keyboard
	/// in that case.
	/// </summary>
	public IEnumerator SendScoreAfterKeyboard () {
		bool _flag;
		bool _skip;
		_flag = false;
		_skip = false;
		StartCoroutine (ShowNameConfirm (4f, 0f));
		StartCoroutine (keyboard.Show (0.25f));
		while (!_flag) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				_skip = true;
				yield break;
			}
			if (keyboard.Enter () && Globals.playerName.Length > 0) {
				_flag = true;
			}
			yield return null;
		}
		if (!_skip) {
			clickable = false;
			StartCoroutine (Sys.PostScoresData ());
			StartCoroutine (ShowUploadingWindow (4f, 0f));
			StartCoroutine (keyboard.Hide (0.25f));
			Debug.Log ("Scores data is sended after keyboard");
		}
	}
	
	/// <summary>
	/// Posts the score with the stored name, locking the menu and showing the upload window. Update
	/// takes this path when Globals.nameChanged is non-zero.
	/// </summary>
	public void SendScoreImmediately () {
		clickable = false;
		StartCoroutine (Sys.PostScoresData ());
		StartCoroutine (ShowUploadingWindow (4f, 0f));
		Debug.Log ("Scores data is sended immediately");
	}
	
	/// <summary>
	/// Waits delay seconds of real time, always at least one frame, then writes Globals.gameState.
	/// </summary>
	public IEnumerator SetGameState (int state, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		while (!_flag) {
			if (Time.realtimeSinceStartup > _timer) {
				_flag = true;
			}
			yield return null;
		}
		Globals.gameState = state;
	}
	
	/// <summary>
	/// Locks input at once, before any delay has passed, and keeps it locked until the panel is
	/// fully in. The offsets start where HideExit leaves them and end at zero.
	/// </summary>
	public IEnumerator ShowExit (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			exitAlpha = Mathf.Lerp (0f, 1f, _val);
			exitOffset = Vector2.Lerp (new Vector2 (0f, -200f), Vector2.zero, _val);
			exitLineOffset = Vector2.Lerp (new Vector2 (0f, 10f), Vector2.zero, _val);
			yesOffset = Vector2.Lerp (new Vector2 (-100f, 0f), Vector2.zero, _val);
			noOffset = Vector2.Lerp (new Vector2 (100f, 0f), Vector2.zero, _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Also brings yesOffset and noOffset to zero, since they are shared with the quit confirmation
	/// that code 9003 and Escape swap back from.
	/// </summary>
	public IEnumerator ShowGameMenu (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			gameMenuAlpha = Mathf.Lerp (0f, 1f, _val);
			pauseOffset = Vector2.Lerp (new Vector2 (0f, -100f), Vector2.zero, _val);
			resumeOffset = Vector2.Lerp (new Vector2 (-100f, 0f), Vector2.zero, _val);
			mainMenuOffset = Vector2.Lerp (new Vector2 (100f, 0f), Vector2.zero, _val);
			
			yesOffset = Vector2.Lerp (new Vector2 (-100f, 0f), Vector2.zero, _val);
			noOffset = Vector2.Lerp (new Vector2 (100f, 0f), Vector2.zero, _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Zeroes ringAnimOffset before fading, so the ring buttons start from their resting place.
	/// Callers pass a 0.2-second delay when another panel is hiding, so the main panel begins to
	/// appear 0.2 seconds into that panel's 0.25-second fade.
	/// </summary>
	public IEnumerator ShowMain (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		ringAnimOffset = Vector2.zero;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			mainAlpha = Mathf.Lerp (0f, 1f, _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Reverse of HideNameConfirm: the name panel slides in from one screen width to the left while
	/// the scores panel fades out.
	/// </summary>
	public IEnumerator ShowNameConfirm (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			scoreAlpha = Mathf.Lerp (1f, 0f, _val);
			nameConfirmAlpha = Mathf.Lerp (0f, 1f, _val);
			nameConfirmOffset = Vector2.Lerp (new Vector2 (-Screen.width, 0), Vector2.zero, _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Brings the quit confirmation in from the offsets HideQuitMenuConfirm uses for its title and
	/// buttons, with the line sliding in from the left.
	/// </summary>
	public IEnumerator ShowQuitMenuConfirm (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			quitMenuAlpha = Mathf.Lerp (0f, 1f, _val);
			quitMenuOffset = Vector2.Lerp (new Vector2 (0f, -100f), Vector2.zero, _val);
			yesOffset = Vector2.Lerp (new Vector2 (-100f, 0f), Vector2.zero, _val);
			noOffset = Vector2.Lerp (new Vector2 (100f, 0f), Vector2.zero, _val);
			exitLineOffset = Vector2.Lerp (new Vector2 (-100f, 0f), Vector2.zero, _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Reverse of HideScores: each group slides back to zero offset from the direction it left in,
	/// while scoreAlpha rises to 1.
	/// </summary>
	public IEnumerator ShowScores (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			scoreAlpha = Mathf.Lerp (0f, 1f, _val);
			scoreListOffset = Vector2.Lerp (new Vector2 (0f, 400f), Vector2.zero, _val);
			scoreHeaderOffset = Vector2.Lerp (new Vector2 (-200f, 0f), Vector2.zero, _val);
			scoreBackOffset = Vector2.Lerp (new Vector2 (200f, 0f), Vector2.zero, _val);
			scorePlayerScoreOffset = Vector2.Lerp (new Vector2 (100f, -100f), Vector2.zero, _val);
			scoreSendOffset = Vector2.Lerp (new Vector2 (100f, 0f), Vector2.zero, _val);
			scoreSocialOffset = Vector2.Lerp (new Vector2 (100f, 100f), Vector2.zero, _val);
			yield return null;
		}
		clickable = true;
	}
	
	public IEnumerator ShowSettings (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			settingsAlpha = Mathf.Lerp (0f, 1f, _val);
			yield return null;
		}
		clickable = true;
	}
	
	/// <summary>
	/// Grows the window from zero size while fading it in. At the end it leaves clickable false and
	/// sets clickableUploadWindow, so only the window's own buttons respond until
	/// HideUploadingWindow runs.
	/// </summary>
	public IEnumerator ShowUploadingWindow (float timeScale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		clickable = false;
		clickableUploadWindow = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			uploadingWindowAlpha = Mathf.Lerp (0f, 1f, _val);
			uploadingWindowScale = Vector2.Lerp (Vector2.zero, Vector2.one, _val);
			yield return null;
		}
		clickable = false;
		clickableUploadWindow = true;
	}
	
	/// <summary>
	/// Initialises the Facade singleton in Awake, so it is ready before Start asks it to show an
	/// ad.
	/// </summary>
	private void Awake () {
		Facade.Instance.Init ();
	}
	
	/// <summary>
	/// Resets the menu state and takes the button and image collections from Globals.data. It then
	/// sets the opacity constants, leaves only the main panel and its gradient visible, and fades
	/// the main panel in over 0.25 seconds.
	/// </summary>
	public void Start () {
		Facade.Instance.ShowAd (AD_MODE.CPM_SCENARIO, AD_POS.BOTTOM);
		menuState = 0;
		menuBtn = 0;
		btnSize = new Vector2 (512f, 128f);
		
		Globals.track.StopAllCoroutines ();
		Globals.track.StartCoroutine (Globals.track.SetSpeed (0.3f, 0.5f));
		
		bgAlphaScale = 1f;
		
		btn = Globals.data.button;
		img = Globals.data.image;
		
		alpha08 = 0.8f;
		alpha07 = 0.7f;
		alpha06 = 0.6f;
		alpha05 = 0.5f;
		alpha055 = 0.55f;
		alpha035 = 0.35f;
		alpha028 = 0.28f;
		alpha025 = 0.25f;
		alpha02 = 0.2f;
		alpha014 = 0.14f;
		
		screenGradAlpha = 1f;
		screenGrad2Alpha = 0f;
		// ShowMain, started below, overwrites this on its first step, which runs inside
		// StartCoroutine with a factor of 0 and so sets mainAlpha to 0.
		mainAlpha = 1f;
		settingsAlpha = 0f;
		scoreAlpha = 0f;
		nameConfirmAlpha = 0f;
		exitAlpha = 0f;
		gameMenuAlpha = 0f;
		
		clickable = true;
		menuEnabled = true;
		gameMenuEnabled = false;
		
		StartCoroutine (ShowMain (4f, 0f));
	}
	
	/// <summary>
	/// Ends a run: gameState returns to menu, the track and its colour schedule are reset, normal
	/// time is restored and the timer hides. It also keeps the run's score for the main panel and
	/// counts the run before saving. It changes no menu panel; the 9002 path in Update animates
	/// those.
	/// </summary>
	public void StopGame () {
		Globals.gameState = State.menu;
		Globals.track.StopAllCoroutines ();
		Globals.track.StartCoroutine (Globals.track.SetSpeed (0.8f, 0.5f));
		Globals.track.Clear ();
		Globals.track.SetDefaultColors ();
		Globals.gameColors.nextChangeDistance = 10000f;
		Globals.gameColors.nextColorPoint = 0f;
		Time.timeScale = 1f;
		StartCoroutine (Globals.timer.Hide (0.01f));
		menuScore = Globals.score;
		Globals.gameCounter += 1;
		// gameCounter is raised before saving, so from this call on the main panel shows the
		// score-and-best layout.
		Sys.SaveScore ();
	}
	
	/// <summary>
	/// Eases Time.timeScale from start to end over 1/timeScale seconds of real time. Its timeScale
	/// parameter is the rate, not the value written to Time.timeScale.
	/// </summary>
	public IEnumerator TimeLerp (float start, float end, float timeScale) {
		bool _flag;
		float _timer;
		int _oldGameState;
		_flag = false;
		_timer = Time.realtimeSinceStartup;
		_oldGameState = Globals.gameState;
		clickable = false;
		while (!_flag) {
			float _val;
			_val = (Time.realtimeSinceStartup - _timer) * timeScale;
			if (Mathf.Lerp (0f, 1f, _val) == 1f) {
				_flag = true;
			}
			Time.timeScale = Mathf.Lerp (start, end, _val);
			// _oldGameState was captured when the coroutine started, so any change of state ends
			// the ease early. Menu or pause then forces 0, and game forces 1.
			if (Globals.gameState != _oldGameState) {
				_flag = true;
				if (Globals.gameState == State.menu || Globals.gameState == State.pause) {
					print ("wd");
					Time.timeScale = 0f;
				}
				if (Globals.gameState == State.game) {
					print ("wd");
					Time.timeScale = 1f;
				}
			}
			Debug.Log (Time.timeScale);
			yield return null;
		}
	}
	
	/// <summary>
	/// Waits delay seconds of real time, always at least one frame, then writes Time.timeScale.
	/// Because the wait uses real time, it completes even while time is frozen.
	/// </summary>
	public IEnumerator TimeScaleDelay (float scale, float delay) {
		bool _flag;
		float _timer;
		_flag = false;
		_timer = Time.realtimeSinceStartup + delay;
		while (!_flag) {
			if (Time.realtimeSinceStartup > _timer) {
				_flag = true;
			}
			yield return null;
		}
		Time.timeScale = scale;
	}
	
	/// <summary>
	/// Handles the menuBtn code left by the last OnGUI pass. Each branch starts the coroutines for
	/// one transition or changes one setting, and the code is cleared at the end. Escape is handled
	/// here too, and keyboard visibility is mirrored into clickable.
	/// </summary>
	public void Update () {
		// Starting a game: gameState becomes game, the timer resets and shows, the track speeds
		// up, the level starts and music resumes. The main panel and its gradient then fade out,
		// and the menu branch is disabled 0.3 seconds later.
		if (menuBtn == 1) {
			Globals.gameState = State.game;
			Globals.timer.ResetTimer ();
			Globals.track.StopAllCoroutines ();
			Globals.track.StartCoroutine (Globals.track.SetSpeed (5f, 1f));
			Globals.levelGen.StartLevel ();
			StartCoroutine (Globals.timer.Show (0.15f));
			if (Globals.music != 0) {
				Globals.soundtrack.StopAllCoroutines ();
				Globals.soundtrack.StartCoroutine (Globals.soundtrack.Pause (false, 0.3f));
			}
			StartCoroutine (HideMain (4f, 0f));
			StartCoroutine (GradientFade (0f, 4f, 0f));
			StartCoroutine (MenuEnabled (false, 0.3f));
		}
		// While the play button is held (111), the ring offset is left as it is. Otherwise it
		// eases 10% toward zero each frame.
		if (menuBtn == 111) {
		} else {
			AnimRingButtons (Vector2.zero);
		}
		if (menuBtn == 2) {
			StartCoroutine (HideMain (4f, 0f));
			StartCoroutine (ShowSettings (4f, 0.2f));
		}
		if (menuBtn == 3) {
			StartCoroutine (HideMain (4f, 0f));
			StartCoroutine (ShowScores (4f, 0.2f));
			// Scores are requested as soon as the panel starts opening, with the period last
			// chosen on the list.
			StartCoroutine (Sys.GetScoresData (btn.scoreList, btn.scoreList.period));
		}
		if (menuBtn == 21) {
			StartCoroutine (HideSettings (4f, 0f));
			StartCoroutine (ShowMain (4f, 0.2f));
			Sys.SaveParameters ();
		}
		if (menuBtn == 22) {
			Sys.SetDefaultParameters ();
		}
		if (menuBtn == 23) {
			Globals.controlType = 1;
		}
		if (menuBtn == 24) {
			Globals.controlType = 0;
		}
		if (menuBtn == 25) {
			Globals.sound = 0;
		}
		if (menuBtn == 26) {
			Globals.sound = 1;
		}
		if (menuBtn == 27) {
			Globals.music = 0;
		}
		if (menuBtn == 28) {
			Globals.music = 1;
		}
		if (menuBtn == 29) {
			Globals.graphics = 0;
			Sys.ChangeQuality ();
		}
		if (menuBtn == 2010) {
			Globals.graphics = 1;
			Sys.ChangeQuality ();
		}
		if (menuBtn == 31) {
			StartCoroutine (HideScores (4f, 0f));
			StartCoroutine (ShowMain (4f, 0.2f));
		}
		// A period tab refetches only when it differs from the current period. It clears the other
		// two tabs' pressed flags so only one stays highlighted.
		if (menuBtn == 32 && !btn.scoreList.period.Equals ("today")) {
			btn.scoreList.period = "today";
			StartCoroutine (Sys.GetScoresData (btn.scoreList, btn.scoreList.period));
			btn.month.isPressed = false;
			btn.allTime.isPressed = false;
		}
		if (menuBtn == 33 && !btn.scoreList.period.Equals ("month")) {
			btn.scoreList.period = "month";
			StartCoroutine (Sys.GetScoresData (btn.scoreList, btn.scoreList.period));
			btn.today.isPressed = false;
			btn.allTime.isPressed = false;
		}
		if (menuBtn == 34 && !btn.scoreList.period.Equals ("alltime")) {
			btn.scoreList.period = "alltime";
			StartCoroutine (Sys.GetScoresData (btn.scoreList, btn.scoreList.period));
			btn.today.isPressed = false;
			btn.month.isPressed = false;
		}
		// A name that has never been changed goes through the keyboard flow before sending;
		// otherwise the score goes up at once.
		if (menuBtn == 35) {
			if (Globals.nameChanged == 0) {
				StartCoroutine (SendScoreAfterKeyboard ());
			} else {
				SendScoreImmediately ();
			}
		}
		if (menuBtn == 5) {
			Application.OpenURL ("https://www.facebook.com/velvavan");
		}
		if (menuBtn == 6) {
			Application.OpenURL ("https://twitter.com/VelvaVan");
		}
		if (menuBtn == 7) {
			Application.OpenURL ("http://vk.com/public12345678");
		}
		if (menuBtn == 36) {
			string _fb_app_id = "YOUR_FACEBOOK_APP_ID";
			StartCoroutine (Sys.ShareFacebook (_fb_app_id, "http://www.velvavan.example", "Death Pipe", "VelvaVan.example", "I scored " + Sys.NormalizeTextScore (Globals.bestScore.ToString ()) + " points in the game 'Death Pipe'! Can you beat my score?"));
		}
		if (menuBtn == 37) {
			string _url = "http://twitter.com/intent/tweet";
			Application.OpenURL (_url
				+ "?text=" + WWW.EscapeURL ("I scored " + Sys.NormalizeTextScore (Globals.bestScore.ToString ()) + " points in the game 'Death Pipe'! Can you beat my score?")
				+ "&url=" + WWW.EscapeURL ("http://www.velvavan.example")
				+ "&related=" + WWW.EscapeURL ("@VelvaVan")
				+ "&lang=" + WWW.EscapeURL ("en"));
		}
		if (menuBtn == 38) {
			StartCoroutine (Sys.ShareVk ("http://www.velvavan.example", "Death Pipe", "I scored " + Sys.NormalizeTextScore (Globals.bestScore.ToString ()) + " points in the game 'Death Pipe'! Can you beat my score?"));
		}
		if (menuBtn == 39) {
			StartCoroutine (keyboard.Show (0.25f));
		}
		// Code 4 hands quitting to Facade.Instance.OnQuit, while code 41 calls Application.Quit
		// directly.
		if (menuBtn == 4) {
			Facade.Instance.OnQuit ();
		}
		if (menuBtn == 41) {
			Application.Quit ();
		}
		if (menuBtn == 42) {
			StartCoroutine (HideExit (4f, 0f));
			StartCoroutine (ShowMain (4f, 0.2f));
		}
		if (menuBtn == 1000) {
			Application.OpenURL ("http://www.velvavan.example");
		}
		if (menuBtn == 1001) {
			Application.OpenURL ("http://velvavan.example/index.php?page=projects&p=deathpipe");
		}
		// Enter on the keyboard. If the name panel is fully shown and a name is typed, the panel
		// and keyboard close, and SendScoreAfterKeyboard, which polls the same Enter, goes on to
		// send. Otherwise, as when the keyboard was opened by code 39, a typed name is saved and
		// an empty one is replaced by the stored PlayerName preference.
		if (menuBtn == 999) {
			if (nameConfirmAlpha == 1f) {
				if (Globals.playerName.Length > 0) {
					StartCoroutine (HideNameConfirm (4f, 0f));
					StartCoroutine (keyboard.Hide (0.25f));
				}
			} else {
				if (Globals.playerName.Length > 0) {
					Sys.SaveName ();
				} else {
					Globals.playerName = PlayerPrefs.GetString ("PlayerName");
				}
				StartCoroutine (keyboard.Hide (0.25f));
			}
		}
		// After a completed upload, the window closes and the list is fetched again. A failed
		// upload (322) only closes the window.
		if (menuBtn == 321) {
			StartCoroutine (HideUploadingWindow (4f, 0f));
			StartCoroutine (Sys.GetScoresData (btn.scoreList, btn.scoreList.period));
		}
		if (menuBtn == 322) {
			StartCoroutine (HideUploadingWindow (4f, 0f));
		}
		if (menuBtn == 9000) {
			PauseGame (false);
		}
		if (menuBtn == 9001) {
			StartCoroutine (HideGameMenu (4f, 0f));
			StartCoroutine (ShowQuitMenuConfirm (4f, 0f));
		}
		// Quitting to the main menu: StopGame runs first, and the pause gradient drops and the
		// menu gradient returns instantly (timeScale 0). The main panel fades in after 0.2
		// seconds. The pause branch is disabled after 0.3 seconds so its fade can finish, while
		// the menu branch is enabled at once.
		if (menuBtn == 9002) {
			StopGame ();
			StartCoroutine (HideQuitMenuConfirm (4f, 0f));
			StartCoroutine (GradientMenuFade (0f, 0f, 0f));
			StartCoroutine (GameMenuEnabled (false, 0.3f));
			StartCoroutine (ShowMain (4f, 0.2f));
			StartCoroutine (GradientFade (1f, 0f, 0f));
			StartCoroutine (MenuEnabled (true, 0f));
		}
		if (menuBtn == 9003) {
			StartCoroutine (HideQuitMenuConfirm (4f, 0f));
			StartCoroutine (ShowGameMenu (4f, 0f));
		}
		// Escape acts on whichever panel is fully shown, and only while input is unlocked. On the
		// main panel it hands off to OnQuit, and from settings it saves on the way back, as OK
		// does. During a game it toggles pause only when the pause panel is fully in or fully out.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (clickable) {
				if (mainAlpha == 1f) {
					Facade.Instance.OnQuit ();
				} else if (settingsAlpha == 1f) {
					StartCoroutine (HideSettings (4f, 0f));
					StartCoroutine (ShowMain (4f, 0.2f));
					Sys.SaveParameters ();
				} else if (scoreAlpha == 1f) {
					StartCoroutine (HideScores (4f, 0f));
					StartCoroutine (ShowMain (4f, 0.2f));
				} else if (exitAlpha == 1f) {
					StartCoroutine (HideExit (4f, 0f));
					StartCoroutine (ShowMain (4f, 0.2f));
				}
				if (quitMenuAlpha == 1f) {
					StartCoroutine (HideQuitMenuConfirm (4f, 0f));
					StartCoroutine (ShowGameMenu (4f, 0f));
				}
				if (Globals.gameState == State.game) {
					if (gameMenuAlpha == 1f) {
						PauseGame (false);
					} else if (gameMenuAlpha == 0f) {
						PauseGame (true);
					}
				}
			}
			// These two checks run even while input is locked, so Escape can always leave the name
			// panel and keyboard. Closing the keyboard this way discards the edit by reloading
			// PlayerName.
			if (nameConfirmAlpha == 1f) {
				StartCoroutine (HideNameConfirm (4f, 0f));
			}
			if (keyboard.Visible ()) {
				StartCoroutine (keyboard.Hide (0.25f));
				Globals.playerName = PlayerPrefs.GetString ("PlayerName");
			}
		}
		// clickable changes only when keyboard visibility changes, so the lock set by animations
		// is not overwritten every frame. Showing the keyboard locks the menu, and hiding it
		// unlocks it.
		if (isKeyboard != keyboard.Visible ()) {
			isKeyboard = keyboard.Visible ();
			clickable = !isKeyboard;
		}
		// Clearing the code here makes each one act for exactly one frame; OnGUI records the next
		// one after this Update.
		menuBtn = 0;
	}
}
