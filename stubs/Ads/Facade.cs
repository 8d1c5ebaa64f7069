// Stand-in for the ad SDK's plug-in scripts: each call prints one line saying what would be shown.
// No ad is ever paid for or rewarded. OnQuit leaves the application, as the SDK's quit does.
using UnityEngine;

public enum AD_MODE { CPM_SCENARIO }

public enum AD_POS { BOTTOM, interstitial_game_failure, interstitial_game_menu }

public class Facade
{
	static Facade instance;

	public static Facade Instance
	{
		get
		{
			if (instance == null) instance = new Facade();
			return instance;
		}
	}

	public void Init () { Debug.Log("ad: init"); }

	public void ShowAd (AD_MODE mode, AD_POS pos) { Debug.Log("ad: " + mode + " banner at " + pos); }

	public void ShowInterstitial (AD_POS pos) { Debug.Log("ad: interstitial " + pos); }

	public void OnQuit () { Debug.Log("ad: quit"); Application.Quit(); }
}
