/*
 * Part of the Unity player stand-in: builds each scene's objects as its scene file and prefabs would
 * hold them (names, components, public field values, button handlers). Art is blank placeholders.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes {

	/// <summary>The scenes in the build, by index; each is built by the method of its name.</summary>
	public static string[] Names = { "Splash", "MainMenu", "SelectLevel", "Game", "LevelBuilder", "TouchTest" };

	public static void Build(string name) {
		typeof(Scenes).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
	}

	static GameObject Go(string name, GameObject parent = null, params Type[] types) {
		var g = new GameObject(name, types);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		return g;
	}

	/// <summary>A prefab: kept out of the scene, so it wakes only in its copies.</summary>
	static GameObject Asset(GameObject g) {
		World.roots.Remove(g);
		g.asset = true;
		return g;
	}

	static GameObject Ui(string name, GameObject parent, params Type[] types) {
		return Go(name, parent, types.Prepend(typeof(RectTransform)).ToArray());
	}

	static Button Btn(string name, GameObject parent, params object[] calls) {
		return On(Ui(name, parent, typeof(Image), typeof(Button)), calls);
	}

	/// <summary>Gives the object's button its handlers, as (target, method) or (target, method, argument).</summary>
	static Button On(GameObject g, params object[] calls) {
		var button = g.GetComponent<Button>() ?? g.AddComponent<Button>();
		for (int i = 0; i < calls.Length; i += 2) {
			var call = new Call { target = (UnityEngine.Object)calls[i], method = (string)calls[i + 1] };
			if (i + 2 < calls.Length && !(calls[i + 2] is UnityEngine.Object)) {
				call.argument = calls[i + 2];
				i++;
			}
			button.onClick.Add(call);
		}
		return button;
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	static Camera MainCamera(Vector3 position, float size) {
		var g = Go("Main Camera", null, typeof(Camera));
		g.tag = "MainCamera";
		g.transform.position = position;
		g.camera.orthographic = true;
		g.camera.orthographicSize = size;
		return g.camera;
	}

	static void Splash() {
		MainCamera(Vector3.zero, 10);
		Go("Splash", null, typeof(Splash));
	}
}
