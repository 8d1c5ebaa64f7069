/*
 * Draws a GUI button that grows and turns opaque once pressed. Clicked draws it on each GUI pass
 * and returns true only on the frame the mouse goes down over it while clickable.
 */
using System;
using UnityEngine;

[Serializable]
public class Switcher {
	public Texture texNormal;
	public Texture texActive;
	public Rect rect;
	public bool isPressed;
	private bool locked;
	public float alpha = 1f;
	public bool clickable = true;
	private float animScale = 1.2f;
	
  public Switcher () {}

	public bool Clicked () {
    bool clicked = false;
    Color defaultGuiColor = GUI.color;
    Texture switcher = texNormal;
    bool mouseOn = false;
    float newAlpha = alpha;
// Converting mouse pos to GUI Space
    Vector2 mousePos = Input.mousePosition;
    mousePos.y = Screen.height - mousePos.y;
    mousePos = GUIUtility.ScreenToGUIPoint(mousePos);
  		if (alpha > 0) {
        if (rect.Contains(mousePos)) {
          mouseOn = true;
          if (Input.GetMouseButtonDown(0) && clickable) {
            isPressed = true;
            clicked = true;
          }
        }
        // Nothing here sets isPressed back to false, so the pressed look lasts until other code
        // clears it.
        if (isPressed) { //State pressed
          switcher = texActive;
          // Each call closes 10% of the gap: 1.0 becomes 1.02, then 1.038, moving toward 1.2.
          animScale = Mathf.Lerp(animScale, 1.2f, 0.1f);
          newAlpha = 1f;
        } else {
          animScale = Mathf.Lerp(animScale, 1f, 0.1f);
        }
        // Grows a copy of rect around its centre; the stored rect stays as set.
        Rect scaledRect = rect;
        // With width 100 and scale 1.2, the copy is 120 wide and x moves left by 10, which keeps
        // the centre in place.
        scaledRect.x -= (rect.width * animScale - rect.width) / 2f;
        scaledRect.y -= (rect.height * animScale - rect.height) / 2f;
        scaledRect.width *= animScale;
        scaledRect.height *= animScale;
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, newAlpha);
        if (switcher != null) {
          GUI.DrawTexture(scaledRect, switcher);
        }
        GUI.color = defaultGuiColor;
  	}
    return clicked;
	}
}
