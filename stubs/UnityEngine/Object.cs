// Plain stand-in for the Unity engine, not the engine: no rendering, physics world, sound output or
// input device. Objects, components and the transform hierarchy of a scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Copies the object (or the component's object) with its children and components.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return EngineHost.Instantiate(original, position, rotation);
		}

		/// <summary>Takes effect at the end of the frame, or once t seconds have passed.</summary>
		public static void Destroy(Object obj, float t = 0f) {
			EngineHost.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target) {
			EngineHost.KeepOnLoad(target);
		}

		public override string ToString() {
			return name;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, keepOnLoad, destroyed;
		bool active = true;
		readonly Transform ownTransform;

		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			EngineHost.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return ownTransform; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.owner = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() {
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in ownTransform.children) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		/// <summary>Calls the named method, private too, on each script of this object.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				EngineHost.Call(script, methodName, value);
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return EngineHost.objects.Where(o => o.tag == tag && EngineHost.InScene(o) && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() {
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() {
			return owner.GetComponentInChildren<T>();
		}

		public void SendMessage(string methodName, object value = null) {
			owner.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
	}

	/// <summary>Position in world units; a child keeps its offset from its parent when the parent moves.</summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		Transform parentTransform;

		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>Setting it makes this a child and keeps its world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		/// <summary>A direct child by name, inactive ones too; null when there is none.</summary>
		public Transform FindChild(string name) {
			return children.FirstOrDefault(c => c.name == name);
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0f)
				rotation = Quaternion.LookRotation(direction, Vector3.up);
		}
	}
}
