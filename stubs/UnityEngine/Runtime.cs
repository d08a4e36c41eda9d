// Stand-in for the Unity engine: the frame loop, scene loading, input, settings and the Android
// bridge. EngineHost is the small part a host program drives; the rest keeps the engine's names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Drives scripts from a host loop: Start destroys every object, reads prefs from a file, seeds
	/// Random and builds the first scene; each Frame sets input, calls Start then Update on active
	/// scripts by reflection, runs the invokes that are due and then loads a requested scene.
	/// </summary>
	public static class EngineHost {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
		static Action<string> buildScene;
		internal static string pendingLevel;
		internal static double now;

		// Every live object, inactive ones too, in the order they were made.
		public static IEnumerable<GameObject> Objects {
			get { return objects; }
		}

		public static IEnumerable<KeyValuePair<string, int>> Prefs {
			get { return PlayerPrefs.values; }
		}

		// Starts the program afresh: no objects, prefs read from the file, then the first scene.
		public static void Start (string prefsPath, int seed, Action<string> sceneBuilder, string firstScene) {
			foreach (GameObject go in objects.ToArray()) {
				DestroyObject(go);
			}
			invokes.Clear();
			pendingLevel = null;
			now = 0;
			Input.Set(Vector3.zero, false, KeyCode.None);
			PlayerPrefs.Load(prefsPath);
			Random.seed = seed;
			buildScene = sceneBuilder;
			Load(firstScene);
		}

		// One frame: input for it, Start and Update of the running scripts, due invokes, then a
		// requested scene load.
		public static void Frame (float deltaTime, Vector3 mousePosition, bool mouseHeld, KeyCode keyReleased) {
			Time.deltaTime = deltaTime;
			now += deltaTime;
			Input.Set(mousePosition, mouseHeld, keyReleased);
			MonoBehaviour[] running = scripts.ToArray();
			foreach (MonoBehaviour script in running) {
				if (Running(script) && !script.started) {
					script.started = true;
					Call(script, "Start", null, false);
				}
			}
			foreach (MonoBehaviour script in running) {
				if (Running(script) && script.started) {
					Call(script, "Update", null, false);
				}
			}
			Tuple<MonoBehaviour, string, double> due;
			while ((due = invokes.Where(i => i.Item3 <= now + 1e-9).OrderBy(i => i.Item3).FirstOrDefault()) != null) {
				invokes.Remove(due);
				if (!due.Item1.destroyed) {
					Call(due.Item1, due.Item2, null, false);
				}
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static bool Running (MonoBehaviour script) {
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		static void Load (string level) {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.persistent) {
					DestroyObject(go);
				}
			}
			Application.loadedLevelName = level;
			Debug.Log("scene " + level + " loaded");
			buildScene(level);
		}

		internal static void DestroyObject (GameObject go) {
			foreach (Transform child in go.transform.children.ToArray()) {
				DestroyObject(child.gameObject);
			}
			if (go.transform.parent != null) {
				go.transform.parent.children.Remove(go.transform);
			}
			go.destroyed = true;
			foreach (Component component in go.components) {
				component.destroyed = true;
			}
			objects.Remove(go);
			scripts.RemoveAll(script => script.gameObject == go);
		}

		internal static void Awake (MonoBehaviour script) {
			scripts.Add(script);
			Call(script, "Awake", null, false);
		}

		internal static void Invoke (MonoBehaviour script, string methodName, float time) {
			invokes.Add(Tuple.Create(script, methodName, now + time));
		}

		// Calls a script's method by name, private ones included; a method that takes one
		// argument gets the value. An exception is printed and the frame goes on, as in the engine.
		internal static bool Call (MonoBehaviour script, string methodName, object value, bool withValue) {
			for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
				MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == methodName && (m.GetParameters().Length == 0 || (withValue && m.GetParameters().Length == 1 && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))))
					.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				if (method != null) {
					try {
						method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { value });
					} catch (TargetInvocationException e) {
						Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + methodName + ")");
					}
					return true;
				}
			}
			return false;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		public static RuntimePlatform platform {
			// Always Android in this stub, where Unity reports the platform the player runs on.
			get { return RuntimePlatform.Android; }
		}

		// Takes effect between frames.
		public static void LoadLevel (string name) {
			EngineHost.pendingLevel = name;
		}

		public static void OpenURL (string url) {
			// Only logs the address, where Unity asks the system to open it.
			Debug.Log("URL opened: " + url);
		}
	}

	public enum RuntimePlatform {
		IPhonePlayer = 8,
		Android = 11
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720 here, where Unity gives the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	// Kept in a plain key=value text file whose path the host gives.
	public static class PlayerPrefs {
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
		static string path;

		public static int GetInt (string key, int defaultValue) {
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void Save () {
			if (path != null) {
				File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
			}
		}

		internal static void Load (string file) {
			path = file;
			values.Clear();
			if (file != null && File.Exists(file)) {
				foreach (string line in File.ReadAllLines(file)) {
					int split = line.LastIndexOf('=');
					if (split > 0) {
						values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
					}
				}
			}
		}
	}

	public enum KeyCode {
		None = 0,
		Escape = 27
	}

	public static class Input {
		static Vector3 position;
		static bool held, down, up;
		static KeyCode released;

		public static Vector3 mousePosition {
			get { return position; }
		}

		public static bool multiTouchEnabled { get; set; } = true;

		/// <summary>
		/// Only button 0 is ever reported here, while Unity also reads other buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetKeyUp (KeyCode key) { return key != KeyCode.None && key == released; }

		internal static void Set (Vector3 mousePosition, bool mouseHeld, KeyCode keyReleased) {
			down = mouseHeld && !held;
			up = !mouseHeld && held;
			held = mouseHeld;
			position = mousePosition;
			released = keyReleased;
		}
	}

	// The Android side: the current activity prints each call and never answers, so no ad is
	// shown and no purchase is made.
	public class AndroidJavaObject : IDisposable {
		readonly string className;

		public AndroidJavaObject (string className, params object[] args) {
			this.className = className;
		}

		/// <summary>
		/// Only UnityPlayer.currentActivity resolves and any other field throws here, where Unity
		/// reads the Java field.
		/// </summary>
		public FieldType GetStatic<FieldType> (string fieldName) {
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject)) {
				return (FieldType)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
			}
			throw new InvalidOperationException("No static field " + fieldName + " in " + className);
		}

		/// <summary>
		/// Logs the call and reaches no Java code, unlike Unity, which invokes the method through
		/// JNI.
		/// </summary>
		public void Call (string methodName, params object[] args) {
			Debug.Log("Android call: " + methodName + "(" + string.Join(", ", args) + ")");
		}

		public void Dispose () {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) {
		}
	}
}
