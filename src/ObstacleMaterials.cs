/*
 * Serializable holder for two materials named cube and triangle.
 */
using UnityEngine;

[System.Serializable]
public class ObstacleMaterials
{
	public Material cube;
	public Material triangle;
}
