/*
 * For each tap not over the GUI, spawns Prefab at the tapped point 50 units from the camera, then
 * destroys that copy after two seconds.
 */
using UnityEngine;
using Lean;

public class SimpleTap : MonoBehaviour
{
	public GameObject Prefab;

	protected virtual void OnEnable()
	{
		LeanTouch.OnFingerTap += OnFingerTap;
	}

	protected virtual void OnDisable()
	{
		LeanTouch.OnFingerTap -= OnFingerTap;
	}

	public void OnFingerTap(LeanFinger finger)
	{
		if (Prefab != null && finger.IsOverGui == false)
		{
			var position = finger.GetWorldPosition(50.0f);
			var rotation = Quaternion.identity;

			// This local hides the inherited gameObject, so the Destroy below removes only the
			// spawned copy.
			var gameObject = (GameObject)Instantiate(Prefab, position, rotation);

			Destroy(gameObject, 2.0f);
		}
	}
}
