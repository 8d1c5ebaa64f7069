using UnityEngine;

//The field is used when player create a name
[System.Serializable]
public class PlayerNameField
{
	public Vector2 position; //Position
	public string text; //String
	public GUIStyle style; //Font style
	private bool locked; //Just for click code		
	public float alpha = 1.0f; //Field alpha			
	public float fontSize = 1.0f; //Size of font
	public bool clickable = true; //True - if the field is clickable		
	
	//Check the field: returns true if the player has entered it
	public bool Clicked()
	{
		//Clicked state
		bool clicked = false;
		
		Vector2 mouse = Input.mousePosition;
		// Input has a bottom-left origin and GUI has a top-left origin, so y is flipped.
		mouse.y = Screen.height - mouse.y;
		mouse = GUIUtility.ScreenToGUIPoint(mouse);
		
		//Does the player touch the field
		bool hover = false;
		Rect textRect = new Rect(position.x, position.y, 1, 1);
		// The hit area reaches 0.6 font sizes left, 1.5 font sizes above the position, and across
		// to the screen's right edge. It reads style.fontSize before it is set below, so a new
		// size takes effect on the next call.
		Rect hitRect = new Rect(position.x - (style.fontSize * 0.6f), position.y - (style.fontSize * 1.5f), Screen.width - position.x, style.fontSize * 1.5f);
		if (alpha > 0)
		{
			//Choose width and height
			style.normal.textColor = new Color(style.normal.textColor.r, style.normal.textColor.g, style.normal.textColor.b, alpha);
			style.fontSize = (int)fontSize;
			//Check the mouse position
			if (hitRect.Contains(mouse))
			{
				hover = true;
				// Press inside locks the field. A click counts only if the release also lands
				// inside while locked.
				if (Input.GetMouseButtonDown(0) && clickable)
				{locked = true;}
				if (locked)
				{
					style.normal.textColor = new Color(style.normal.textColor.r, style.normal.textColor.g, style.normal.textColor.b, 1.0f);
				}
			}
			
			//If the player clicked the text field
			if (Input.GetMouseButtonUp(0))
			{
				//Clicked
				if(hover && locked)
				{clicked = true;}
			
				//Unlock
				locked = false;
			}
			
			// Курсор ввода текста без использования компонентов GUI
			string shownText = text;
			if(Mathf.Sin(Time.time * 5) < 0)
			{
				// A blinking caret is drawn after the text while the sine is negative, which is about
				// half of each 1.26 s cycle.
				shownText += "|";
			}
			GUI.TextField(textRect, shownText, style);
		}
		return clicked;
	}
}
