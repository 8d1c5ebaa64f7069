/*
 * Draws the texture in rect, tinted by color, during GUI drawing; it skips fully transparent
 * colours and restores GUI.color afterwards.
 */
using UnityEngine;

[System.Serializable]
public class Pixel
{
	public Texture texture;
	public Rect rect;
	public Color color = Color.white;

	public void Draw()
	{
		Color oldColor = GUI.color;
		if (color.a > 0.0f)
		{
			GUI.color = color;
			GUI.DrawTexture(rect, texture);
			GUI.color = oldColor;
		}
	}
}
