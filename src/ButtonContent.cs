/*
 * Holds serialized textures, position and scale offsets, and an alpha factor for button content.
 */
using UnityEngine;

[System.Serializable]
public class ButtonContent
{
	public Texture texNormal;
	public Texture texActive;

	public Vector2 posOffset;
	public float scaleOffset = 1.0f;

	public float alphaScale = 1.0f;
}
