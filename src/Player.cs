/*
 * Detects a crash with a short ray cast through the screen centre from just behind the main
 * camera. A hit during play ends the run: the shared state goes to menu, menus and the explosion
 * appear, the track slows and clears, and colours reset. The crash sound plays, music pauses, the
 * score is saved, and an interstitial ad is shown that alternates between two placements.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{
	private Vector3 positionBeforeCollision;
	private Vector3 rotationBeforeCollision;
	
	// Создает взрыв кораблика
	public void Explode()
	{
		GameObject explosion = (GameObject)Instantiate(Globals.data.other.explosion, Vector3.zero, Quaternion.identity);
		explosion.transform.parent = Globals.player.transform;
		explosion.transform.localPosition = new Vector3(0, 0, 1);
		explosion.transform.localEulerAngles = Vector3.zero;
	}
	
	public void FixedUpdate()
	{
		positionBeforeCollision = transform.position;
		rotationBeforeCollision = transform.eulerAngles;
	}
	
	public void Main () {
	}
	
	public void Start()
	{
		failure_times = 0;
	}
	
	// Во время провалов счеткик увеличивается на 1
	private int failure_times;
	
	public void Update()
	{
		// Выстреливает луч
		Ray ray = Camera.main.ScreenPointToRay(new Vector2(Screen.width/2f, Screen.height/2f));
		// With the origin moved back 1 unit and the cast length 1.8, hits are found from 1 unit
		// behind the camera to 0.8 ahead of it.
		ray.origin -= Camera.main.transform.forward.normalized * 1.0f;

        // Луч пересекается с препятствием
        if (Physics.Raycast(ray, 1.8f) && Globals.gameState == State.game)
        {
            // The state changes first, and the check needs State.game, so this block runs only
            // once per crash.
            Globals.gameState = State.menu;
			StartCoroutine(Globals.menu.MenuEnabled(true, 0.0f));
			StartCoroutine(Globals.menu.GameMenuEnabled(false, 0.0f));
			if(Time.timeScale == 0)
			{
				Debug.Log("TimeScale was a zero");
			}
			Globals.menu.PauseGame(false);
			Globals.menu.menuScore = Globals.score;
			Globals.lightColor = Color.red;
			// Stops the track's running coroutines before starting its SetSpeed, so earlier ones
			// don't run alongside it.
			Globals.track.StopAllCoroutines();
			Globals.track.StartCoroutine(Globals.track.SetSpeed(0.8f, 2.0f));
			Globals.track.Clear();
			Globals.track.SetDefaultColors();
			Globals.gameColors.nextChangeDistance = 10000;
			Globals.gameColors.nextColorPoint = 0;
			StartCoroutine(Globals.timer.Hide(0.1f));
			Explode();
			StartCoroutine(Globals.menu.ShowMain(4.0f, 0.0f));
			StartCoroutine(Globals.menu.GradientFade(1, 4, 0.0f));
			if(Globals.sound != 0)
			{
				Globals.mainAudioSource.clip = Globals.data.sound.crash;
				Globals.mainAudioSource.Play();
			}
			if(Globals.music != 0)
			{
				Globals.musicTheme.Pause();
			}
			Globals.gameCounter += 1;
			Sys.SaveScore();
            failure_times++; // 记录失败次数
            PopupAds(); // 每次失败弹出插屏广告
            print("GameOver");
        }
    }

    private void PopupAds()
    {
        // Odd failure counts show the game-failure placement and even counts the menu placement.
        // The first crash gives the failure ad and the second the menu ad.
        int times = failure_times % 2;
        if (times == 1)
        {
            // 界面2插屏广告
            Facade.Instance.ShowInterstitial(AD_POS.interstitial_game_failure);
        }
        else if (times == 0)
        {
            // 界面1插屏广告
            Facade.Instance.ShowInterstitial(AD_POS.interstitial_game_menu);
        }
    }
}
