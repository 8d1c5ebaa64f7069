/*
 * Draws one GUI text label. Draw writes alpha and font size into style itself, so the changes stay
 * on that GUIStyle after the call, and it skips drawing at zero alpha.
 */
using System;
using UnityEngine;

[Serializable]
public class TextLable {
	public Vector2 position;
	public string text;
	public GUIStyle style;
	public float alpha = 1f;
	public float fontSize = 1f;
	
  public TextLable () {}

	public void Draw () {
    Color defaultTextColor = style.normal.textColor;
    defaultTextColor.a = alpha;
    style.normal.textColor = defaultTextColor;
    style.fontSize = (int)fontSize;
    Rect textRect = new Rect(position.x, position.y, 1f, 1f);
    if (alpha > 0f) {
      GUI.Label(textRect, text, style);
    }
	}
}
