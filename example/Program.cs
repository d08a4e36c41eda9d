// The start: this console program does the engine's part for the game's scripts. It loads the
// scenes, drives the frames and turns typed commands, one a line, into touches, keys, waits and
// native messages:
//   tap NAME | drag NAME DEGREES | key NAME | wait SECONDS | send OBJECT METHOD [ARG] | show NAME | prefs
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Game {

	public const float FrameTime = 1f / 30f;

	Vector3 pointer;

	// Starts the game as the device does, from Preload, and runs its first frame.
	public Game (string prefsPath, int seed) {
		EngineHost.Start(prefsPath, seed, Scenes.Build, "Preload");
		Frame(false, KeyCode.None);
	}

	public void Do (string line) {
		string[] words = line.Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) {
			return;
		}
		Debug.Log("> " + line.Trim());
		string name = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		case "tap": Tap(name); break;
		case "drag": Drag(name, float.Parse(words[2], CultureInfo.InvariantCulture)); break;
		case "key": Frame(false, (KeyCode)Enum.Parse(typeof(KeyCode), name)); break;
		case "wait": Wait(float.Parse(name, CultureInfo.InvariantCulture)); break;
		case "send": Send(name, words[2], words.Length > 3 ? words[3] : null); break;
		case "show": Show(name); break;
		case "prefs": foreach (var pair in EngineHost.Prefs) Debug.Log(pair.Key + "=" + pair.Value); break;
		default: Debug.Log("unknown command " + words[0]); break;
		}
	}

	// As the device does when the program ends.
	public void Quit () {
		PlayerPrefs.Save();
	}

	void Frame (bool held, KeyCode key) {
		EngineHost.Frame(FrameTime, pointer, held, key);
	}

	public void Wait (float seconds) {
		for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--) {
			Frame(false, KeyCode.None);
		}
	}

	// Press and release on the object's box, or on a button of a shown canvas.
	void Tap (string name) {
		Tuple<GameObject, Action> button;
		if (Scenes.uiButtons.TryGetValue(name, out button) && button.Item1.activeInHierarchy) {
			button.Item2();
			Frame(false, KeyCode.None);
			return;
		}
		BoxCollider box = Touchable(name, "tap");
		if (box == null) {
			return;
		}
		pointer = Camera.main.WorldToScreenPoint(box.transform.TransformPoint(box.center));
		Frame(true, KeyCode.None);
		Frame(false, KeyCode.None);
	}

	// Press on the hand's tip, circle its pivot clockwise by degrees (anticlockwise when negative),
	// at most 6 degrees a frame, hold still for a frame, then release.
	void Drag (string name, float degrees) {
		BoxCollider box = Touchable(name, "drag");
		if (box == null) {
			return;
		}
		Vector3 pivot = Camera.main.WorldToScreenPoint(box.transform.position);
		pointer = Camera.main.WorldToScreenPoint(box.transform.TransformPoint(box.center + new Vector3(0f, box.size.y * 0.4f, 0f)));
		double radius = Math.Sqrt(Math.Pow(pointer.x - pivot.x, 2) + Math.Pow(pointer.y - pivot.y, 2));
		double start = Math.Atan2(pointer.y - pivot.y, pointer.x - pivot.x) * 180.0 / Math.PI;
		Frame(true, KeyCode.None);
		int steps = (int)Math.Ceiling(Math.Abs(degrees) / 6.0);
		for (int step = 1; step <= steps; step++) {
			double angle = (start - degrees * step / steps) * Math.PI / 180.0;
			pointer = new Vector3(pivot.x + (float)(radius * Math.Cos(angle)), pivot.y + (float)(radius * Math.Sin(angle)), 0f);
			Frame(true, KeyCode.None);
		}
		Frame(true, KeyCode.None);
		Frame(false, KeyCode.None);
	}

	// The box of a shown object that the camera can see, or null, said, when there is none.
	BoxCollider Touchable (string name, string verb) {
		GameObject target = GameObject.Find(name);
		BoxCollider box = target == null ? null : target.GetComponent<BoxCollider>();
		if (box == null || Camera.main == null) {
			Debug.Log("nothing to " + verb + " named " + name);
			return null;
		}
		return box;
	}

	// A message from native code, as a plug-in sends it to an object by name.
	void Send (string objectName, string method, string argument) {
		GameObject receiver = GameObject.Find(objectName);
		if (receiver == null) {
			Debug.Log("no object named " + objectName);
			return;
		}
		receiver.SendMessage(method, argument);
	}

	void Show (string name) {
		GameObject go = EngineHost.Objects.FirstOrDefault(o => o.name == name);
		if (go == null) {
			Debug.Log("no object named " + name);
			return;
		}
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		TextMesh text = go.GetComponent<TextMesh>();
		Debug.Log(string.Format(CultureInfo.InvariantCulture, "{0}: active={1} position={2} rotation={3:F1} sprite={4} renderer={5} text=\"{6}\" colour={7} material={8}",
			name, go.activeInHierarchy, go.transform.position, go.transform.localRotation.eulerAngles.z,
			sprite == null || sprite.sprite == null ? "" : sprite.sprite.name, sprite != null && sprite.enabled,
			text == null ? "" : text.text, text == null ? "" : text.color.ToString(), sprite == null ? "" : sprite.sharedMaterial.color.ToString()));
		for (int i = 0; i < go.transform.childCount; i++) {
			Debug.Log("  child " + go.transform.GetChild(i).name);
		}
	}
}

public static class Program {

	public static void Main (string[] args) {
		string prefs = "clockgame.prefs";
		int seed = Environment.TickCount;
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--prefs") {
				prefs = args[i + 1];
			} else if (args[i] == "--seed") {
				seed = int.Parse(args[i + 1]);
			}
		}
		Game game = new Game(prefs, seed);
		string line;
		while ((line = Console.ReadLine()) != null) {
			game.Do(line);
		}
		game.Quit();
	}
}
