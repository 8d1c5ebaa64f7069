/*
 * Serializable holder for two prefabs; Player instantiates the explosion one.
 */
using UnityEngine;

[System.Serializable]
public class Other
{
	public GameObject cloud;
	public GameObject explosion;
}
