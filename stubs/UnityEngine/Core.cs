/*
 * Stand-in for the Unity engine (not Unity itself): objects, components and the messages that
 * scripts receive. Only the members that the game's scripts, the other stand-ins and the player use.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Only a GameObject can be copied here: passing a component throws InvalidCastException,
		/// whereas Unity clones the component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) {
			return World.Clone((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return World.Clone((GameObject)original, position, rotation);
		}

		/// <summary>
		/// Only a GameObject can be destroyed here: passing a component throws
		/// InvalidCastException, whereas Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) {
			World.Destroy((GameObject)obj, t);
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, asset, destroyed;
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }

		/// <summary>
		/// As in Unity, a new object stands at the root of the scene; with RectTransform among the
		/// types its transform is a RectTransform.
		/// </summary>
		public GameObject(string name, params Type[] types) {
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			World.roots.Add(this);
			foreach (var type in types) {
				if (type != typeof(RectTransform)) AddComponent(type);
			}
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (activeInHierarchy != was) World.Activate(this, !was);
		}

		public T GetComponent<T>() {
			return (T)(object)components.Find(c => c is T);
		}

		public Component GetComponent(Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(need.type) == null) AddComponent(need.type);
			}
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (!World.building && activeInHierarchy) World.Wake(component);
			return component;
		}

		public static GameObject Find(string name) {
			foreach (var g in World.All()) {
				if (g.name == name && g.activeInHierarchy) return g;
			}
			return null;
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) World.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Returns nothing, whereas Unity's StartCoroutine returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			World.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time) {
			World.invokes.Add(new World.Timer { owner = this, method = methodName, at = World.now + time });
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute {
		/// <summary>
		/// Ignores both bounds, unlike Unity's RangeAttribute, which keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) {
		}
	}

	public static class Debug {
		public static void Log(object message) {
			World.Print("log " + message);
		}
	}
}
