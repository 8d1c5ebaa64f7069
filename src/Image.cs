/*
 * Draws a texture in a GUI rect at its own alpha, skipping zero alpha and restoring GUI.color
 * afterwards.
 */
using UnityEngine;

[System.Serializable]
public class Image
{
	
	public Texture texture;
	public Rect rect;
	public float alpha = 1;
	
	public void Draw()
	{
	   Color newColor;
       Color oldColor = GUI.color;
		
	   if (alpha>0)
	   {
	   newColor = GUI.color;
	   newColor.a = alpha;
	   GUI.color = newColor;
	            
	   GUI.DrawTexture(rect, texture);
		   
	   GUI.color = oldColor;
	   }
	}
}
