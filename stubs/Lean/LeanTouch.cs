/*
 * Stand-in for the Lean touch package (not the package itself), written from its callers in
 * src/Simple*.cs: each frame the LeanTouch component turns the mouse (finger 0) and the player's
 * touches into fingers, raises their events and works out the gestures of all fingers together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lean {

	public class LeanTouch : MonoBehaviour {
		/// <summary>A press no longer than this is a tap when it hardly moved, a swipe when it moved far.</summary>
		const float TapSeconds = 0.5f, TapPixels = 10, SwipePixels = 50;

		public static List<LeanFinger> Fingers = new List<LeanFinger>();
		public static Action<LeanFinger> OnFingerDown, OnFingerUp, OnFingerTap, OnFingerSwipe;

		/// <summary>Screen pixels scaled to a 200 dpi screen.</summary>
		internal static float ScalingFactor { get { return 200 / Screen.dpi; } }

		public static Vector2 DragDelta {
			get { return Center(f => f.DeltaScreenPosition); }
		}

		public static Vector2 GetCenterOfFingers() {
			return Center(f => f.ScreenPosition);
		}

		/// <summary>How much the fingers' mean distance from their centre grew since the last frame.</summary>
		public static float PinchScale {
			get {
				if (Fingers.Count < 2) return 1;
				Vector2 now = Center(f => f.ScreenPosition), last = Center(f => f.LastScreenPosition);
				float before = Fingers.Average(f => (f.LastScreenPosition - last).magnitude);
				return before > 0 ? Fingers.Average(f => (f.ScreenPosition - now).magnitude) / before : 1;
			}
		}

		/// <summary>The fingers' mean turn about their centre since the last frame, anticlockwise positive.</summary>
		public static float TwistDegrees {
			get {
				if (Fingers.Count < 2) return 0;
				Vector2 now = Center(f => f.ScreenPosition), last = Center(f => f.LastScreenPosition);
				return Fingers.Average(f => {
					Vector2 a = f.LastScreenPosition - last, b = f.ScreenPosition - now;
					return MathF.Atan2(a.x * b.y - a.y * b.x, a.x * b.x + a.y * b.y) * 180 / MathF.PI;
				});
			}
		}

		static Vector2 Center(Func<LeanFinger, Vector2> position) {
			return Fingers.Count == 0 ? Vector2.zero : Fingers.Aggregate(Vector2.zero, (sum, f) => sum + position(f)) / Fingers.Count;
		}

		public static void MoveObject(Transform transform, Vector2 deltaScreen) {
			var camera = Camera.main;
			if (camera == null || deltaScreen.magnitude == 0) return;
			var screen = camera.WorldToScreenPoint(transform.position);
			transform.position = camera.ScreenToWorldPoint(screen + (Vector3)deltaScreen);
		}

		public static void RotateObject(Transform transform, float deltaDegrees) {
			var camera = Camera.main;
			if (camera == null) return;
			transform.rotation = Quaternion.AngleAxis(deltaDegrees, camera.transform.rotation * Vector3.forward) * transform.rotation;
		}

		public static void ScaleObject(Transform transform, float scale) {
			transform.localScale = transform.localScale * scale;
		}

		public static void RotateObjectRelative(Transform transform, float deltaDegrees, Vector2 referencePoint) {
			var camera = Camera.main;
			if (camera == null) return;
			var pivot = Pivot(camera, transform, referencePoint);
			var turn = Quaternion.AngleAxis(deltaDegrees, camera.transform.rotation * Vector3.forward);
			transform.position = pivot + turn * (transform.position - pivot);
			transform.rotation = turn * transform.rotation;
		}

		public static void ScaleObjectRelative(Transform transform, float scale, Vector2 referencePoint) {
			var camera = Camera.main;
			if (camera == null) return;
			var pivot = Pivot(camera, transform, referencePoint);
			transform.position = pivot + (transform.position - pivot) * scale;
			transform.localScale = transform.localScale * scale;
		}

		/// <summary>The world point under the screen point, as deep as the object.</summary>
		static Vector3 Pivot(Camera camera, Transform transform, Vector2 screen) {
			return camera.ScreenToWorldPoint(new Vector3(screen.x, screen.y, camera.WorldToScreenPoint(transform.position).z));
		}

		void Update() {
			var seen = new SortedDictionary<int, Vector2>(Input.touches);
			if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)) seen[0] = Input.mousePosition;
			foreach (var pair in seen) {
				var finger = Fingers.Find(f => f.Index == pair.Key);
				bool down = finger == null;
				if (down) {
					finger = new LeanFinger { Index = pair.Key, StartScreenPosition = pair.Value, ScreenPosition = pair.Value };
					Fingers.Add(finger);
				} else {
					finger.Age += Time.deltaTime;
				}
				finger.LastScreenPosition = finger.ScreenPosition;
				finger.ScreenPosition = pair.Value;
				finger.Snapshots.Add(new LeanSnapshot { ScreenPosition = pair.Value });
				if (down && OnFingerDown != null) OnFingerDown(finger);
			}
			foreach (var finger in Fingers.ToList()) {
				if (Input.touches.ContainsKey(finger.Index) || (finger.Index == 0 && Input.GetMouseButton(0))) continue;
				Fingers.Remove(finger);
				if (OnFingerUp != null) OnFingerUp(finger);
				float moved = finger.ScaledSwipeDelta.magnitude;
				if (finger.Age <= TapSeconds && moved < TapPixels && OnFingerTap != null) OnFingerTap(finger);
				if (finger.Age <= TapSeconds && moved >= SwipePixels && OnFingerSwipe != null) OnFingerSwipe(finger);
			}
		}
	}

	public class LeanFinger {
		public int Index;
		public float Age;
		public Vector2 StartScreenPosition, LastScreenPosition, ScreenPosition;
		public List<LeanSnapshot> Snapshots = new List<LeanSnapshot>();
		/// <summary>
		/// A finger is never over the GUI in this stub, unlike Lean Touch, which tests the finger's
		/// screen position against the UI through the event system.
		/// </summary>
		public bool IsOverGui { get { return false; } }

		public Vector2 DeltaScreenPosition { get { return ScreenPosition - LastScreenPosition; } }
		public Vector2 ScaledSwipeDelta { get { return (ScreenPosition - StartScreenPosition) * LeanTouch.ScalingFactor; } }

		public Ray GetRay() {
			return Camera.main.ScreenPointToRay(ScreenPosition);
		}

		public Vector3 GetWorldPosition(float distance) {
			return Camera.main.ScreenToWorldPoint(new Vector3(ScreenPosition.x, ScreenPosition.y, distance));
		}
	}

	public class LeanSnapshot {
		public Vector2 ScreenPosition;

		public Vector3 GetWorldPosition(float distance) {
			return Camera.main.ScreenToWorldPoint(new Vector3(ScreenPosition.x, ScreenPosition.y, distance));
		}
	}
}
