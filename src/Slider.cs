/*
 * Draws a horizontal GUI slider and returns its value. Call Update on every GUI pass with the
 * current value and a (min, max) range, and keep what it returns. A press inside rect grabs the
 * thumb until the button is released.
 */
using System;
using UnityEngine;

[Serializable]
public class Slider {
	public Texture texBackground;
	public Texture texThumbNormal;
	public Texture texThumbActive;
	public Rect rect;
	public float thumbSize;
	private bool locked;
	public float alpha = 1f;
	public bool clickable = true;
	
  public Slider () {}

	public float Update (float val, Vector2 range) {
		float baseVal = val;
    Color defaultGuiColor = GUI.color;
		Texture thumb = texThumbNormal;
		
		Vector2 mousePos = Input.mousePosition;
		// Input.mousePosition counts y up from the bottom of the screen, while GUI space counts y
		// down from the top.
		mousePos.y = Screen.height - mousePos.y;
		mousePos = GUIUtility.ScreenToGUIPoint(mousePos);
		
		Rect thumbRect = new Rect();
		thumbRect.x = Mathf.Lerp(rect.x - thumbSize / 2f, rect.x + rect.width - thumbSize / 2f, (val - range.x) / (range.y - range.x));
		thumbRect.y = rect.y + rect.height / 2f - thumbSize / 2f;
		thumbRect.width = thumbSize;
		thumbRect.height = thumbSize;
		
		if (alpha > 0f) {
			if (rect.Contains(mousePos) && Input.GetMouseButtonDown(0) && clickable) {
				locked = true;
			}
			if (Input.GetMouseButtonUp(0)) {
				locked = false;
			}
			if (locked) {
				thumb = texThumbActive;
				// Lerp clamps, so the value stays in range. With rect.x 100, width 200, range (0,
				// 10) and mouse x 150, it gives 2.5.
				baseVal = Mathf.Lerp(range.x, range.y, ((mousePos.x - rect.x) / rect.width));
			}
		}
		if (texBackground != null && thumb != null) {
		  GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		  GUI.DrawTexture(rect, texBackground);
		  GUI.DrawTexture(thumbRect, thumb);
		  GUI.color = defaultGuiColor;
		}
		return baseVal;
	}
}
