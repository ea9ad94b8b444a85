/*
 * Stand-in for Unity's UI (not Unity itself): texts, images, buttons whose handlers the player's
 * click command runs, and input fields whose text shows in their child Text.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
		public Sprite sprite;
	}

	/// <summary>A handler as a scene stores it: the method's name on a component or object, and its argument.</summary>
	[Serializable]
	internal class Call {
		public Object target;
		public string method;
		public object argument;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		internal List<Call> onClick = new List<Call>();
	}

	public class InputField : Behaviour {
		public Text textComponent;
		internal bool focused;

		public string text {
			get { return textComponent.text; }
			set { textComponent.text = value; }
		}

		public bool isFocused { get { return focused; } }
	}
}
