/*
 * Pinch-zooms the main perspective camera: its field of view is divided by the pinch scale, then
 * clamped to MinFov through MaxFov.
 */
using UnityEngine;
using Lean;

public class SimpleZoom : MonoBehaviour
{
	public float MinFov = 10.0f;

	public float MaxFov = 60.0f;

	protected virtual void LateUpdate()
	{
		if (Camera.main != null && LeanTouch.PinchScale > 0.0f)
		{
			// Example: 60 with a pinch scale of 1.5 gives 40.
			Camera.main.fieldOfView /= LeanTouch.PinchScale;
			Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView, MinFov, MaxFov);
		}
	}
}
