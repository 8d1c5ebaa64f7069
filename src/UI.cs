/*
 * Static immediate-mode button helpers for Unity's GUI: each GUI-drawing helper reads the mouse,
 * eases offsets on the passed ButtonContent with Lerp, draws a tinted texture and returns true
 * when the left button is released over it. Input is only handled while Globals.gameState is
 * State.menu; otherwise the stored offsets are just drawn. Because the easing advances once per
 * call, the helpers must run every GUI pass to animate. Button2DHit works from a raycast hit
 * instead and sets a numeric state on a Button2D.
 */
using UnityEngine;
using System;

[Serializable]
public class UI : MonoBehaviour {

	[NonSerialized]
	public static string currentBtnName;

	// Use this for initialization
	public void Start () {
	
	}

	// Update is called once per frame
	public void Update () {
	
	}
	
	public void Main()
	{
	
	}

	public static bool Button1(Rect rect, ButtonContent content) {
		bool pressed = false; // becomes true if this button is activated.
		Texture tex = content.texNormal;
		
		Color currentTint = GUI.color;
		
		Vector2 mousePos = Input.mousePosition;
		// Input.mousePosition has its origin at bottom-left and GUI at top-left, so y is flipped.
		mousePos.y = Screen.height - mousePos.y;
		mousePos = GUIUtility.ScreenToGUIPoint(mousePos);

		// An empty style makes the RepeatButton invisible; it only detects the press, and the
		// texture is drawn separately below.
		GUIStyle buttonstyle = new GUIStyle();
		float alpha = currentTint.a;
		if (Globals.gameState == State.menu) {
					if (rect.Contains(mousePos)) {
							alpha = 1f;
							// RepeatButton returns true on every frame it is held, so the scale
							// keeps easing toward 1.3, e.g. 1 to 1.12 on the first frame.
							if (GUI.RepeatButton (rect, string.Empty, buttonstyle)) {
									tex = content.texActive;
									content.scaleOffset = Mathf.Lerp (content.scaleOffset, 1.3f, 0.4f);
									if (Input.GetMouseButtonUp (0)) {
											content.scaleOffset = 1f;
											pressed = true;
									}
							}
					} else {
							content.scaleOffset = Mathf.Lerp (content.scaleOffset, 1f, 0.4f);	
					}
		}

		// Scales around the rect's centre, then adds posOffset: width 100 at scale 1.2 becomes
		// 120, with x moved 10 left.
		rect = new Rect (rect.x - (rect.width * content.scaleOffset - rect.width) / 2f + content.posOffset.x, rect.y - (rect.height * content.scaleOffset - rect.height) / 2f + content.posOffset.y, rect.width * content.scaleOffset, rect.height * content.scaleOffset);
		float alphaScale = alpha * content.alphaScale;
		Color tint = GUI.color;
		tint.a = alphaScale;
		GUI.color = tint;

		GUI.DrawTexture(rect, tex);
		// Restores the caller's tint so later GUI drawing is unaffected.
		GUI.color = currentTint;
		return pressed;
	}

	public static bool Button2DHit(Button2D btn, RaycastHit hit) {
				bool pressed = false;
				btn.SetState (0);

				// The Button2D is looked up on the collider's grandparent, so the collider must
				// sit two levels below it.
				Button2D foundBtn = ((Button2D)hit.collider.transform.parent.parent.GetComponent (typeof(Button2D)));
				if (foundBtn!=null && foundBtn.Equals (btn)) {
						btn.SetState (1);
						// State 1 means hovered and 2 held; release drops it back to 0.
						if(Input.GetMouseButton (0)) { btn.SetState(2); }
						if (Input.GetMouseButtonUp (0)) {
								btn.SetState (0);
								pressed = true;
						}

				}

				return pressed;
	}

	public static bool ButtonPlay(Rect rect, ButtonContent content, ButtonContent settC, ButtonContent exitC, ButtonContent scorC) {

				bool pressed = false; // becomes true if this button is activated.
				Texture tex = content.texNormal;

				Color currentTint = GUI.color;

				Vector2 mousePos = Input.mousePosition;
				mousePos.y = Screen.height - mousePos.y;
				mousePos = GUIUtility.ScreenToGUIPoint(mousePos);

				// Play-arrow hit triangle; for rect (0,0,100,100) the points are (100,50),
				// (20,-20) and (20,120).
				Vector2 pA = new Vector2 (rect.xMin + rect.width * 1f, rect.yMax - rect.height/2);
				Vector2 pB = new Vector2 (rect.xMin + rect.width * 0.2f, rect.yMin - rect.width*0.2f);
				Vector2 pC = new Vector2 (rect.xMin + rect.width * 0.2f, rect.yMax + rect.width*0.2f);
				// l swings between 0 and 1, so alpha pulses between 0.6 and 1.
				float l = (Mathf.Sin (Time.time * 4f) + 1f) / 2f;
				float alpha = Mathf.Lerp (0.6f, 1.0f, l);

				if (Globals.gameState == State.menu) {
						if (Sys.PointInTriangle (mousePos, pA, pB, pC)) {
								GUIStyle buttonstyle = new GUIStyle ();
								alpha = 1f;
								// The click area is twice the rect's size and centred on it.
								if (GUI.RepeatButton (new Rect (rect.x - rect.width / 2, rect.y - rect.height / 2, rect.width * 2, rect.height*2), string.Empty, buttonstyle)) {
										tex = content.texActive;
										// Here scaleOffset is a pixel growth, not a multiplier;
										// settings and exit slide right and score slides left.
										content.scaleOffset = Mathf.Lerp (content.scaleOffset, 100f, 0.2f);
										settC.posOffset.x = Mathf.Lerp (settC.posOffset.x, 100f, 0.1f);
										exitC.posOffset.x = Mathf.Lerp (exitC.posOffset.x, 100f, 0.1f);
										scorC.posOffset.x = Mathf.Lerp (scorC.posOffset.x, -100f, 0.1f);
										
										if (Input.GetMouseButtonUp (0)) {
												content.scaleOffset = 0;
												exitC.posOffset.x = 0;
												settC.posOffset.x = 0;
												scorC.posOffset.x = 0;
												pressed = true;
										}
								}
						} else {
								content.scaleOffset = Mathf.Lerp (content.scaleOffset, 0f, 0.2f);
								settC.posOffset.x = Mathf.Lerp (settC.posOffset.x, 0f, 0.16f);
								exitC.posOffset.x = Mathf.Lerp (exitC.posOffset.x, 0f, 0.16f);
								scorC.posOffset.x = Mathf.Lerp (scorC.posOffset.x, 0f, 0.16f);
						}
				}
					
				// Grows by scaleOffset pixels, centred: 20 makes it 20 wider and moves x 10 left.
				rect = new Rect (rect.x - content.scaleOffset / 2f, rect.y - content.scaleOffset / 2f, rect.width + content.scaleOffset,  rect.height + content.scaleOffset);
				float alphaScale = alpha * content.alphaScale;
				Color tint = GUI.color;
				tint.a = alphaScale;
				GUI.color = tint;
				
				GUI.DrawTexture (rect, tex);
				GUI.color = currentTint;
				return pressed;
	}
}
