/*
 * Draws each finger's recorded path. Line renderer i is matched to the finger whose Index is i and
 * gets one point per snapshot, placed 1 unit from the camera. Renderers with no matching finger
 * are emptied.
 */
using UnityEngine;
using Lean;

public class SimpleSnapshots : MonoBehaviour
{
	public LineRenderer[] LineRenderers;

	protected virtual void LateUpdate()
	{
		if (LineRenderers != null)
		{
			for (var i = 0; i < LineRenderers.Length; i++)
			{
				var lineRenderer = LineRenderers[i];

				if (lineRenderer != null)
				{
					var finger = LeanTouch.Fingers.Find(f => f.Index == i);

					if (finger != null)
					{
						lineRenderer.SetVertexCount(finger.Snapshots.Count);

						for (var j = 0; j < finger.Snapshots.Count; j++)
						{
							var snapshot = finger.Snapshots[j];

							// For a null snapshot, no position is set on that vertex.
							if (snapshot != null)
							{
								lineRenderer.SetPosition(j, snapshot.GetWorldPosition(1.0f));
							}
						}
					}
					else
					{
						lineRenderer.SetVertexCount(0);
					}
				}
			}
		}
	}
}
