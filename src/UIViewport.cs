/*
 * Each LateUpdate turns two world-space corner markers into screen points through the source
 * camera. It then sets this camera's normalized viewport to the rectangle they span and its
 * orthographic size in proportion to that rectangle's height, so the camera draws only inside the
 * marked area.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu ("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;

	private Camera mCam;

	public float fullSize = 1f;

	private void Start ()
	{
		mCam = camera;

		// Falls back to the main camera when no source camera is assigned.
		if (sourceCamera == null) {
			sourceCamera = Camera.main;
		}
	}

	private void LateUpdate ()
	{
		if (topLeft == null || bottomRight == null) {
			return;
		}

		Vector3 topLeftScreen = sourceCamera.WorldToScreenPoint (topLeft.position);
		Vector3 bottomRightScreen = sourceCamera.WorldToScreenPoint (bottomRight.position);

		// Viewport origin is bottom-left, so x comes from topLeft and y from bottomRight. On an
		// 800 px high screen with corners at 400 and 100, the height is 300 / 800 = 0.375.
		Rect viewRect = new Rect (topLeftScreen.x / Screen.width,
		                          bottomRightScreen.y / Screen.height,
		                          (bottomRightScreen.x - topLeftScreen.x) / Screen.width,
		                          (topLeftScreen.y - bottomRightScreen.y) / Screen.height);

		float size = fullSize * viewRect.height;

		// Writes happen only when the values differ, which avoids reassigning them every frame.
		if (viewRect != mCam.rect) {
			mCam.rect = viewRect;
		}

		if (mCam.orthographicSize != size) {
			mCam.orthographicSize = size;
		}
	}
}
