/*
 * Serializable holder for four shaders, a high and a low one each for tube and obstacle.
 */
using UnityEngine;

[System.Serializable]
public class Shaders
{
	public Shader tubeHigh;
	public Shader tubeLow;
	public Shader obstacleHigh;
	public Shader obstacleLow;
}
