// Plain stand-in for the Unity engine, not the engine: no rendering, physics world, sound output or
// input device. Holds the build order and what each scene holds, for Application.LoadLevel.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		static readonly List<string> buildOrder = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string current = "";
		internal static string pending;

		/// <summary>For the host: the scenes by build index.</summary>
		public static void SetBuildOrder(params string[] scenes) {
			buildOrder.Clear();
			buildOrder.AddRange(scenes);
		}

		/// <summary>For the host: builds the scene's objects each time it is loaded.</summary>
		public static void Register(string scene, Action build) {
			builders[scene] = build;
		}

		internal static int IndexOf(string scene) {
			return buildOrder.IndexOf(scene);
		}

		internal static string NameOf(int index) {
			return buildOrder[index];
		}

		internal static void Enter(string scene) {
			current = scene;
			Action build;
			if (builders.TryGetValue(scene, out build))
				build();
		}

		internal static void Reset() {
			buildOrder.Clear();
			builders.Clear();
			current = "";
			pending = null;
		}
	}
}
