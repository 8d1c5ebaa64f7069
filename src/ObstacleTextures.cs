/*
 * Serializable holder for two texture arrays named cube and triangle.
 */
using UnityEngine;

[System.Serializable]
public class ObstacleTextures
{
	public Texture[] cube;
	public Texture[] triangle;
}
