// Stand-in for the Unity engine: objects, components, transforms and scripts, with only the members
// that the game's scripts and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			if ((object)a == null) {
				return (object)b == null || b.destroyed;
			}
			if ((object)b == null) {
				return a.destroyed;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals(other);
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned in this stub, and any other Object fails the cast.
			// Unity also clones a component's object and returns the copied component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy (Object obj) {
			if (obj != null) {
				// The object compares equal to null at once. Unity destroys at the end of the
				// frame, so until then the object still compares unequal to null.
				obj.destroyed = true;
				if (obj is GameObject) {
					EngineHost.DestroyObject((GameObject)obj);
				}
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.persistent = true;
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in EngineHost.objects) {
				if (go.activeInHierarchy) {
					Component found = go.GetComponent(type);
					if (found != null) {
						return found;
					}
				}
			}
			return null;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;

		public RequireComponent (Type requiredComponent) {
			m_Type0 = requiredComponent;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			EngineHost.objects.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public Camera camera {
			get { return GetComponent<Camera>(); }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (Type type) {
			return components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(required.m_Type0) == null) {
					AddComponent(required.m_Type0);
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null) {
				EngineHost.Awake(script);
			}
			return component;
		}

		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour script in components.FindAll(c => c is MonoBehaviour)) {
				received |= EngineHost.Call(script, methodName, value, true);
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find (string name) {
			// Matches the whole name only. Unity also reads a name containing a slash as a path
			// through the hierarchy.
			return EngineHost.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		internal GameObject Clone (Transform parent) {
			GameObject clone = new GameObject(name);
			clone.active = active;
			Transform from = transform, to = clone.transform;
			to.parent = parent;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component component in components.GetRange(1, components.Count - 1)) {
				Component copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach (Transform child in from.children.ToArray()) {
				child.gameObject.Clone(to);
			}
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal Component Copy () {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			EngineHost.Invoke(this, methodName, time);
		}
	}

	public sealed class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// Setting the parent keeps the world position, rotation and scale, as the engine does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = worldPosition;
				rotation = worldRotation;
				localScale = value == null ? worldScale : Vector3.Scale(worldScale, Vector3.Reciprocal(value.lossyScale));
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 TransformPoint (Vector3 point) {
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parent == null ? inParent : parent.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 inParent = parent == null ? point : parent.InverseTransformPoint(point);
			return Vector3.Scale(Quaternion.Inverse(localRotation) * (inParent - localPosition), Vector3.Reciprocal(localScale));
		}
	}
}
