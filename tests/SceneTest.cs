// Each test starts from a cleared scene, time and PlayerPrefs, with the game's static state as at
// start-up; the scripts share that state, so the tests run one at a time.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest {
	static readonly Dictionary<FieldInfo, object> startValues = typeof(Game_Stats).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

	protected SceneTest() {
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		foreach (KeyValuePair<FieldInfo, object> start in startValues)
			start.Key.SetValue(null, start.Value);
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

	/// <summary>Gives each unset public GameObject field of a script an object named after the field.</summary>
	protected static void Fill(MonoBehaviour script) {
		foreach (FieldInfo field in script.GetType().GetFields())
			if (field.FieldType == typeof(GameObject) && field.GetValue(script) == null)
				field.SetValue(script, Obj(field.Name));
	}

	protected static Animator Animated(GameObject obj, bool enabled = true) {
		Animator animator = obj.AddComponent<Animator>();
		animator.enabled = enabled;
		return animator;
	}

	/// <summary>The Play scene's game logic with its labels, rooms, phone, move-button panels and fade.</summary>
	protected static Game_Logick Logick() {
		Sounds();
		Speaker("OtherSound");
		Game_Logick logick = Add<Game_Logick>("Game_Logick");
		Fill(logick);
		foreach (GameObject label in new[] { logick.NameNight, logick.NameZombies, logick.TextMoveButton })
			label.AddComponent<Text>();
		foreach (GameObject room in new[] { logick.isMedkit, logick.isPhone, logick.isWeaponCupboard, logick.isFridge, logick.isWorkshop,
			logick.isRadioStation, logick.isMiddle, logick.isUp })
			room.SetActive(false);
		inPhone phone = logick.RefreshPhone.AddComponent<inPhone>();
		phone.gameObject.SetActive(false);
		phone.LineMedikomend = Add<Image>("LineMedikomend").gameObject;
		phone.LineBeer = Add<Image>("LineBeer").gameObject;
		phone.TextMedikomend = Label("TextMedikomend").gameObject;
		phone.TextBeer = Label("TextBeer").gameObject;
		logick.Fade.AddComponent<Fade_Scene>();
		logick.Fade.AddComponent<Fade_Dead>().enabled = false;
		Animated(logick.Fade);
		return logick;
	}
}
