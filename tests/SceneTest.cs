// Each test starts from a cleared scene, time and PlayerPrefs, with the game's static state as at
// start-up; the scripts share that state, so the tests run one at a time.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	protected SceneTest() {
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		foreach (Type type in typeof(Game_Stats).Assembly.GetTypes()) {
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			if (type.TypeInitializer != null)
				type.TypeInitializer.Invoke(null, null);
		}
	}

	protected static GameObject Obj(string name, string tag = "Untagged", Transform parent = null) {
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.transform.parent = parent;
		return obj;
	}

	protected static T Add<T>(string name, string tag = "Untagged", Transform parent = null) where T : Component, new() {
		return Obj(name, tag, parent).AddComponent<T>();
	}

	protected static Text Label(string name, Transform parent = null, string text = "") {
		Text label = Add<Text>(name, "Untagged", parent);
		label.text = text;
		return label;
	}

	/// <summary>The "SoundObject" with every clip of Game_Sounds filled, each named after its field.</summary>
	protected static Game_Sounds Sounds() {
		Game_Sounds sounds = Add<Game_Sounds>("Sounds", "SoundObject");
		sounds.gameObject.AddComponent<AudioSource>();
		foreach (FieldInfo field in typeof(Game_Sounds).GetFields()) {
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(sounds, new AudioClip { name = field.Name });
			if (field.FieldType == typeof(AudioClip[]))
				field.SetValue(sounds, Enumerable.Range(0, ((AudioClip[])field.GetValue(sounds)).Length)
					.Select(i => new AudioClip { name = field.Name + i }).ToArray());
		}
		return sounds;
	}

	protected static AudioSource Speaker(string tag) {
		return Add<AudioSource>(tag, tag);
	}

	protected static string[] Played(AudioSource source) {
		return source.playedClips.Select(c => c == null ? null : c.name).ToArray();
	}

	protected static string[] Played(GameObject obj) {
		return obj.GetComponent<Animator>().playedStates.ToArray();
	}
}
