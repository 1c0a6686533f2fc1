using UnityEngine;

/// <summary>
/// This script makes it possible for a camera to only render into a portion of the screen,
/// while still rendering the background. This has its advantages when used in cases such as
/// scroll views. Normally if you were to move the scroll view widget around, its contents
/// would remain visible. By parenting the panel to this script and then parenting this script
/// to the scroll view, it will give the desired affect.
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

	Camera mCam;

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

			// Screen points are in pixels with y growing upward, so the rect starts at the
			// bottom-right's y. With an 800x600 screen, tl (100,500) and br (300,200) give x
			// 0.125, y 0.333, width 0.25, height 0.5.
			Rect r = new Rect( tl.x / Screen.width,  br.y / Screen.height,
			                   (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// Shrinking the orthographic size with the rect height keeps content at the same
			// scale: a height of 0.5 with fullSize 1 gives 0.5.
			float scale = fullSize * r.height;

			// Assign only on change, since this runs every frame, also in the editor.
			if (r != mCam.rect) mCam.rect = r;
			if (mCam.orthographicSize != scale) mCam.orthographicSize = scale;
		}
	}
}
