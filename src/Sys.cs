/*
 * Static helpers shared across the game: angle and colour maths, score formatting, settings and
 * score persistence in PlayerPrefs through Globals, and coroutines that load or post scores with
 * WWW and open share pages. The save methods write a hash string alongside the stored values, and
 * SaveName, SaveScore and SendScore all build it from the same concatenation.
 */
using System;
using System.Collections;
using UnityEngine;

public class Sys : MonoBehaviour {

	private void Start () {}

	private void Update () {}

	public static Vector2 AngleToVector2 (float angle) {
		// Converts degrees to radians. x uses Sin and y uses Cos, so 0 gives (0, 1) and 90 gives
		// (1, 0).
		return new Vector2(Mathf.Sin(angle * 0.01745329f), Mathf.Cos(angle * 0.01745329f));
	}
	
	public static int BoolToInt (bool val) {
		int res = 0;
		if (val) {
			res = 1;
		}
		return res;
	}
	
	public static void CancelChangeParameters () {
		// Reloads the last saved settings, using the keys SaveParameters writes, so unsaved edits
		// are dropped.
		Globals.controlType = PlayerPrefs.GetInt("SettingsControlType");
		Globals.sensivity = PlayerPrefs.GetFloat("SettingsSensivity");
		Globals.sound = PlayerPrefs.GetInt("SettingsSound");
		Globals.music = PlayerPrefs.GetInt("SettingsMusic");
		Globals.graphics = PlayerPrefs.GetInt("SettingsGraphics");
	}
	
  public static void ChangeQuality () {
    // Graphics level 0 picks low shaders and turns clouds and shadows off; level 1 picks high
    // shaders and turns them on. Any other value only sets the obstacleMaterials shaders.
    switch (Globals.graphics) {
      case 0:
        Globals.data.qualityMaterials.tube.shader = Globals.data.shaders.tubeLow;
        Globals.data.qualityMaterials.triangle.shader = Globals.data.shaders.obstacleLow;
        Globals.data.qualityMaterials.cube.shader = Globals.data.shaders.obstacleLow;
        
        Cloud.TurnOff();
        ShadowProjector.TurnOff();
        ShadowPlane.TurnOff();
      break;
      case 1:
        Globals.data.qualityMaterials.tube.shader = Globals.data.shaders.tubeHigh;
        Globals.data.qualityMaterials.triangle.shader = Globals.data.shaders.obstacleHigh;
        Globals.data.qualityMaterials.cube.shader = Globals.data.shaders.obstacleHigh;
        
        Cloud.TurnOn();
        ShadowProjector.TurnOn();
        ShadowPlane.TurnOn();
      break;
      case 2:
        Globals.data.obstacleMaterials.triangle.shader = Globals.data.shaders.obstacleHigh;
        Globals.data.obstacleMaterials.cube.shader = Globals.data.shaders.obstacleHigh;
      break;
      default:
        Globals.data.obstacleMaterials.triangle.shader = Globals.data.shaders.obstacleHigh;
        Globals.data.obstacleMaterials.cube.shader = Globals.data.shaders.obstacleHigh;
      break;
    }
  }
	
	/// <summary>
	/// Address of the score server; the host sets it, the code names none.
	/// </summary>
	public static string scoreServerUrl;

	/// <summary>
	/// Fills the list with one line an entry, "N.name\tscore", best first, or a marked message.
	/// </summary>
	public static IEnumerator GetScoresData (ScrollingList list, string period) {
		list.dataIsLoaded = false;
		// Each message starts with a kind word and '!' before its text.
		list.message = "Notify!Loading scores...";
		WWW www = new WWW(scoreServerUrl + "/scores?period=" + WWW.EscapeURL(period));
		yield return www;
		if (www.error != null) {
			list.message = "Error!Could not load the scores";
		} else if (www.text.Trim().Length == 0) {
			list.message = "Warning!No scores yet";
		} else {
			// Each line holds a name, a tab and a score. 'bob\t12345' as the first line becomes
			// '1.bob\t12 345'.
			string[] records = www.text.Trim().Split('\n');
			for (int i = 0; i < records.Length; i++) {
				string[] record = records[i].Split('\t');
				records[i] = (i + 1).ToString() + "." + record[0] + "\t" + NormalizeTextScore(record[1]);
			}
			list.players = string.Join("\n", records);
			list.dataIsLoaded = true;
		}
	}
	
	public static bool IntToBool (int val) {
		bool res = false;
		// An int is above 0.5 only when it is 1 or more, so 0 and negative values give false.
		if (val > 0.5f) {
			res = true;
		}
		return res;
	}
	
	public void Main () {}

	public static string NormalizeTextScore (string score) {
		string text = score;
		// Inserts run from the right end leftwards, so earlier insert positions still match the
		// original string. '1234567' gets spaces at 4 and then at 1, giving '1 234 567'.
		for (int i = 1; i < Mathf.Ceil(score.Length / 3f); i++) {
			text = text.Insert(score.Length - i * 3, " ");
		}
		return text;
	}
	
	public static bool PointInTriangle (Vector2 point, Vector2 v1, Vector2 v2, Vector2 v3) {
		bool result = false;
		
		// Each sign tells which side of an edge the point lies on. Equal signs mean the point is
		// inside, whichever way the triangle winds. Mathf.Sign(0) is 1, so points on an edge count
		// as on the positive side.
		int sign1 = (int)Mathf.Sign((v1.x - point.x) * (v2.y - v1.y) - (v2.x - v1.x) * (v1.y - point.y));
		int sign2 = (int)Mathf.Sign((v2.x - point.x) * (v3.y - v2.y) - (v3.x - v2.x) * (v2.y - point.y));
		int sign3 = (int)Mathf.Sign((v3.x - point.x) * (v1.y - v3.y) - (v1.x - v3.x) * (v3.y - point.y));
		
		if (sign1.Equals(sign2) && sign1.Equals(sign3)) {
			result = true;
		}
		
		return result;
	}
	
	/// <summary>
	/// Uploads the name and best score; uploadingScoreState is 1 while uploading, then 2 on success
	/// or 3 on failure.
	/// </summary>
	public static IEnumerator PostScoresData () {
		Globals.uploadingScoreState = 1;
		WWWForm form = new WWWForm();
		form.AddField("name", Globals.playerName);
		form.AddField("score", Globals.bestScore);
		WWW www = new WWW(scoreServerUrl + "/scores", form);
		yield return www;
		if (www.error != null) {
			Globals.uploadingScoreState = 3;
		} else {
			// SendScore records the uploaded best score as the last sent one and saves it.
			SendScore();
			Globals.uploadingScoreState = 2;
		}
	}
	
	public static Color RGB (float r, float g, float b) {
		// Takes channels on a 0–255 scale and clamps them, so RGB(255, 128, 0) gives about (1,
		// 0.502, 0, 1).
		return new Color(Mathf.Clamp(r, 0f, 255f) / 255f, Mathf.Clamp(g, 0f, 255f) / 255f, Mathf.Clamp(b, 0f, 255f) / 255f, 1);
	}

	public static Color RGBA (float r, float g, float b, float a) {
		return new Color(Mathf.Clamp(r, 0f, 255f) / 255f, Mathf.Clamp(g, 0f, 255f) / 255f, Mathf.Clamp(b, 0f, 255f) / 255f, Mathf.Clamp(a, 0f, 255f) / 255f);
	}
	
	public static void SaveName () {
		// Rewrites the hash because it covers the player name, which has just changed.
		PlayerPrefs.SetString("PlayerName", Globals.playerName);
		PlayerPrefs.SetString("SystemHash", MD5.MD5Sum(Globals.launchCounter.ToString() + Globals.bestScore.ToString() + Globals.lastSendedScore.ToString() + Globals.playerName + "<REG_SECRET>"));
		PlayerPrefs.SetInt("NameChanged", 1);
		Globals.nameChanged = 1;
	}

	public static void SaveParameters () {
		PlayerPrefs.SetInt("SettingsControlType", Globals.controlType);
		PlayerPrefs.SetFloat("SettingsSensivity", Globals.sensivity);
		PlayerPrefs.SetInt("SettingsSound", Globals.sound);
		PlayerPrefs.SetInt("SettingsMusic", Globals.music);
		PlayerPrefs.SetInt("SettingsGraphics", Globals.graphics);
	}
	
	public static void SaveScore () {
		// Writes only when the run beats the stored best, then refreshes the hash that covers that
		// best score.
		if (Globals.score > Globals.bestScore) {
			Globals.bestScore = Globals.score;
			PlayerPrefs.SetInt("PlayerBestScore", Globals.bestScore);
			PlayerPrefs.SetString("SystemHash", MD5.MD5Sum(Globals.launchCounter.ToString() + Globals.bestScore.ToString() + Globals.lastSendedScore.ToString() + Globals.playerName + "<REG_SECRET>"));
		}
	}
	
	public static string ScoreString (float score) {
		// Splits seconds into minutes, seconds and hundredths: 125.5 gives 2, 5 and 50, printed as
		// '02:05:50'. A null pad adds nothing when concatenated.
		int min = (int)Mathf.Floor(score / 60f);
		int sec = (int)Mathf.Floor(score - min * 60f);
		int ost = (int)(Mathf.Floor(score * 100f) - sec * 100f - min * 60f * 100f);
		string addMin = null;
		string addSec = null;
		string addOst = null;
		if (min < 10) {
			addMin = "0";
		}
		if (sec < 10) {
			addSec = "0";
		}
		if (ost < 10) {
			addOst = "0";
		}
		return addMin + min.ToString() + ":" + addSec + sec.ToString() + ":" + addOst + ost.ToString();
	}

	public static void SendScore () {
		Globals.lastSendedScore = Globals.bestScore;
		PlayerPrefs.SetString("PlayerName", Globals.playerName);
		PlayerPrefs.SetInt("PlayerLastSendedScore", Globals.lastSendedScore);
		PlayerPrefs.SetString("SystemHash", MD5.MD5Sum(Globals.launchCounter.ToString() + Globals.bestScore.ToString() + Globals.lastSendedScore.ToString() + Globals.playerName + "<REG_SECRET>"));
	}
	
	public static void SetDefaultParameters () {
		Globals.controlType = Globals.defaultControlType;
		Globals.sensivity = Globals.defaultSensivity;
		Globals.sound = Globals.defaultSound;
		Globals.music = Globals.defaultMusic;
		Globals.graphics = Globals.defaultGraphics;
		// Applies the default graphics level at once; the other settings are only set in Globals
		// and are not saved.
		ChangeQuality();
	}
	
	public static IEnumerator ShareFacebook (string appId, string url, string title, string caption, string description) {
		// Opens the feed dialog in the browser with each field URL-escaped, then yields one frame
		// so the method can run as a coroutine.
		Application.OpenURL("https://www.facebook.com/dialog/feed"
			+ "?app_id=" + WWW.EscapeURL(appId)
			+ "&link=" + WWW.EscapeURL(url)
			+ "&name=" + WWW.EscapeURL(title)
			+ "&caption=" + WWW.EscapeURL(caption)
			+ "&description=" + WWW.EscapeURL(description)
			+ "&redirect_uri=" + WWW.EscapeURL(url));
    yield return null;
	}
	
	public static IEnumerator ShareTwitter () {
    yield return null;
	}
	
	public static IEnumerator ShareVk (string url, string title, string description) {
		Application.OpenURL("http://vk.com/share.php"
			+ "?url=" + WWW.EscapeURL(url)
			+ "&title=" + WWW.EscapeURL(title)
			+ "&description=" + WWW.EscapeURL(description));
    yield return null;
	}
	
	public static float StepAngle (float angle, float step) {
		float res = 0f;
		// Works on the absolute angle and then restores the sign. -370 with step 15 rounds to 375,
		// subtracts one full turn and returns -15.
		int sign = (int)Mathf.Sign(angle);
		angle = Mathf.Abs(angle);
		res = Mathf.Round(angle / step) * step;
    res -= 360f * Mathf.Floor(angle / 360);
		return res * sign;
	}
}
