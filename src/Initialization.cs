/*
 * Loads saved player data and settings into Globals in Awake, writing defaults on first launch.
 * Stored settings outside their allowed values are replaced with defaults and a warning. Player
 * data is checked against an MD5 of the launch counter, best score, last sent score and name,
 * followed by a fixed suffix. On a match the counter goes up and the hash is rebuilt; on a
 * mismatch the player data is reset. Awake runs before any Start in the scene, so values such as
 * the graphics setting read by Cloud are ready.
 */
using UnityEngine;

[System.Serializable]
public class Initialization : MonoBehaviour {

    public void Awake () {
		
		// Defaults come first because both branches below read them.
		Globals.defaultPlayerName = "Player";
		
		Globals.defaultControlType = 0;
		Globals.defaultSensivity = 0.5f;
		Globals.defaultSound = 1;
		Globals.defaultMusic = 1;
		Globals.defaultGraphics = 1;
		
		// A missing SystemCounter marks a first launch.
		if(!PlayerPrefs.HasKey("SystemCounter"))
		{
			PlayerPrefs.SetInt("SystemCounter", 1);
			PlayerPrefs.SetInt("PlayerBestScore", 0);
			PlayerPrefs.SetInt("PlayerLastSendedScore", 0);
			PlayerPrefs.SetString("PlayerName", Globals.defaultPlayerName);
			PlayerPrefs.SetInt("NameChanged", 0);
			// "100Player" is counter 1, best 0, last 0 and the default name joined in check order.
			// If defaultPlayerName changes, this literal must change with it or the next launch
			// resets.
			PlayerPrefs.SetString("SystemHash", MD5.MD5Sum("100Player<REG_SECRET>"));
			
			PlayerPrefs.SetInt("SettingsControlType", Globals.defaultControlType);
			PlayerPrefs.SetFloat("SettingsSensivity", Globals.defaultSensivity);
			PlayerPrefs.SetInt("SettingsSound", Globals.defaultSound);
			PlayerPrefs.SetInt("SettingsMusic", Globals.defaultMusic);
			PlayerPrefs.SetInt("SettingsGraphics", Globals.defaultGraphics);
			
			Globals.launchCounter = 1;
			Globals.bestScore = 0;
			Globals.lastSendedScore = 0;
			Globals.playerName = Globals.defaultPlayerName;
			Globals.nameChanged = 0;
			
			Globals.controlType = 0;
		    Globals.sensivity = 0.5f;
		    Globals.sound = 1;
		    Globals.music = 1;
		    Globals.graphics = 1;
			
			print("FirstStart");
			
		}
		else
		{
			Globals.launchCounter = PlayerPrefs.GetInt("SystemCounter");
			Globals.bestScore = PlayerPrefs.GetInt("PlayerBestScore");
			Globals.lastSendedScore = PlayerPrefs.GetInt("PlayerLastSendedScore");
			Globals.playerName = PlayerPrefs.GetString("PlayerName");
			Globals.regHash = PlayerPrefs.GetString("SystemHash");
			Globals.nameChanged = PlayerPrefs.GetInt("NameChanged");
			
			Globals.controlType = PlayerPrefs.GetInt("SettingsControlType");
		    Globals.sensivity = PlayerPrefs.GetFloat("SettingsSensivity");
		    Globals.sound = PlayerPrefs.GetInt("SettingsSound");
		    Globals.music = PlayerPrefs.GetInt("SettingsMusic");
		    Globals.graphics = PlayerPrefs.GetInt("SettingsGraphics");
			
			// Each setting is checked against its allowed values, 0 or 1 for the flags and 0..1
			// for sensitivity. A bad value is overwritten in both PlayerPrefs and Globals.
			if(Globals.controlType != 0 && Globals.controlType != 1)
			{
				PlayerPrefs.SetInt("SettingsControlType", Globals.defaultControlType);
				Globals.controlType = Globals.defaultControlType;
				Debug.LogWarning("Initialization Warning :  Incorrect Control Type Value");
			}
			if(Globals.sensivity < 0 || Globals.sensivity > 1)
			{
				PlayerPrefs.SetFloat("SettingsSensivity", Globals.defaultSensivity);
				Globals.sensivity = Globals.defaultSensivity;
				Debug.LogWarning("Initialization Warning :  Incorrect Sensivity Value");
			}
			if(Globals.sound != 0 && Globals.sound != 1)
			{
				PlayerPrefs.SetInt("SettingsSound", Globals.defaultSound);
				Globals.sound = Globals.defaultSound;
				Debug.LogWarning("Initialization Warning :  Incorrect Sound Value");
			}
			if(Globals.music != 0 && Globals.music != 1)
			{
				PlayerPrefs.SetInt("SettingsMusic", Globals.defaultMusic);
				Globals.music = Globals.defaultMusic;
				Debug.LogWarning("Initialization Warning :  Incorrect Music Value");
			}
			if(Globals.graphics != 0 && Globals.graphics != 1)
			{
				PlayerPrefs.SetInt("SettingsGraphics", Globals.defaultGraphics);
				Globals.graphics = Globals.defaultGraphics;
				Debug.LogWarning("Initialization Warning :  Incorrect Graphics Value");
			}
			
			// The parts are joined without separators in a fixed order: launch, best, last, name.
			// Any code that updates these prefs must store a hash built the same way, or the next
			// launch resets the data.
			string launch = Globals.launchCounter.ToString();
			string best = Globals.bestScore.ToString();
			string last = Globals.lastSendedScore.ToString();
			string name = Globals.playerName.ToString();
			string hash = Globals.regHash.ToString();
			
			// E.g. counter 3, best 1200, last 1000 and name Player hash the string
			// "312001000Player" plus the suffix.
			if(MD5.MD5Sum(launch+best+last+name+"<REG_SECRET>").Equals(hash))
			{
				print("HashTest True");
				
				// The hash is rebuilt with the new counter so the next launch still verifies.
				Globals.launchCounter++;
				PlayerPrefs.SetInt("SystemCounter", Globals.launchCounter);
			PlayerPrefs.SetString("SystemHash", MD5.MD5Sum(Globals.launchCounter.ToString()+best+last+name+"<REG_SECRET>"));
			}
			else
			{
				// A mismatch resets only player data and leaves settings alone. It stores the
				// first-launch hash so the next launch passes.
				PlayerPrefs.SetInt("SystemCounter", 1);
			PlayerPrefs.SetInt("PlayerBestScore", 0);
			PlayerPrefs.SetInt("PlayerLastSendedScore", 0);
			PlayerPrefs.SetString("PlayerName", Globals.defaultPlayerName);
			PlayerPrefs.SetInt("NameChanged", 0);
			Globals.launchCounter = 1;
			Globals.bestScore = 0;
			Globals.lastSendedScore = 0;
			Globals.playerName = Globals.defaultPlayerName;
			Globals.nameChanged = 0;
			PlayerPrefs.SetString("SystemHash", MD5.MD5Sum("100Player<REG_SECRET>"));
			
			Debug.LogWarning("HashTest False!!!!!!!!");
			
			}
		}
		
    }
	
	public void Main () {
		
	}
	
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
