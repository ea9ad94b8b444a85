/*
 * Whenever LeanTouch reports a swipe, pushes this object's Rigidbody with the swipe's scaled delta
 * times ForceMultiplier. RequireComponent makes sure the Rigidbody exists.
 */
using UnityEngine;
using Lean;

[RequireComponent(typeof(Rigidbody))]
public class SimpleSwipe : MonoBehaviour
{
	public float ForceMultiplier = 1.0f;

	protected virtual void OnEnable()
	{
		LeanTouch.OnFingerSwipe += OnFingerSwipe;
	}

	protected virtual void OnDisable()
	{
		LeanTouch.OnFingerSwipe -= OnFingerSwipe;
	}

	public void OnFingerSwipe(LeanFinger finger)
	{
		var body = GetComponent<Rigidbody>();

		// Apply force
		body.AddForce(finger.ScaledSwipeDelta * ForceMultiplier);
	}
}
