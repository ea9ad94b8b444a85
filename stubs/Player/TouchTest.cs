/*
 * Part of the Unity player stand-in: the TouchTest scene, an object for each touch script under a
 * perspective camera; reached only with the load command.
 */
using Lean;
using UnityEngine;

static partial class Scenes {

	static GameObject Thing(string name, float x, float y, params System.Type[] types) {
		var g = Go(name, null, types);
		g.AddComponent<BoxCollider>();
		g.transform.position = new Vector3(x, y);
		return g;
	}

	static void TouchTest() {
		MainCamera(new Vector3(0, 0, -10), 5).orthographic = false;
		Go("LeanTouch", null, typeof(LeanTouch));
		Thing("Drag", -2, 3, typeof(SimpleDrag));
		Thing("Move", 2, 3, typeof(SimpleMove));
		Thing("Swipe", 0, 0, typeof(SimpleSwipe));
		Thing("RotateScale", -2, -3, typeof(SimpleRotateScale));
		Thing("RotateScaleRelative", 2, -3, typeof(SimpleRotateScaleRelative));
		Go("Zoom", null, typeof(SimpleZoom));
		Go("OrthographicZoom", null, typeof(SimpleOrthographicZoom));
		Go("Tap", null, typeof(SimpleTap)).GetComponent<SimpleTap>().Prefab = Asset(Thing("Spark", 0, 0));
		var snapshots = Go("Snapshots", null, typeof(SimpleSnapshots)).GetComponent<SimpleSnapshots>();
		snapshots.LineRenderers = new LineRenderer[3];
		for (int i = 0; i < 3; i++) snapshots.LineRenderers[i] = Go("Line" + i, snapshots.gameObject, typeof(LineRenderer)).GetComponent<LineRenderer>();
		var test = Go("TouchTest", null, typeof(TouchTest), typeof(TextMesh)).GetComponent<TouchTest>();
		test.output = test.GetComponent<TextMesh>();
		test.SwapSensetivity = 0.5f;
		Go("Gear", null, typeof(GearRotator));
	}
}
