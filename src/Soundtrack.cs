/*
 * Pause runs as a coroutine and fades the attached AudioSource's pitch to stop or resume the
 * music.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Soundtrack : MonoBehaviour {
	private float volume;
	
  public Soundtrack () {}

	public void Main () {}

	public IEnumerator Pause (bool state, float fadeTime) {
		if (!audio.isPlaying) {
			audio.Play();
		}
		
		bool flag = false;
		float fade = 0f;
		float timer = Time.realtimeSinceStartup;
		
		while (!flag) {
			float val = (Time.realtimeSinceStartup - timer) / fadeTime;
			// Lerp clamps val to 1, so the loop ends on the first frame at or past fadeTime. Real
			// time keeps the fade running when timeScale is 0.
			if (Mathf.Lerp(0f, 1f, val) == 1f) {
				flag = true;
			}

			if (state) {
				fade = Mathf.Lerp(1f, 0f, val);
			} else {
				fade = Mathf.Lerp(0f, 1f, val);
			}
			audio.pitch = fade;
			yield return null;
		}
		audio.pitch = Sys.BoolToInt(!state);
		if (state) {
			audio.Pause();
		}
	}

	public void Start () {
		volume = audio.volume;
	}
	
	public void Update () {}
}
