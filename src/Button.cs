/*
 * Draws a textured immediate-mode GUI button and reports clicks. A press inside the rect latches
 * the button, and a release while still inside makes Clicked return true once. Each call eases the
 * drawn size toward maxScale while pressed and back toward 1 otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Button
{
	public Texture texNormal;
	public Texture texActive;
	public Rect rect;
	public float alpha = 1.0f;

	public float maxScale = 1.2f;
	public bool clickable = true;

	bool locked = false;

	/// <summary>
	/// Starts at 1.2, so a new button eases down from enlarged to normal size.
	/// </summary>
	float animScale = 1.2f;

	public bool Clicked ()
	{
		bool result = false;

		Color origColor = GUI.color;
		
		var curTexture = texNormal;

		var isActive = false;
		var newAlpha = alpha;

		var mousePosition = (Vector2)Input.mousePosition;
		// Input's y runs up from the bottom while GUI y runs down, so flip it before testing the
		// rect.
		mousePosition.y = Screen.height - mousePosition.y;
		mousePosition = GUIUtility.ScreenToGUIPoint(mousePosition);

		// At zero alpha nothing is drawn, hit-tested or latched, and the result stays false.
		if( alpha > 0 )
		{
			if (rect.Contains (mousePosition)) 
			{
				isActive = true;

				if( Input.GetMouseButtonDown(0) && clickable ) locked = true;

				if( locked )
				{
					curTexture = texActive;
					// Each call closes 10% of the gap: from 1.0 toward 1.2 it reads 1.02, then
					// 1.038.
					animScale = Mathf.Lerp(animScale, maxScale, 0.1f);
					newAlpha = 1.0f;
				}
				else
				{
					animScale = Mathf.Lerp(animScale, 1.0f, 0.1f);
				}
			}
			else
			{
				animScale = Mathf.Lerp(animScale, 1.0f, 0.1f);
			}

			if( Input.GetMouseButtonUp(0) )
			{
				// A release outside the rect still clears the latch, but reports no click.
				if( isActive != false && locked ) result = true;

				locked = false;
			}

			// Half the growth keeps it centred: width 100 at 1.2 shifts x left by 10. The stored rect
			// stays as set.
			Rect scaledRect = rect;
			scaledRect.x -= (rect.width*animScale - rect.width)/2;
			scaledRect.y -= (rect.height*animScale - rect.height)/2;

			scaledRect.width *= animScale;
			scaledRect.height *= animScale;

			// Only alpha is overridden, and origColor is restored so later GUI calls keep their
			// tint.
			GUI.color = new Color( GUI.color.r, GUI.color.g, GUI.color.b, newAlpha );
			if(curTexture) GUI.DrawTexture(scaledRect, curTexture);
			GUI.color = origColor;
		}
		
		return result;
	}
}
