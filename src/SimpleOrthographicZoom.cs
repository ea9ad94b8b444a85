/*
 * Pinch-zooms the main orthographic camera: its size is divided by the pinch scale, then clamped
 * to MinSize through MaxSize.
 */
using UnityEngine;
using Lean;

public class SimpleOrthographicZoom : MonoBehaviour
{
	public float MinSize = 10.0f;

	public float MaxSize = 60.0f;

	protected virtual void LateUpdate()
	{
		if (Camera.main != null && LeanTouch.PinchScale > 0.0f)
		{
			// Example: size 20 with a pinch scale of 2 becomes 10.
			Camera.main.orthographicSize /= LeanTouch.PinchScale;
			Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, MinSize, MaxSize);
		}
	}
}
