// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine assembly). Nothing is drawn: each
// call records what it would draw, in screen pixels after groups, for the example to print.
using System;
using System.Collections.Generic;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static Vector2 offset;
		static Stack<Vector2> groups = new Stack<Vector2>();

		static void Record (string what, Rect r, float alpha)
		{
			if (alpha <= 0f) return;
			float angle = (float)(Math.Atan2(matrix.m.M12, matrix.m.M11) * 180.0 / Math.PI);
			Host.draws.Add(what + " at " + new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height) + " alpha " + alpha.ToString("0.00", CultureInfo.InvariantCulture) + (Math.Abs(angle) > 0.01f ? " turned " + angle.ToString("0", CultureInfo.InvariantCulture) : ""));
		}

		public static void DrawTexture (Rect position, Texture image) { if (image) Record(image.name, position, color.a); }
		public static void Label (Rect position, string text, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(text)) Record("label \"" + text + "\"", position, color.a * style.normal.textColor.a);
		}
		/// <summary>
		/// Unlike Unity's TextField, which edits the text from keyboard input, this stub only
		/// records the field and returns the text unchanged.
		/// </summary>
		public static string TextField (Rect position, string text, GUIStyle style)
		{
			Record("text field \"" + text + "\"", position, color.a * style.normal.textColor.a);
			return text;
		}
		/// <summary>True while button 0 is held inside the rect.</summary>
		public static bool RepeatButton (Rect position, string text, GUIStyle style)
		{
			// Unlike Unity, which draws the button, this stub draws and records nothing; it only
			// tests whether button 0 is held inside the rect.
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetMouseButton(0) && position.Contains(GUIUtility.ScreenToGUIPoint(mouse));
		}
		public static void BeginGroup (Rect position) { groups.Push(offset); offset += new Vector2(position.x, position.y); }
		public static void EndGroup () { offset = groups.Pop(); }
		internal static Vector2 groupOffset { get { return offset; } }
	}

	public static class GUIUtility
	{
		public static Vector2 ScreenToGUIPoint (Vector2 p)
		{
			N.Matrix4x4 inverse;
			N.Matrix4x4.Invert(GUI.matrix.m, out inverse);
			N.Vector2 g = N.Vector2.Transform(new N.Vector2(p.x, p.y), inverse);
			return new Vector2(g.X, g.Y) - GUI.groupOffset;
		}
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
			N.Matrix4x4 m = N.Matrix4x4.CreateRotationZ((float)(angle * Math.PI / 180.0), new N.Vector3(pivotPoint.x, pivotPoint.y, 0));
			GUI.matrix = new Matrix4x4 { m = m * GUI.matrix.m };
		}
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public Font font;

		/// <summary>An estimate: half the font size a character, 1.2 font sizes high.</summary>
		public Vector2 CalcSize (GUIContent content)
		{
			float size = fontSize > 0 ? fontSize : 13;
			return new Vector2(content.text.Length * size * 0.5f + padding.left + padding.right, size * 1.2f);
		}
	}

	[Serializable]
	public class GUIStyleState { public Color textColor = Color.black; }

	[Serializable]
	public class RectOffset { public int left, right, top, bottom; }

	public class GUIContent
	{
		public string text;
		public GUIContent (string text) { this.text = text ?? ""; }
	}

	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public enum EventType { MouseDown, MouseUp, Repaint }
	public enum TextAnchor { UpperLeft, MiddleCenter, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold }
}
