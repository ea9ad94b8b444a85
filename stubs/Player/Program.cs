/*
 * Stand-in for the Unity player (not Unity itself): a console program that loads the Splash scene,
 * then takes one command a line from standard input and runs the frames it asks for. Saved levels
 * and PlayerPrefs go to --data DIR (default ~/.blockpuzzle).
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

static class Program {

	static int Main(string[] args) {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		int at = Array.IndexOf(args, "--data");
		World.data = at >= 0 && at + 1 < args.Length ? args[at + 1] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".blockpuzzle");
		Directory.CreateDirectory(Application.persistentDataPath);
		World.scenes = Scenes.Names;
		World.build = Scenes.Build;
		World.Load("Splash");
		string line;
		while (!World.quit && (line = Console.ReadLine()) != null) {
			World.Guard(() => Run(line.Trim()));
		}
		return 0;
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Run(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0]) {
			case "click":
				Click(rest);
				break;
			case "down":
			case "move":
			case "up":
				// The command sets the mouse state, which Unity reads from the device and keeps
				// read-only.
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]));
				Input.mouseDown = words[0] == "down";
				Input.mouseUp = words[0] == "up";
				Input.mouseHeld = words[0] != "up";
				if (Input.mouseDown) Unfocus();
				World.Frame();
				break;
			case "touch":
				Input.touches[int.Parse(words[1])] = new Vector2(Number(words[2]), Number(words[3]));
				World.Frame();
				break;
			case "lift":
				Input.touches.Remove(int.Parse(words[1]));
				World.Frame();
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(rest, true);
				break;
			case "type":
				var field = World.All().First(g => g.name == words[1] && g.activeInHierarchy).GetComponent<InputField>();
				field.focused = true;
				// The text is set whole at once, where Unity's field gets typed characters one
				// keystroke at a time.
				field.text = line.Substring(line.IndexOf(words[1], words[0].Length) + words[1].Length).Trim();
				World.Frame();
				break;
			case "wait":
				// Frames run back to back, their count the seconds over Time.deltaTime, with no
				// real time passing, where Unity's frames follow the clock.
				for (int i = (int)Math.Round(Number(words[1]) / Time.deltaTime); i > 0 && !World.quit; i--) World.Frame();
				break;
			case "show":
				foreach (var g in World.All().Where(g => g.activeInHierarchy && (rest == "" ? g.transform.parent == null : g.name == rest)).Take(rest == "" ? int.MaxValue : 1)) Show(g, 0);
				break;
			case "load":
				World.Load(rest);
				break;
			default:
				World.Print("unknown command " + words[0]);
				break;
		}
	}

	static void Unfocus() {
		foreach (var g in World.All()) {
			var field = g.GetComponent<InputField>();
			if (field != null) field.focused = false;
		}
	}

	static Button FindButton(string name, int n) {
		return World.All().Where(g => g.activeInHierarchy && g.GetComponent<Button>() != null)
			.Where(g => g.name == name || g.components.Concat(g.transform.children.SelectMany(c => c.gameObject.components)).OfType<Text>().Any(t => t.text == name))
			.Select(g => g.GetComponent<Button>()).Skip(n - 1).FirstOrDefault();
	}

	/// <summary>The whole rest names the button; failing that, a last word that is a number picks the N-th.</summary>
	static void Click(string rest) {
		// A button is found by name or child label and clicked with no pointer over it, unlike
		// Unity, where the pointer's position picks it.
		var button = FindButton(rest, 1);
		int space = rest.LastIndexOf(' '), n;
		if (button == null && space > 0 && int.TryParse(rest.Substring(space + 1), out n)) button = FindButton(rest.Substring(0, space), n);
		Unfocus();
		if (button == null) World.Print("no button " + rest);
		else if (button.enabled && button.interactable) {
			foreach (var call in button.onClick.ToList()) {
				var method = call.target.GetType().GetMethods().First(m => m.Name == call.method && m.GetParameters().Length == (call.argument == null ? 0 : 1));
				World.Guard(() => method.Invoke(call.target, call.argument == null ? null : new[] { call.argument }));
			}
		}
		World.Frame();
	}

	static void Show(GameObject g, int depth) {
		var line = new StringBuilder(new string(' ', depth * 2) + g.name);
		foreach (var c in g.components) {
			if (c is Text text) line.Append(" \"" + text.text + "\" " + text.color);
			if (c is Image image) line.Append(" image " + image.color + (image.sprite == null ? "" : " " + image.sprite.name));
			if (c is Button button) line.Append(button.enabled && button.interactable ? " [button]" : " [button off]");
			if (c is TextMesh mesh) line.Append(" \"" + mesh.text + "\"");
			if (c is LineRenderer lines) line.Append(" line " + string.Join(" ", lines.points));
			if (c is Camera camera) line.Append(" fov " + camera.fieldOfView.ToString("0.##") + " size " + camera.orthographicSize.ToString("0.##"));
			if (c is RectTransform rect && rect.localPosition != Vector3.zero) line.Append(" local " + rect.localPosition);
			if (c is BoxCollider) {
				var screen = Camera.main == null ? Vector3.zero : Camera.main.WorldToScreenPoint(c.transform.position);
				line.Append(" at " + c.transform.position + " screen " + Math.Round(screen.x) + "," + Math.Round(screen.y));
			}
		}
		var t = g.transform;
		float turn = 2 * MathF.Atan2(t.rotation.z, t.rotation.w) * 180 / MathF.PI;
		if (Math.Abs(turn) > 0.05f) line.Append(" turned " + turn.ToString("0.#"));
		if (Math.Abs(t.lossyScale.x - 1) > 0.001f) line.Append(" scale " + t.lossyScale.x.ToString("0.##"));
		World.Print(line.ToString());
		foreach (Transform child in g.transform) {
			if (child.gameObject.activeSelf) Show(child.gameObject, depth + 1);
		}
	}
}
