/*
 * Drags this object with one finger. A finger whose down-ray hits this object's collider is
 * stored, and that finger's screen movement is applied to the transform every LateUpdate until the
 * same finger lifts.
 */
using UnityEngine;
using Lean;

public class SimpleDrag : MonoBehaviour
{
	/// <summary>
	/// -5 has every bit set except bit 2, so rays hit all layers but layer 2.
	/// </summary>
	public LayerMask LayerMask = -5;

	private LeanFinger draggingFinger;

	protected virtual void OnEnable()
	{
		LeanTouch.OnFingerDown += OnFingerDown;
		LeanTouch.OnFingerUp   += OnFingerUp;
	}

	protected virtual void OnDisable()
	{
		LeanTouch.OnFingerDown -= OnFingerDown;
		LeanTouch.OnFingerUp   -= OnFingerUp;
	}

	protected virtual void LateUpdate()
	{
		if (draggingFinger != null)
		{
			LeanTouch.MoveObject(transform, draggingFinger.DeltaScreenPosition);
		}
	}

	public void OnFingerDown(LeanFinger finger)
	{
		var ray       = finger.GetRay();
		var hit       = new RaycastHit();

		if (Physics.Raycast(ray, out hit, float.PositiveInfinity, LayerMask) && hit.collider.gameObject == gameObject)
		{
			draggingFinger = finger;
		}
	}

	public void OnFingerUp(LeanFinger finger)
	{
		if (finger == draggingFinger)
		{
			draggingFinger = null;
		}
	}
}
