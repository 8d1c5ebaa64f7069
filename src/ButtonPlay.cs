/*
 * Draws a play button and reports clicks on a triangular hit area instead of its rectangle.
 * Clicked must run on every GUI pass. It maps the mouse into GUI space and latches a press that
 * starts inside the triangle. It eases the drawn scale toward 1.2 while the button is held and
 * toward 1.0 otherwise. It returns true on the release frame only when the press was latched and
 * the cursor is still inside. Pressed reads the same latch, and only Clicked sets it.
 */
using UnityEngine;

[System.Serializable]
public class ButtonPlay
{
	public   Texture texNormal;
	public   Texture texActive;
	public   Rect rect;
	         /// <summary>
	         /// Set by a left-button press inside the triangle while clickable; cleared by any
	         /// left-button release, inside or outside.
	         /// </summary>
	         bool locked = false;
	public   float alpha = 1.0f;
	public   bool clickable = true;
	         /// <summary>
	         /// Current drawn scale, moved a tenth of the way to its target on each call; starting
	         /// at 1.2 makes the button settle down to 1.0 on its first draws.
	         /// </summary>
	         float animScale = 1.2f;
	
	public ButtonPlay(){}
	
	public bool Clicked() 
	{	
		bool result = false;
		
		//Caching initial button state
		//----------------------------
		Color initialGUIColor = GUI.color;
		Texture initialTexture = texNormal;
		bool mouseInside = false;
		//----------------------------
		
		float alphaLimit = alpha;
		
		//Choose Active Texture If Cursor Is Whithin Button
		//---------------------------------------------
		Vector2 mousePos = Input.mousePosition;
		// Input.mousePosition counts y from the bottom of the screen while GUI counts from the
		// top, so y is flipped before mapping into GUI space.
		mousePos.y = Screen.height - mousePos.y;
		mousePos = GUIUtility.ScreenToGUIPoint(mousePos);
		
		// A is the tip at the right edge, halfway down. B and C sit 20% of the width in from the
		// left and reach 20% of the width past the top and bottom. E.g. rect (0,0,100,100) gives A
		// (100,50), B (20,-20), C (20,120).
		Vector2 A = new Vector2(rect.xMin + rect.width * 1,       rect.yMax - rect.height / 2);
		Vector2 B = new Vector2(rect.xMin + rect.width * 0.2f, rect.yMin - rect.width * 0.2f);
		Vector2 C = new Vector2(rect.xMin + rect.width * 0.2f, rect.yMax + rect.width * 0.2f);
		
		// At zero alpha the release check is skipped as well, so the button neither draws nor
		// returns a click.
		if(alpha>0)
		{
		if(Sys.PointInTriangle(mousePos, A, B, C))
		{
			mouseInside = true;
			
			if(Input.GetMouseButtonDown(0)&&clickable)
			{
				locked=true;	
			}
			
			if(locked)
			{
				initialTexture = texActive;
				animScale = Mathf.Lerp(animScale, 1.2f, 0.1f);
				// A held button draws fully opaque even when it is faded.
				alphaLimit = 1;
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
		//---------------------------------------------
		
		if(Input.GetMouseButtonUp(0))
		{
			if(mouseInside&&locked)
			{
				result=true;
			}
			// Any release ends the latch, so a drag that is released outside cancels the click.
			locked=false;
		}
		
		//Scaling
		//---------------------------------------------
		Rect scaledRect = rect;
		// Shifts the origin by half the growth to scale around the centre: width 100 at scale 1.2
		// moves x left by 10.
		scaledRect.x -= (rect.width  * animScale - rect.width ) / 2;
		scaledRect.y -= (rect.height * animScale - rect.height) / 2;
		scaledRect.width  *= animScale;
		scaledRect.height *= animScale;
		//---------------------------------------------
		
		//Render To GUI
		//---------------------------------------------
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alphaLimit);
			if(initialTexture!=null)
			{GUI.DrawTexture(scaledRect, initialTexture);}
			GUI.color = initialGUIColor;
		//---------------------------------------------
		
		}
		
		return result;
		
	}
	
	
	
	public bool Pressed() 
	{	
		bool result = false;
		
		//Caching initial button state
		//----------------------------
		bool mouseInside = false;
		//----------------------------
		
		Vector2 mousePos = Input.mousePosition;
		mousePos.y = Screen.height - mousePos.y;
		mousePos = GUIUtility.ScreenToGUIPoint(mousePos);
		
		Vector2 A = new Vector2(rect.xMin + rect.width * 1,       rect.yMax - rect.height / 2);
		Vector2 B = new Vector2(rect.xMin + rect.width * 0.2f, rect.yMin - rect.width * 0.2f);
		Vector2 C = new Vector2(rect.xMin + rect.width * 0.2f, rect.yMax + rect.width * 0.2f);
		
		//Check Inside
		if(alpha>0&&Sys.PointInTriangle(mousePos, A, B, C))
		{
			mouseInside=true;
		}
		
		if(mouseInside&&locked&&Input.GetMouseButton(0)&&clickable)
		{result=true;}
        
		return result;
		
	}
}
