/*
 * Moves the object each frame by the drag movement LeanTouch reports.
 */
using UnityEngine;
using Lean;

public class SimpleMove : MonoBehaviour
{
	protected virtual void LateUpdate()
	{
		LeanTouch.MoveObject(transform, LeanTouch.DragDelta);
	}
}
