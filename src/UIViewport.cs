using UnityEngine;

/// <summary>
/// Attaching this script to a camera allows you to specify a specific viewport rectangle for it to render within.
/// Viewport Camera works best when the camera has an orthographic projection.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rects are normalized to 0..1, and screen y grows upward, so the
			// bottom-right marker gives the bottom edge. Example: tl (100,500) and br (400,200) on
			// an 800x600 screen give x 0.125, y 0.333, width 0.375, height 0.5.
			Rect rect = new Rect(
				tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			// Orthographic size scales with the rect height, so content keeps its on-screen scale.
			// For example, fullSize 1 with height 0.5 gives 0.5.
			float screenSize = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != screenSize) mCam.orthographicSize = screenSize;
		}
	}
}
