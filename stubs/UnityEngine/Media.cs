/*
 * Stand-in for the Unity engine's media (not Unity itself): clips, sprites, fonts and text assets
 * are blank placeholders that carry a name; a played sound or animation prints its name.
 */
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	public class Font : Object {
	}

	public class TextAsset : Object {
		public string text;
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			World.Print("sound " + clip.name);
		}
	}

	public class Animation : Behaviour {
		public void Play(string animation) {
			World.Print("animation " + animation);
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public class LineRenderer : Component {
		internal List<Vector3> points = new List<Vector3>();

		public void SetVertexCount(int count) {
			while (points.Count > count) points.RemoveAt(points.Count - 1);
			while (points.Count < count) points.Add(Vector3.zero);
		}

		public void SetPosition(int index, Vector3 position) {
			points[index] = position;
		}
	}
}
