// Stand-in for the Unity engine: the camera, colliders and ray casts, and the components that draw,
// animate and sound, which print what they do instead.
using System;

namespace UnityEngine {

	// Orthographic, looking along +z, on a screen of fixed size.
	public sealed class Camera : Behaviour {
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				// This stub finds the camera by the object name "Main Camera". Unity instead
				// returns the first enabled camera tagged MainCamera, whatever its name.
				GameObject go = GameObject.Find("Main Camera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float halfWidth {
			get { return orthographicSize * Screen.width / Screen.height; }
		}

		public Vector3 ViewportToWorldPoint (Vector3 position) {
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - 0.5f) * 2f * halfWidth, eye.y + (position.y - 0.5f) * 2f * orthographicSize, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 eye = transform.position;
			return new Vector3(((position.x - eye.x) / (2f * halfWidth) + 0.5f) * Screen.width, ((position.y - eye.y) / (2f * orthographicSize) + 0.5f) * Screen.height, position.z - eye.z);
		}

		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 start = ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 0f));
			return new Ray(start, Vector3.forward);
		}
	}

	// A box in the object's own rotated and scaled space.
	public sealed class BoxCollider : Component {
		public bool enabled { get; set; } = true;
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal bool Hit (Ray ray, out float distance) {
			Vector3 origin = transform.InverseTransformPoint(ray.origin);
			Vector3 direction = transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++) {
				float min = center[axis] - size[axis] / 2f, max = center[axis] + size[axis] / 2f;
				if (Math.Abs(direction[axis]) < 1e-9f) {
					if (origin[axis] < min || origin[axis] > max) {
						enter = float.PositiveInfinity;
					}
					continue;
				}
				float t1 = (min - origin[axis]) / direction[axis], t2 = (max - origin[axis]) / direction[axis];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			distance = enter;
			return enter <= exit && enter >= 0f;
		}
	}

	public static class Physics {
		// The nearest active object whose enabled box the ray enters within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject go in EngineHost.objects) {
				BoxCollider box = go.GetComponent<BoxCollider>();
				float distance;
				if (box != null && box.enabled && go.activeInHierarchy && box.Hit(ray, out distance) && distance <= maxDistance && (!found || distance < hitInfo.distance)) {
					hitInfo.transform = go.transform;
					hitInfo.distance = distance;
					found = true;
				}
			}
			return found;
		}
	}

	public struct Bounds {
		public Vector3 center;
		public Vector3 size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}
	}

	public sealed class Material : Object {
		public Color color { get; set; } = Color.white;

		internal Material () {
		}

		public Material (Material source) {
			color = source.color;
		}
	}

	public class Renderer : Component {
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; } = new Material();

		// A sprite is one unit square before the object's scale.
		public Bounds bounds {
			get {
				// Here every sprite is a unit square scaled by lossyScale, and rotation is
				// ignored. Unity sizes bounds from the sprite and encloses any rotation.
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), 0f));
			}
		}
	}

	public sealed class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public sealed class SpriteRenderer : Renderer {
		public Sprite sprite { get; set; }
	}

	public sealed class TextMesh : Component {
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public sealed class Animation : Behaviour {
		public bool Play (string animation) {
			// Returns true for any name. Unity returns false when no such clip can be played.
			Debug.Log("animation " + name + " " + animation);
			return true;
		}
	}

	public sealed class AudioClip : Object {
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	// Plays nothing: Play and Stop print, and isPlaying holds for the clip's length, or until
	// stopped when looping.
	public sealed class AudioSource : Behaviour {
		bool playing;
		double startedAt;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1f;

		public bool isPlaying {
			// Pitch is ignored here, so a clip plays for its full length at any pitch, whereas in
			// Unity a higher pitch ends it sooner.
			get { return playing && (loop || (clip != null && EngineHost.now - startedAt < clip.length)); }
		}

		public void Play () {
			playing = true;
			startedAt = EngineHost.now;
			Debug.Log("sound " + name + " played");
		}

		public void Stop () {
			playing = false;
			Debug.Log("sound " + name + " stopped");
		}
	}
}

namespace UnityEngine.UI {

	public sealed class Text : Component {
		public string text { get; set; } = "";
	}
}
