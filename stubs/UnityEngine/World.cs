/*
 * Stand-in for the Unity engine's player loop (not Unity itself): the scene's objects, frames,
 * messages, coroutines, Invoke, Instantiate, Destroy and scene loading, and the engine's static
 * services (Time, Input, Application, PlayerPrefs, Resources, Screen).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	internal static class World {
		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public GameObject target;
			public double at;
			public int frame;
		}

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Timer> invokes = new List<Timer>(), routines = new List<Timer>(), doomed = new List<Timer>();
		internal static bool building, quit;
		internal static double now, levelStart;
		internal static int frame;
		internal static string data, sceneName, nextScene;
		internal static string[] scenes;
		internal static Action<string> build;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Print(string line) {
			Console.WriteLine(line);
		}

		internal static IEnumerable<GameObject> All() {
			foreach (var root in roots.ToArray()) {
				foreach (var g in Tree(root)) yield return g;
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject g) {
			yield return g;
			foreach (Transform child in g.transform) {
				foreach (var c in Tree(child.gameObject)) yield return c;
			}
		}

		internal static void Send(Component c, string message) {
			var type = c.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, message), out m)) {
				for (var t = type; m == null && t != null; t = t.BaseType) {
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[(type, message)] = m;
			}
			if (m != null) Guard(() => m.Invoke(c, null));
		}

		internal static void Guard(Action action) {
			try {
				action();
			} catch (Exception e) {
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Print("exception " + e.GetType().Name + ": " + e.Message);
			}
		}

		/// <summary>Awake on first activation, then OnEnable for an enabled behaviour.</summary>
		internal static void Wake(Component c) {
			if (!c.awoken) {
				c.awoken = true;
				Send(c, "Awake");
			}
			if (!(c is Behaviour b) || b.enabled) Send(c, "OnEnable");
		}

		internal static void Activate(GameObject g, bool on) {
			foreach (var c in g.components.ToArray()) {
				if (on) Wake(c);
				else if (c.awoken && (!(c is Behaviour b) || b.enabled)) Send(c, "OnDisable");
			}
			foreach (Transform child in g.transform) {
				if (child.gameObject.active) Activate(child.gameObject, on);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			var timer = new Timer { owner = owner, routine = routine };
			if (Step(timer)) routines.Add(timer);
		}

		static bool Step(Timer timer) {
			bool more = false;
			Guard(() => more = timer.routine.MoveNext());
			if (!more) return false;
			// Only WaitForSeconds delays a coroutine; any other yielded value, including an
			// IEnumerator, resumes it on the next frame, whereas Unity runs a yielded IEnumerator
			// to its end first.
			var wait = timer.routine.Current as WaitForSeconds;
			timer.at = now + (wait == null ? 0 : wait.seconds);
			timer.frame = frame;
			return true;
		}

		static bool Alive(Component c) {
			return !c.gameObject.destroyed && c.gameObject.activeInHierarchy;
		}

		internal static GameObject Clone(GameObject original, Vector3? position = null, Quaternion? rotation = null) {
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (var pair in map) {
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
			}
			if (copy.activeInHierarchy) Activate(copy, true);
			return copy;
		}

		static GameObject CloneTree(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			bool was = building;
			building = true;
			var copy = new GameObject(g.name, g.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.tag = g.tag;
			copy.layer = g.layer;
			copy.active = g.active;
			if (parent != null) copy.transform.SetParent(parent, false);
			var t = copy.transform;
			t.localPosition = g.transform.localPosition;
			t.localRotation = g.transform.localRotation;
			t.localScale = g.transform.localScale;
			if (t is RectTransform r) r.sizeDelta = ((RectTransform)g.transform).sizeDelta;
			map[g] = copy;
			map[g.transform] = t;
			foreach (var c in g.components) {
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			}
			foreach (Transform child in g.transform) CloneTree(child.gameObject, t, map);
			building = was;
			return copy;
		}

		/// <summary>
		/// Copies what Unity serialises: a script's public and [SerializeField] fields, every field of
		/// the engine's own components; references into the copied tree point at the copies.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<Object, Object> map) {
			for (var type = from.GetType(); type != typeof(Behaviour) && type != typeof(Component) && type != typeof(object); type = type.BaseType) {
				bool engine = type.Assembly == typeof(World).Assembly;
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (engine || (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField))) f.SetValue(to, Copy(f.GetValue(from), map));
				}
			}
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		static object Copy(object value, Dictionary<Object, Object> map) {
			Object copy;
			if (value is Object o) return map.TryGetValue(o, out copy) ? copy : o;
			if (value is Array a && a.Rank == 1) {
				var result = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) result.SetValue(Copy(a.GetValue(i), map), i);
				return result;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				var result = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) result.Add(Copy(item, map));
				return result;
			}
			if (value != null && value.GetType().IsClass && !(value is string) && value.GetType().IsSerializable) {
				var result = Activator.CreateInstance(value.GetType());
				CopyFields(value, result, map);
				return result;
			}
			return value;
		}

		internal static void Destroy(GameObject g, float t) {
			doomed.Add(new Timer { target = g, at = now + t });
		}

		static void DestroyNow(GameObject g) {
			if (g.destroyed) return;
			if (g.activeInHierarchy) Activate(g, false);
			foreach (var t in Tree(g)) {
				foreach (var c in t.components) {
					if (c.awoken) Send(c, "OnDestroy");
				}
				t.destroyed = true;
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			roots.Remove(g);
		}

		/// <summary>The new scene's objects are built first and woken together, as a loaded scene's.</summary>
		internal static void Load(string name) {
			if (Array.IndexOf(scenes, name) < 0) {
				Print("log scene " + name + " is missing");
				return;
			}
			foreach (var g in roots.ToArray()) DestroyNow(g);
			roots.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			building = true;
			build(name);
			building = false;
			sceneName = name;
			levelStart = now;
			Print("scene " + name);
			foreach (var g in roots.ToArray()) {
				if (g.activeInHierarchy) Activate(g, true);
			}
		}

		internal static void Frame() {
			frame++;
			now += Time.deltaTime;
			var scripts = All().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts) {
				if (!s.started && s.enabled && Alive(s)) {
					s.started = true;
					// Start is invoked as an ordinary method, so a Start declared as IEnumerator
					// builds a coroutine that is never run, whereas Unity starts it as a
					// coroutine.
					Send(s, "Start");
				}
			}
			foreach (var s in scripts) {
				if (s.enabled && Alive(s)) Send(s, "Update");
			}
			foreach (var timer in invokes.Where(i => i.at <= now + 1e-6).ToList()) {
				invokes.Remove(timer);
				if (!timer.owner.gameObject.destroyed) Send(timer.owner, timer.method);
			}
			foreach (var timer in routines.ToList()) {
				if (!routines.Contains(timer)) continue;
				if (!Alive(timer.owner)) routines.Remove(timer);
				else if (timer.frame < frame && timer.at <= now + 1e-6 && !Step(timer)) routines.Remove(timer);
			}
			foreach (var s in scripts) {
				if (s.enabled && Alive(s)) Send(s, "LateUpdate");
			}
			foreach (var body in All().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null)) {
				// Bodies move once per frame by velocity times the frame time, after LateUpdate
				// and with no gravity, drag or collisions, unlike Unity's Rigidbody, which steps
				// in fixed updates and falls under gravity by default.
				body.transform.position += body.velocity * Time.deltaTime;
			}
			foreach (var timer in doomed.Where(d => d.at <= now + 1e-6).ToList()) {
				doomed.Remove(timer);
				DestroyNow(timer.target);
			}
			Input.EndFrame();
			if (nextScene != null) {
				var name = nextScene;
				nextScene = null;
				Load(name);
			}
		}
	}

	public static class Time {
		/// <summary>
		/// Every frame lasts exactly 1/60 s of game time, unlike Unity, where deltaTime follows the
		/// real frame time.
		/// </summary>
		public static float deltaTime { get { return 1 / 60f; } }
		public static float time { get { return (float)World.now; } }
		public static float timeSinceLevelLoad { get { return (float)(World.now - World.levelStart); } }
	}

	public enum KeyCode {
		None,
		Escape
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool mouseHeld, mouseDown, mouseUp;
		internal static KeyCode key;
		internal static SortedDictionary<int, Vector2> touches = new SortedDictionary<int, Vector2>();

		/// <summary>
		/// Only button 0 is known; any other button reads as not pressed, unlike Unity, which also
		/// tracks buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouseUp;
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && mouseHeld;
		}

		public static bool GetKeyDown(KeyCode code) {
			return key == code;
		}

		internal static void EndFrame() {
			mouseDown = mouseUp = false;
			key = KeyCode.None;
		}
	}

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 1080 by 1920 pixels and 254 dpi, whereas Unity reports the real
		/// display.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
		public static float dpi { get { return 254; } }
	}

	public static class Application {
		public static string persistentDataPath { get { return Path.Combine(World.data, "levels"); } }
		public static string loadedLevelName { get { return World.sceneName; } }
		public static int loadedLevel { get { return Array.IndexOf(World.scenes, World.sceneName); } }

		public static void LoadLevel(string name) {
			World.nextScene = name;
		}

		public static void LoadLevel(int index) {
			World.nextScene = World.scenes[index];
		}

		public static void Quit() {
			World.Print("quit");
			World.quit = true;
		}

		public static void OpenURL(string url) {
			World.Print("url " + url);
		}
	}

	/// <summary>Kept as key=value lines in a file beside the persistent data folder.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values;

		static string file { get { return Path.Combine(World.data, "prefs.txt"); } }

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(file)) {
						foreach (var line in File.ReadAllLines(file)) {
							int i = line.IndexOf('=');
							if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string v;
			return Values.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			string v;
			return Values.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value) {
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		static void Set(string key, string value) {
			Values[key] = value;
			// Every Set rewrites the whole file at once, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or a normal quit.
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>Reads src/Resources, copied beside the build, as text.</summary>
	public static class Resources {
		public static Object Load(string path) {
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file)) return null;
			// Any file that is found becomes a TextAsset named by the last part of the path,
			// whatever type the caller expects; Unity loads the asset with its real type.
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}
}
