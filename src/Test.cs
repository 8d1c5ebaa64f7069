using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Test : MonoBehaviour {
	public GameObject cam;public GameObject projector;
	public Transform t;
	
  public Test () {}

	public void Main () {}

	/// <summary>
	/// val is the real time since the start, so the loop ends after one second.
	/// </summary>
	public IEnumerator Parallel () {
		float timer = Time.realtimeSinceStartup;
		float val = Time.realtimeSinceStartup - timer;
		
		Debug.Log("Before break");
		while (Mathf.Lerp(0f, 1f, val) != 1f) {
			Debug.Log("After break");
			yield return null;
			val = Time.realtimeSinceStartup - timer;
		}
    Debug.Log("End Instruction");
	}
	
	public void Start () {}
	
	public void Update () {}
}
