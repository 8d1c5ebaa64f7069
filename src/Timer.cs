/*
 * Counts a run's score in milliseconds and fades four TextMesh labels in and out. Start stores
 * target alphas and hides the labels. Show and Hide are coroutines that fade between zero and
 * those targets. The hided flag lets Update write the score text only while the labels are shown
 * and the game is in play.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour {
	public float startTime;
	public TextMesh tm;public TextMesh tmClone;public TextMesh tmScore;public TextMesh tmScoreClone;
	private bool hided;
	/// <summary>
	/// Target alphas set in Start. The fades run between 0 and these values, never from a label's
	/// current alpha.
	/// </summary>
	private Color tmCloneColor;private Color tmColor;private Color tmScoreCloneColor;private Color tmScoreColor;
	
  public Timer () {}

	public void ClearScoreStrings () {
		tm.text = string.Empty;
		tmClone.text = string.Empty;
	}

	public IEnumerator Hide (float time) {
		bool flag = false;
		float timer = Time.realtimeSinceStartup;
		// When already hidden there is no fade, but hided is still set true below.
		if (hided) {
			flag = true;
		}
		while (!flag) {
			// Real time drives the fade, so it still runs with timeScale at 0. Lerp clamps, so the
			// last frame lands exactly on the end alpha.
			float val = (Time.realtimeSinceStartup - timer) / time;
			if (val >= 1f) {
				flag = true;
			}
      // Every frame rebuilds each colour, keeping the label's current RGB and changing only alpha.
      float tmAlpha = Mathf.Lerp(tmColor.a, 0f, val);
      float tmCloneAlpha = Mathf.Lerp(tmCloneColor.a, 0f, val);
      float tmScoreAlpha = Mathf.Lerp(tmScoreColor.a, 0f, val);
      float tmScoreCloneAlpha = Mathf.Lerp(tmScoreCloneColor.a, 0f, val);
      Color col1 = tm.color;
      Color col1_Clone = tmClone.color;
      Color col2 = tmScore.color;
      Color col2_Clone = tmScoreClone.color;
      tm.color = new Color(col1.r, col1.g, col1.b, tmAlpha);
      tmClone.color = new Color(col1_Clone.r, col1_Clone.g, col1_Clone.b, tmCloneAlpha);
      tmScore.color = new Color(col2.r, col2.g, col2.b, tmScoreAlpha);
      tmScoreClone.color = new Color(col2_Clone.r, col2_Clone.g, col2_Clone.b, tmScoreCloneAlpha);
			
			yield return null;
		}
		hided = true;
	}
	
	public void Main () {}

	public void ResetTimer () {
		// Scores count from this moment in scaled time.
		startTime = Time.time;
		Globals.gameColors.nextChangeDistance = 10000f;
	}

	public IEnumerator Show (float time) {
		bool flag = false;
		float timer = Time.realtimeSinceStartup;
		// Clearing hided before the fade lets Update resume the score text while the labels fade
		// in.
		if (!hided) {
			flag = true;
		}
		hided = false;
		while (!flag) {
			float val = (Time.realtimeSinceStartup - timer) / time;
			if (val >= 1f) {
				flag = true;
			}
      float tmAlpha = Mathf.Lerp(0f, tmColor.a, val);
      float tmCloneAlpha = Mathf.Lerp(0f, tmCloneColor.a, val);
      float tmScoreAlpha = Mathf.Lerp(0f, tmScoreColor.a, val);
      float tmScoreCloneAlpha = Mathf.Lerp(0f, tmScoreCloneColor.a, val);
      Color col1 = tm.color;
      Color col1_Clone = tmClone.color;
      Color col2 = tmScore.color;
      Color col2_Clone = tmScoreClone.color;
      tm.color = new Color(col1.r, col1.g, col1.b, tmAlpha);
      tmClone.color = new Color(col1_Clone.r, col1_Clone.g, col1_Clone.b, tmCloneAlpha);
      tmScore.color = new Color(col2.r, col2.g, col2.b, tmScoreAlpha);
      tmScoreClone.color = new Color(col2_Clone.r, col2_Clone.g, col2_Clone.b, tmScoreCloneAlpha);
      yield return null;
		}
	}
	
	public void Start () {
		// RGBA divides by 255, so 200 gives an alpha of about 0.784.
		tmColor = Sys.RGBA(255f, 255f, 255f, 200f);
		tmCloneColor = Sys.RGBA(255f, 255f, 255f, 42f);
		tmScoreColor = Sys.RGBA(255f, 255f, 255f, 109f);
		tmScoreCloneColor = Sys.RGBA(255f, 255f, 255f, 37f);
		hided = true;
    Color col1 = tm.color;
    Color col1_Clone = tmClone.color;
    Color col2 = tmScore.color;
    Color col2_Clone = tmScoreClone.color;
    tm.color = new Color(col1.r, col1.g, col1.b, 0f);
    tmClone.color = new Color(col1_Clone.r, col1_Clone.g, col1_Clone.b, 0f);
    tmScore.color = new Color(col2.r, col2.g, col2.b, 0f);
    tmScoreClone.color = new Color(col2_Clone.r, col2_Clone.g, col2_Clone.b, 0f);
	}
	
	public void Update () {
		if (Globals.gameState == State.game && !hided) {
			// Seconds since ResetTimer times 1000: 12.345 s gives 12345, shown as '12 345'.
			Globals.score = (int)((Time.time - startTime) * 1000f);
      string text = Sys.NormalizeTextScore(Globals.score.ToString());
			tm.text = text;
			tmClone.text = text;
		}
	}
}
