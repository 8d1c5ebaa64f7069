/*
 * Plays this object's 'MotorAnim' animation and tints the current theme's light materials.
 * SetColor and SetSpeed are coroutines that blend colour or animation speed over real time and
 * then wait one more second. Update turns the looping animation time into a point index in
 * nearestPointNumber.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Track : MonoBehaviour {
	public Transform[] points;
	public int nearestPointNumber;
  public float animSpeed = 0.1f;
	
  public Track () {}

	public void Awake () {}

	/// <summary>
	/// Destroys every child object under each track point. Destroy takes effect at the end of the
	/// frame, so childCount and the child indices stay stable during the loop.
	/// </summary>
	public void Clear () {
		for (int i = 0; i < points.Length; i++) {
			Transform point = points[i];
			if (point.childCount > 0) {
				for (int j = 0; j < point.childCount; j++) {
					Transform child = point.GetChild(j);
					if (child != null) {
						Destroy(child.gameObject);
					}
				}
			}
		}
	}

	public void Main () {}

	public IEnumerator SetColor (Color col, float time) {
		bool flag = false;
		float timer = Time.realtimeSinceStartup;
		Material[] themeMaterials = null;
		// Picks the light materials for themes 0 to 3 from Globals.gameTheme.
		switch (Globals.gameTheme) {
		case 0:
			themeMaterials = Globals.data.lightMaterials.themeStorm;
			break;
		case 1:
			themeMaterials = Globals.data.lightMaterials.themeChristmas;
			break;
		case 2:
			themeMaterials = Globals.data.lightMaterials.themeBlackMetal;
			break;
		case 3:
			themeMaterials = Globals.data.lightMaterials.themeWhitePlastic;
			break;
		}
		
		while (!flag) {
			float val = (Time.realtimeSinceStartup - timer) / time;
			// Blends from Globals.lightColor, which holds the start colour until the loop ends, so
			// every frame lerps from the same base.
			Color newCol = Color.Lerp(Globals.lightColor, col, val);
			IEnumerator enumerator = themeMaterials.GetEnumerator();
			while (enumerator.MoveNext()) {
				object current = enumerator.Current;
				// Entries that are null or not materials fail this test and are skipped.
				if (!(current is Material)) {
					continue;
				}
				Material material = (Material)current;
				material.SetColor("_LightColor", newCol);
			}

			Material sequenceMaterial = Globals.data.lightMaterials.sequenceMaterial;
			if (sequenceMaterial != null) {
				  sequenceMaterial.SetColor("_LightColor", newCol);
			}
			
			Material oldSequenceMaterial = Globals.data.lightMaterials.oldSequenceMaterial;
			if (oldSequenceMaterial != null) {
				  oldSequenceMaterial.SetColor("_LightColor", newCol);
			}
			// This check comes after the writes, so the frame where val reaches 1 still applies
			// the full target colour.
			if (val >= 1f) {
				flag = true;
			}
			yield return null;
		}
		Globals.lightColor = col;
		// Callers that yield on this coroutine resume one second after the blend ends.
		yield return new WaitForSeconds(1f);
	}

	public void SetDefaultColors () {
		Material[] themeMaterials = null;
		switch (Globals.gameTheme) {
		case 0:
			themeMaterials = Globals.data.lightMaterials.themeStorm;
			break;
		case 1:
			themeMaterials = Globals.data.lightMaterials.themeChristmas;
			break;
		case 2:
			themeMaterials = Globals.data.lightMaterials.themeBlackMetal;
			break;
		case 3:
			themeMaterials = Globals.data.lightMaterials.themeWhitePlastic;
			break;
		}
		// Resets every theme material, and both sequence materials when present, to the same base,
		// light and hemisphere colours.
		IEnumerator enumerator = themeMaterials.GetEnumerator();
		while (enumerator.MoveNext()) {
			object current = enumerator.Current;
			if (!(current is Material)) {
				continue;
			}
			Material material = (Material)current;
			material.color = new Color(0.1098f, 0.1098f, 0.1098f, 1f);
			material.SetColor("_LightColor", Color.red);
			material.SetColor("_UpperHemisphereColor", new Color(0.2706f, 0.6392f, 1f, 1f));
			material.SetColor("_LowerHemisphereColor", Color.black);
		}

		Material sequenceMaterial = Globals.data.lightMaterials.sequenceMaterial;
		if (sequenceMaterial != null) {
			sequenceMaterial.color = new Color(0.1098f, 0.1098f, 0.1098f, 1f);
			sequenceMaterial.SetColor("_LightColor", Color.red);
			sequenceMaterial.SetColor("_UpperHemisphereColor", new Color(0.2706f, 0.6392f, 1f, 1f));
			sequenceMaterial.SetColor("_LowerHemisphereColor", Color.black);
		}
		
		Material oldSequenceMaterial = Globals.data.lightMaterials.oldSequenceMaterial;
		if (oldSequenceMaterial != null) {
			oldSequenceMaterial.color = new Color(0.1098f, 0.1098f, 0.1098f, 1f);
			oldSequenceMaterial.SetColor("_LightColor", Color.red);
			oldSequenceMaterial.SetColor("_UpperHemisphereColor", new Color(0.2706f, 0.6392f, 1f, 1f));
			oldSequenceMaterial.SetColor("_LowerHemisphereColor", Color.black);
		}
	}

	public IEnumerator SetSpeed (float speed, float time) {
		bool flag = false;
		float timer = Time.realtimeSinceStartup;
		float oldSpeed = animSpeed;
    base.animation.Play();
		// A zero time sets the speed at once, which also keeps the loop from dividing by zero.
		if (time == 0f) {
			flag = true;
			animSpeed = speed;
			base.animation["MotorAnim"].speed = animSpeed;
		}
		while (!flag) {
			float val = (Time.realtimeSinceStartup - timer) / time;
			if (Mathf.Lerp(0f, 1f, val) == 1f) {
				flag = true;
			}
			// Blends from the speed held when the coroutine began, using real time so that
			// timeScale has no effect.
			animSpeed = Mathf.Lerp(oldSpeed, speed, val);
			base.animation["MotorAnim"].speed = animSpeed;
			yield return null;
		}
		yield return new WaitForSeconds(1f);
	}

	public void Start () {
		base.animation.Play();
	}

	public void Update () {
    float t = base.animation["MotorAnim"].time;
    // Wraps the time into one 166.667 cycle. At t 200 the fraction is about 0.2, so Lerp gives
    // about 32 and Ceil gives 32.
    float newAnimTime = t - 166.667f * Mathf.Floor(t / 166.667f);
    nearestPointNumber = (int)Mathf.Ceil(Mathf.Lerp(-1f, 164f, newAnimTime / 166.667f));
	}
}
