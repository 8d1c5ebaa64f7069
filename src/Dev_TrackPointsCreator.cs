/*
 * Once per second, drops an empty GameObject named TrackPoint plus a counter under root, at this
 * object's current position and rotation. Over time this leaves a trail of points along this
 * object's path.
 */
using UnityEngine;

[System.Serializable]
public class Dev_TrackPointsCreator : MonoBehaviour {
public Transform root;
float interval;
int counter;
float timer;
	public void Main () {
		
	}
	
	// Use this for initialization
	public void Start () {
		interval = 1f;
		timer = Time.time;
		counter = 0;
	}
	
	// Update is called once per frame
	public void Update () {
		if(Time.time>timer)
		{
			GameObject newPoint = new GameObject();
			newPoint.name = "TrackPoint" + counter;
			// Parenting here first and zeroing the local pose copies this object's world pose.
			// Reparenting to root then keeps that world pose.
			newPoint.transform.parent = transform;
			newPoint.transform.localEulerAngles = Vector3.zero;
			newPoint.transform.localPosition = Vector3.zero;
			newPoint.transform.parent = root;
			timer = Time.time + interval;
			
			counter++;
		}
	}
}
