/*
 * Stand-in for the Unity engine's transforms (not Unity itself): local and world position,
 * rotation and scale through the parent chain, the hierarchy, and RectTransform's size.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		/// <summary>With worldPositionStays the object keeps its place in the world, else its local values.</summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true) {
			var worldPosition = position;
			var worldRotation = rotation;
			var worldScale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove(this);
			else World.roots.Remove(gameObject);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			else World.roots.Add(gameObject);
			if (worldPositionStays) {
				position = worldPosition;
				rotation = worldRotation;
				var s = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(worldScale.x / s.x, worldScale.y / s.y, worldScale.z / s.z);
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 point) {
			var p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point) {
			var p = Quaternion.Inverse(localRotation) * ((parentTransform == null ? point : parentTransform.InverseTransformPoint(point)) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public Transform GetChild(int index) {
			// An index out of range throws ArgumentOutOfRangeException from the list, whereas
			// Unity throws UnityException.
			return children[index];
		}

		public Transform FindChild(string name) {
			return children.Find(c => c.name == name);
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}
}
