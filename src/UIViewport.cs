/*
 * After other updates each frame, fits this camera's viewport to the on-screen rectangle between
 * two world markers, as seen by a source camera that defaults to the main camera. It also scales
 * the orthographic size with that rectangle's height.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

	private void Start()
	{
		this.mCam = camera;
		if (this.sourceCamera == null)
		{
			this.sourceCamera = Camera.main;
		}
	}

	private void LateUpdate()
	{
		if (this.topLeft != null && this.bottomRight != null)
		{
			Vector3 topLeftOnScreen = this.sourceCamera.WorldToScreenPoint(this.topLeft.position);
			Vector3 bottomRightOnScreen = this.sourceCamera.WorldToScreenPoint(this.bottomRight.position);
			// Pixel positions become 0–1 viewport fractions. The rect starts at bottom-right's y
			// because screen y grows upward, which puts top-left above it.
			Rect rect = new Rect(topLeftOnScreen.x / Screen.width, bottomRightOnScreen.y / Screen.height, (bottomRightOnScreen.x - topLeftOnScreen.x) / Screen.width, (topLeftOnScreen.y - bottomRightOnScreen.y) / Screen.height);
			float orthographicSize = this.fullSize * rect.height;
			if (rect != this.mCam.rect)
			{
				this.mCam.rect = rect;
			}
			if (this.mCam.orthographicSize != orthographicSize)
			{
				this.mCam.orthographicSize = orthographicSize;
			}
		}
	}
}
