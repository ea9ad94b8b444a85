/*
 * Twists and scales the object about the fingers' center point rather than its own origin, so it
 * pivots under the fingers.
 */
using UnityEngine;
using Lean;

public class SimpleRotateScaleRelative : MonoBehaviour
{
	protected virtual void LateUpdate()
	{
		var center = LeanTouch.GetCenterOfFingers();

		LeanTouch.RotateObjectRelative(transform, LeanTouch.TwistDegrees, center);
		LeanTouch.ScaleObjectRelative(transform, LeanTouch.PinchScale, center);
	}
}
