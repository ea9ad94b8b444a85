/*
 * Stand-in for the Unity engine's cameras and physics (not Unity itself): a fixed screen seen
 * through orthographic or perspective cameras, raycasts against box colliders, and bodies that
 * move by their velocity.
 */
using System;

namespace UnityEngine {

	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5, fieldOfView = 60, nearClipPlane = 0.3f;

		public static Camera main {
			get {
				foreach (var g in World.All()) {
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.camera != null) return g.camera;
				}
				return null;
			}
		}

		/// <summary>Half the view's height at the given depth.</summary>
		float HalfHeight(float depth) {
			return orthographic ? orthographicSize : MathF.Tan(fieldOfView * MathF.PI / 360) * depth;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float h = HalfHeight(position.z), aspect = (float)Screen.width / Screen.height;
			var local = new Vector3((position.x / Screen.width * 2 - 1) * h * aspect, (position.y / Screen.height * 2 - 1) * h, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(local.z), aspect = (float)Screen.width / Screen.height;
			return new Vector3((local.x / h / aspect + 1) / 2 * Screen.width, (local.y / h + 1) / 2 * Screen.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			var near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.rotation * Vector3.forward : near - transform.position);
		}
	}

	public class Collider : Behaviour {
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>Where the ray enters the box, or null; a ray from inside the box misses it.</summary>
		internal float? Enter(Vector3 origin, Vector3 direction) {
			var o = transform.InverseTransformPoint(origin) - center;
			var d = transform.InverseTransformPoint(origin + direction) - center - o;
			float enter = 0, leave = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++) {
				float from = axis == 0 ? o.x : axis == 1 ? o.y : o.z;
				float step = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
				float half = (axis == 0 ? size.x : axis == 1 ? size.y : size.z) / 2;
				if (step == 0) {
					if (Math.Abs(from) > half) return null;
					continue;
				}
				float t1 = (-half - from) / step, t2 = (half - from) / step;
				enter = Math.Max(enter, Math.Min(t1, t2));
				leave = Math.Min(leave, Math.Max(t1, t2));
			}
			if (enter > leave || enter <= 0) return null;
			return enter;
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		/// <summary>The nearest enabled box collider of an active object on the mask's layers.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = -5) {
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			foreach (var g in World.All()) {
				var box = g.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !g.activeInHierarchy || (layerMask & 1 << g.layer) == 0) continue;
				var t = box.Enter(origin, direction);
				if (t.HasValue && t.Value <= maxDistance && t.Value < hitInfo.distance) {
					hitInfo = new RaycastHit { collider = box, distance = t.Value };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		/// <summary>A force acts for one physics step of 0.02 s on a body of mass 1.</summary>
		public void AddForce(Vector3 force) {
			velocity += force * 0.02f;
		}
	}
}
