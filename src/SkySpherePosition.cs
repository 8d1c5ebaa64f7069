/*
 * Keeps this object at the parent's world position every frame; it does not follow the parent's
 * rotation.
 */
using UnityEngine;

[System.Serializable]
public class SkySpherePosition : MonoBehaviour
{
	public Transform parent;
	
	
	public void Main () {
	}
	
	public void Start()
	{
	}
	
	public void Update()
	{
		transform.position = parent.position;
	}
}
