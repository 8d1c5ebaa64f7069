/*
 * Switches a sprite between normal, hover and pressed looks by changing its sprite, scale and
 * sorting order. Start caches the renderer and starting scale that SetState uses, so SetState
 * needs Start to have run first.
 */
using UnityEngine;

[System.Serializable]
public class Button2D : MonoBehaviour 
{
	public Sprite normal;
	public Sprite hover;
	public Sprite pressed;

	SpriteRenderer sr;

	Vector3 startScale;

	public void Main () 
	{
	}

	/// <summary>
	/// 0 is normal at start scale, 1 is hover at 1.4x, 2 is pressed at 1.2x; other values change
	/// nothing.
	/// </summary>
	public void SetState (int state) {

		if (state == 0) {
			transform.localScale = startScale;
			sr.sprite = normal;
			sr.sortingOrder = 0;
		}

		if (state == 1) {
			transform.localScale = startScale * 1.4f;
			sr.sprite = hover;
			sr.sortingOrder = 1;
		}
			
		if (state == 2) {
			transform.localScale = startScale * 1.2f;
			sr.sprite = pressed;
			sr.sortingOrder = 1;
		}
	}
	
	// Use this for initialization
	public void Start () {
		sr = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));

		startScale = transform.localScale;
	}
	
	// Update is called once per frame
	public void Update () {
	}
}
