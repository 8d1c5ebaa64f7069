/*
 * Draws a texture rotated about the centre of its rect, with the angle taken from Sys.StepAngle of
 * time times 45 times speed. Color and matrix are saved first and restored after drawing.
 */
using UnityEngine;

[System.Serializable]
public class Indicator
{
	
	public Texture texture;
	public Rect rect;
	public Color color = Color.white;
	
	public void Draw(float speed)
	{
		Color oldColor = GUI.color;
		Matrix4x4 oldMatrix = GUI.matrix;
		
		if (color.a>0)
		{
        GUI.color = color;
		float rotateSpeed = 45;
		GUIUtility.RotateAroundPivot(Sys.StepAngle(Time.time*rotateSpeed*speed, rotateSpeed), new Vector2(rect.x+rect.width/2, rect.y+rect.height/2));
		GUI.DrawTexture(rect, texture);
		GUI.color = oldColor;
		// RotateAroundPivot alters GUI.matrix, so without this restore every later GUI draw would
		// be rotated too.
		GUI.matrix = oldMatrix;
		}
	}
}
