/*
 * Each frame, twists and scales the object by the current finger gesture.
 */
using UnityEngine;
using Lean;

public class SimpleRotateScale : MonoBehaviour
{
	protected virtual void LateUpdate()
	{
		LeanTouch.RotateObject(transform, LeanTouch.TwistDegrees);
		LeanTouch.ScaleObject(transform, LeanTouch.PinchScale);
	}
}
