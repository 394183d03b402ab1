// Plain stand-in for the Unity engine, not the engine: no rendering, physics world, sound output or
// input device. The host's side: it runs the frames of the scripts' life cycle, copies and destroys
// objects and loads scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class EngineHost {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Clears the scene, time, input, scenes and what was opened; PlayerPrefs stay.</summary>
		public static void Reset() {
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			doomed.Clear();
			Time.frame = 0;
			Input.Reset();
			Application.Reset();
			SceneManager.Reset();
		}

		/// <summary>Keeps the object out of the scene: it never runs and no search finds it; its copies do.</summary>
		public static GameObject Prefab(GameObject obj) {
			obj.prefab = true;
			return obj;
		}

		public static bool InScene(GameObject obj) {
			Transform root = obj.transform;
			while (root.parent != null)
				root = root.parent;
			return !obj.destroyed && !root.gameObject.prefab;
		}

		public static void RunSeconds(float seconds) {
			// Unity's frames vary in length and run FixedUpdate zero or more times each. Here
			// seconds are counted as frames of Time.fixedDeltaTime, and each frame runs
			// FixedUpdate exactly once.
			RunFrames((int)Math.Round(seconds / Time.fixedDeltaTime));
		}

		public static void RunFrames(int count) {
			for (int i = 0; i < count; i++)
				Frame();
		}

		/// <summary>Awake and Start where due, FixedUpdate, Update, then the time step, destroys and a scene load.</summary>
		public static void Frame() {
			bool more = true;
			while (more) {
				more = false;
				foreach (MonoBehaviour script in Scripts())
					if (!script.awoken && Live(script)) {
						script.awoken = true;
						Call(script, "Awake", null);
						more = true;
					}
				if (more)
					continue;
				foreach (MonoBehaviour script in Scripts())
					if (!script.started && script.enabled && Live(script)) {
						script.started = true;
						Call(script, "Start", null);
						more = true;
					}
			}
			MonoBehaviour[] running = Scripts();
			foreach (MonoBehaviour script in running)
				if (script.started && script.enabled && Live(script))
					Call(script, "FixedUpdate", null);
			foreach (MonoBehaviour script in running)
				if (script.started && script.enabled && Live(script))
					Call(script, "Update", null);
			Time.frame++;
			Input.EndFrame();
			foreach (KeyValuePair<Object, float> entry in doomed.ToArray())
				if (entry.Value <= Time.time) {
					doomed.Remove(entry);
					DestroyNow(entry.Key);
				}
			string scene = SceneManager.pending;
			if (scene != null) {
				SceneManager.pending = null;
				foreach (GameObject obj in objects.ToArray())
					if (obj.transform.parent == null && !obj.keepOnLoad && InScene(obj))
						DestroyNow(obj);
				SceneManager.Enter(scene);
			}
		}

		static MonoBehaviour[] Scripts() {
			return objects.Where(InScene).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
		}

		static bool Live(Component c) {
			return c.owner.components.Contains(c) && InScene(c.owner) && c.owner.activeInHierarchy;
		}

		/// <summary>Calls a method, private too, with no argument or with the one given; does nothing where there is none.</summary>
		internal static void Call(MonoBehaviour target, string name, object argument) {
			string key = target.GetType().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = target.GetType(); method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method == null)
				return;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				// Unlike Unity, which logs an exception from a script's message and goes on with
				// the other scripts, this stub rethrows it and ends the frame at that point.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (!(c is Transform)) {
					Component made = (Component)Activator.CreateInstance(c.GetType(), true);
					made.owner = copy;
					copy.components.Add(made);
					map[c] = made;
				}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Copies the public fields, as the engine copies what it saves of a script; references into the copied object point into the copy.</summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map) {
			// Unlike Unity, private fields marked SerializeField are not copied, while every
			// public writable field is. Lists and arrays of plain values are shared by original
			// and copy rather than given their own.
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!field.IsInitOnly)
						field.SetValue(to, Remap(field.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			Object obj = value as Object;
			Object mapped;
			if (obj != null && map.TryGetValue(obj, out mapped))
				return mapped;
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		internal static void Destroy(Object obj, float delay) {
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void DestroyNow(Object obj) {
			Component component = obj as Component;
			if (component != null && !(component is Transform)) {
				component.owner.components.Remove(component);
				return;
			}
			GameObject gone = component != null ? component.gameObject : (GameObject)obj;
			foreach (Transform child in gone.transform.children.ToArray())
				DestroyNow(child.gameObject);
			gone.transform.parent = null;
			gone.destroyed = true;
			objects.Remove(gone);
		}

		internal static void KeepOnLoad(Object target) {
			GameObject obj = target as GameObject ?? ((Component)target).gameObject;
			obj.keepOnLoad = true;
		}
	}
}
