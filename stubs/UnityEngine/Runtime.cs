// Plain stand-in for the Unity engine, not the engine: no rendering, physics world, sound output or
// input device. Time, the pointer that the host moves and presses, the screen, the application and
// PlayerPrefs.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	/// <summary>Each frame is one fixed step.</summary>
	public static class Time {
		internal static int frame;

		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float deltaTime { get { return fixedDeltaTime; } }
		public static float time { get { return frame * fixedDeltaTime; } }
	}

	public static class Input {
		static bool held, pressed;

		public static Vector3 mousePosition;

		/// <summary>True only in the frame of the press.</summary>
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && pressed;
		}

		public static bool GetMouseButton(int button) {
			return button == 0 && held;
		}

		/// <summary>For the host: presses button 0 and holds it.</summary>
		public static void PressMouse() {
			held = pressed = true;
		}

		public static void ReleaseMouse() {
			held = pressed = false;
		}

		internal static void EndFrame() {
			pressed = false;
		}

		internal static void Reset() {
			ReleaseMouse();
			mousePosition = new Vector3(0f, 0f, 0f);
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application {
		/// <summary>For the host: the last address asked for, and whether quitting was asked.</summary>
		public static string openedURL;
		public static bool quitRequested;

		public static string loadedLevelName { get { return SceneManager.current; } }
		public static int loadedLevel { get { return SceneManager.IndexOf(SceneManager.current); } }

		/// <summary>Replaces the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			SceneManager.pending = name;
		}

		public static void LoadLevel(int index) {
			LoadLevel(SceneManager.NameOf(index));
		}

		public static void Quit() {
			quitRequested = true;
		}

		public static void OpenURL(string url) {
			openedURL = url;
		}

		internal static void Reset() {
			openedURL = null;
			quitRequested = false;
		}
	}

	/// <summary>Kept in one plain file in the working folder, so that a save outlives the run.</summary>
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName)) {
							string[] part = line.Split('\t');
							prefs[part[1]] = part[0] == "i" ? int.Parse(part[2], CultureInfo.InvariantCulture)
								: part[0] == "f" ? (object)float.Parse(part[2], CultureInfo.InvariantCulture) : part[2];
						}
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			object value;
			return Prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f) {
			object value;
			return Prefs.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "") {
			object value;
			return Prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Set(key, value);
		}

		public static void SetFloat(string key, float value) {
			Set(key, value);
		}

		public static void SetString(string key, string value) {
			Set(key, value);
		}

		public static bool HasKey(string key) {
			return Prefs.ContainsKey(key);
		}

		public static void DeleteAll() {
			Prefs.Clear();
			Save();
		}

		static void Set(string key, object value) {
			Prefs[key] = value;
			Save();
		}

		static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Prefs)
				lines.Add((pair.Value is int ? "i" : pair.Value is float ? "f" : "s") + "\t" + pair.Key + "\t"
					+ (pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : pair.Value.ToString()));
			File.WriteAllLines(FileName, lines);
		}
	}
}
