/*
 * Static state shared across the game. It holds references to the main components, the current
 * game state, scores, settings and the defaults that Initialization fills in. The fields are
 * static and NonSerialized, so the inspector does not show them and they last for the whole
 * process rather than one component instance. Its Unity methods are empty.
 */
using UnityEngine;

[System.Serializable]
public class Globals : MonoBehaviour {
[System.NonSerialized]
public static int gameCounter;

[System.NonSerialized]
public static GameColors gameColors;

[System.NonSerialized]
public static Color lightColor;

[System.NonSerialized]
public static Data data;

[System.NonSerialized]
public static Player player;

[System.NonSerialized]
public static Timer timer;

[System.NonSerialized]
public static Track track;

/// <summary>
/// Compared with State.menu, State.game and State.pause; CameraControl watches it for changes.
/// </summary>
[System.NonSerialized]
public static int gameState;

[System.NonSerialized]
public static Menu menu;

[System.NonSerialized]
public static LevelGenerator levelGen;

[System.NonSerialized]
public static int gameTheme;

[System.NonSerialized]
public static MenuBG menuBG;

[System.NonSerialized]
public static int bestScore;

/// <summary>
/// GameColors compares this with its distance thresholds.
/// </summary>
[System.NonSerialized]
public static int score;

[System.NonSerialized]
public static float lastScore;

[System.NonSerialized]
public static int launchCounter;

/// <summary>
/// Read from the SystemHash pref; Initialization compares a fresh MD5 of the player data against
/// it.
/// </summary>
[System.NonSerialized]
public static string regHash;

[System.NonSerialized]
public static int sound;

[System.NonSerialized]
public static int music;

/// <summary>
/// 0 or 1 after Initialization; Cloud treats it as the visibility flag.
/// </summary>
[System.NonSerialized]
public static int graphics;

[System.NonSerialized]
public static Camera menuCamera;

/// <summary>
/// 0 steers by tilt and 1 by touching either screen half, as CameraControl reads it.
/// </summary>
[System.NonSerialized]
public static int controlType;

/// <summary>
/// Kept in 0..1 and used as a Lerp factor for steering speed.
/// </summary>
[System.NonSerialized]
public static float sensivity;

[System.NonSerialized]
public static int lastSendedScore;

[System.NonSerialized]
public static string playerName;

[System.NonSerialized]
public static int nameChanged;

[System.NonSerialized]
public static int uploadingScoreState;

[System.NonSerialized]
public static AudioSource mainAudioSource;

[System.NonSerialized]
public static AudioSource musicTheme;

[System.NonSerialized]
public static Soundtrack soundtrack;

[System.NonSerialized]
public static float motorSpeed;

/// <summary>
/// Set at the start of Initialization.Awake and used both for first-launch values and to replace
/// stored settings that are out of range.
/// </summary>
[System.NonSerialized]
public static string defaultPlayerName;

[System.NonSerialized]
public static int defaultControlType;

[System.NonSerialized]
public static float defaultSensivity;

[System.NonSerialized]
public static int defaultSound;

[System.NonSerialized]
public static int defaultMusic;

[System.NonSerialized]
public static int defaultGraphics;

	public void Awake () {
		
	}
	
	public void Main () {
		
	}
	
	public void Update () {
		
	}
}
