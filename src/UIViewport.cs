using UnityEngine;

/// <summary>
/// Script that can be used to create a viewport rectangle that will stick to the target, resizing the camera in the process.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera whose rectangle should be used to set the the camera's own rectangle.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Upper-left corner of the viewport -- usually a clipping panel.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Lower-right corner of the viewport -- usually a clipping panel.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Full size of the camera before it gets resized. Cached for speed.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;
		// Falls back to the main camera when no source camera is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Screen points have a bottom-left origin, so br.y is the lower edge and the rect
			// stays in 0..1 viewport units.
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			Rect rect = new Rect(tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			// Height 800, tl.y 600, br.y 200 gives rect height 0.5 and size fullSize * 0.5,
			// keeping the world scale of full screen.
			float size = fullSize * rect.height;
			// Writes only on change.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
