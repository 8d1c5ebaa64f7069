using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// On-screen keyboard for the player name. Show and Hide fade it in real time; Run draws it and
/// edits the text while it is visible, and must be called once per OnGUI pass.
/// </summary>
[Serializable]
public class Keyboard {
	public Texture texKeyNormal;
	public Texture texKeyActive;
	public GUIStyle style;
	public SpecialSymbols special;
	private float alpha;
	private bool visible;
	private bool shift;
	private bool enter;
	private string locked;
	
  public Keyboard () {}

	/// <summary>
	/// True when the enter key was released over it in the last Run.
	/// </summary>
	public bool Enter () {
		return enter;
	}

	public IEnumerator Hide (float time) {
		bool flag = false;
		float timer = Time.realtimeSinceStartup;
		float oldAlpha = alpha;
		while (!flag) {
			float val = (Time.realtimeSinceStartup - timer) / time;
			if (val >= 1f) {
				flag = true;
			}
			alpha = Mathf.Lerp(oldAlpha, 0f, val);
			yield return null;
		}
		// Stays visible until the fade has ended.
		visible = false;
	}

	/// <summary>
	/// Draws a key and tells whether it was pressed and released over it, like Button.
	/// </summary>
	private bool Key (Rect rect, string key, Texture symbol, Vector2 mousePos) {
		bool clicked = false;
		if (rect.Contains(mousePos)) {
			if (Input.GetMouseButtonDown(0)) {
				locked = key;
			}
			if (Input.GetMouseButtonUp(0) && key == locked) {
				clicked = true;
			}
		}
		GUI.DrawTexture(rect, key == locked ? texKeyActive : texKeyNormal);
		if (symbol != null) {
			GUI.DrawTexture(rect, symbol);
		} else {
			GUI.Label(rect, key, style);
		}
		return clicked;
	}

	/// <summary>
	/// Returns the text as the keys pressed this pass edit it; unchanged while not visible.
	/// </summary>
	public string Run (string text) {
		enter = false;
		if (!visible) {
			return text;
		}
		Color defaultGuiColor = GUI.color;
		Vector2 mousePos = Input.mousePosition;
		mousePos.y = Screen.height - mousePos.y;
		mousePos = GUIUtility.ScreenToGUIPoint(mousePos);
		
		// Keys of 100 by 64 on a grid of 110 by 70, scaled like Menu's layout, in the lower half of
		// the screen under the name panel.
		float _h = Screen.width / 1280f;
		float _x = Screen.height / 2f;
		float left = Screen.width / 2f - 545f * _h;
		style.fontSize = (int)(32f * _h);
		style.alignment = TextAnchor.MiddleCenter;
		style.normal.textColor = new Color(1f, 1f, 1f, alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		
		string[] rows = new string[] {"1234567890", "qwertyuiop", "asdfghjkl", "zxcvbnm"};
		for (int i = 0; i < rows.Length; i++) {
			// The third row starts half a key further right, the fourth after the shift key.
			float rowLeft = left + (i == 2 ? 55f * _h : 0f) + (i == 3 ? 220f * _h : 0f);
			for (int j = 0; j < rows[i].Length; j++) {
				string key = rows[i][j].ToString();
				if (shift) {
					key = key.ToUpper();
				}
				if (Key(new Rect(rowLeft + j * 110f * _h, _x + 10f * _h + i * 70f * _h, 100f * _h, 64f * _h), key, null, mousePos)) {
					text += key;
				}
			}
		}
		float bottom = _x + 290f * _h;
		if (Key(new Rect(left, _x + 220f * _h, 210f * _h, 64f * _h), "shift", special.shift, mousePos)) {
			shift = !shift;
		}
		if (Key(new Rect(left + 990f * _h, _x + 220f * _h, 100f * _h, 64f * _h), "backspace", special.backspace, mousePos) && text.Length > 0) {
			text = text.Substring(0, text.Length - 1);
		}
		if (Key(new Rect(left + 220f * _h, bottom, 540f * _h, 64f * _h), "space", special.space, mousePos)) {
			text += " ";
		}
		if (Key(new Rect(left + 770f * _h, bottom, 320f * _h, 64f * _h), "enter", special.enter, mousePos)) {
			enter = true;
		}
		if (Input.GetMouseButtonUp(0)) {
			locked = null;
		}
		GUI.color = defaultGuiColor;
		return text;
	}

	public IEnumerator Show (float time) {
		bool flag = false;
		float timer = Time.realtimeSinceStartup;
		float oldAlpha = alpha;
		visible = true;
		while (!flag) {
			float val = (Time.realtimeSinceStartup - timer) / time;
			if (val >= 1f) {
				flag = true;
			}
			alpha = Mathf.Lerp(oldAlpha, 1f, val);
			yield return null;
		}
	}

	public bool Visible () {
		return visible;
	}
}
