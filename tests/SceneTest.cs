// Each test starts from a cleared scene, time and PlayerPrefs, with the game's static state as at
// start-up; the scripts share that state, so the tests run one at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives scene tests a fresh start and ready-made scene pieces. The constructor runs before each
/// test and restores every writable static field of the game assembly to the value captured when
/// this class was first used. The helpers build objects, components and prefabs, and wire the
/// scripts' public fields by reflection. Larger builders reuse the small ones, so a test calls only
/// the builders it needs and then drives frames through RunUntil. Played, TextOf and AssertClosed
/// read back clips, animator states and text for the assertions.
/// </summary>
public abstract class SceneTest {
	/// <summary>
	/// Captured once, when the class is first initialised, so these are the values the game's
	/// static fields had before any test ran. Const and readonly fields are left out, and only the
	/// remaining fields are written back.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> startValues = typeof(Game_Stats).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

	protected SceneTest() {
		// Runs before the statics are written back, so each test starts from a reset host, empty
		// PlayerPrefs and start-up static values together.
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		foreach (KeyValuePair<FieldInfo, object> start in startValues)
			start.Key.SetValue(null, start.Value);
	}

	/// <summary>
	/// The tag defaults to "Untagged". A null parent leaves the object at the root of the scene.
	/// </summary>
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
		// Scripts can find this object by its "SoundObject" tag, and its own AudioSource sits
		// beside the clip fields.
		Game_Sounds sounds = Add<Game_Sounds>("Sounds", "SoundObject");
		sounds.gameObject.AddComponent<AudioSource>();
		foreach (FieldInfo field in typeof(Game_Sounds).GetFields()) {
			// Each clip is named after its field, so Played can return readable names such as the
			// field's own name.
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(sounds, new AudioClip { name = field.Name });
			// The array keeps the length of its initial value, so that value must not be null. For
			// example, a three-element array field X becomes clips X0, X1 and X2.
			if (field.FieldType == typeof(AudioClip[]))
				field.SetValue(sounds, Enumerable.Range(0, ((AudioClip[])field.GetValue(sounds)).Length)
					.Select(i => new AudioClip { name = field.Name + i }).ToArray());
		}
		return sounds;
	}

	protected static AudioSource Speaker(string tag) {
		// The name and the tag are both set to the tag, so a lookup by either one finds this
		// speaker.
		return Add<AudioSource>(tag, tag);
	}

	protected static string[] Played(AudioSource source) {
		// Lists the clips in the order they were played. A null clip stays in the list as null.
		return source.playedClips.Select(c => c == null ? null : c.name).ToArray();
	}

	protected static string[] Played(GameObject obj) {
		// The object must have an Animator, or GetComponent returns null and this call throws.
		return obj.GetComponent<Animator>().playedStates.ToArray();
	}

	/// <summary>Gives each unset public GameObject field of a script an object named after the field.</summary>
	protected static void Fill(MonoBehaviour script) {
		// Only public GameObject fields that are still null are filled. A test can set some fields
		// first, and Fill keeps them.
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
		// After Fill, every GameObject field holds an object, so the lines below can add
		// components to those fields without checking for null.
		Fill(logick);
		foreach (GameObject label in new[] { logick.NameNight, logick.NameZombies, logick.TextMoveButton })
			label.AddComponent<Text>();
		// All rooms start inactive.
		foreach (GameObject room in new[] { logick.isMedkit, logick.isPhone, logick.isWeaponCupboard, logick.isFridge, logick.isWorkshop,
			logick.isRadioStation, logick.isMiddle, logick.isUp })
			room.SetActive(false);
		// The phone's line and text objects are made as separate root objects and assigned after
		// the phone is deactivated.
		inPhone phone = logick.RefreshPhone.AddComponent<inPhone>();
		phone.gameObject.SetActive(false);
		phone.LineMedikomend = Add<Image>("LineMedikomend").gameObject;
		phone.LineBeer = Add<Image>("LineBeer").gameObject;
		phone.TextMedikomend = Label("TextMedikomend").gameObject;
		phone.TextBeer = Label("TextBeer").gameObject;
		logick.Fade.AddComponent<Fade_Scene>();
		// Fade_Dead is present but disabled, while Fade_Scene and the animator stay enabled.
		logick.Fade.AddComponent<Fade_Dead>().enabled = false;
		Animated(logick.Fade);
		return logick;
	}

	/// <summary>Runs frames until the condition holds, for at most the given time.</summary>
	protected static void RunUntil(Func<bool> condition, float seconds) {
		// The frame budget is seconds divided by the fixed step, cut down to a whole number. For
		// example, 1 second at a 0.02 step gives 50 frames. The condition is checked before each
		// frame, so the loop stops as soon as it holds. If seconds is below one step, no frame
		// runs and the condition must already hold.
		for (int frames = (int)(seconds / Time.fixedDeltaTime); frames > 0 && !condition(); frames--)
			EngineHost.Frame();
		Assert.True(condition());
	}

	protected static GameObject Prefab(string name, string tag, params Type[] components) {
		GameObject prefab = EngineHost.Prefab(Obj(name, tag));
		foreach (Type type in components)
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(prefab, null);
		return prefab;
	}

	/// <summary>Sounds, the scene's speakers and camera, the player with the gun models and the bullet, and the ammunition HUD.</summary>
	protected static Play_Ammunity Armed() {
		Sounds();
		foreach (string tag in new[] { "OtherSound", "EnemySound", "PlayerSound" })
			Speaker(tag);
		// The camera stands at the player's height of 2.2, 10 units back on z.
		GameObject camera = Obj("Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 2.2f, -10f);
		GameObject player = Obj("Player", "Player");
		player.transform.position = new Vector3(0f, 2.2f, 0f);
		player.AddComponent<AudioSource>();
		Player_Attack attack = player.AddComponent<Player_Attack>();
		// Builds the chain Player, then RotatePoint, then SetGun, then a "GUN"-tagged Gun object.
		attack.RotatePoint = Obj("RotatePoint", "Untagged", player.transform);
		attack.SetGun = Obj("SetGun", "Untagged", attack.RotatePoint.transform);
		attack.SetGun.transform.position = new Vector3(0.5f, 2.2f, 0f);
		Obj("Gun", "GUN", attack.SetGun.transform);
		// Every public field whose name starts with "Weapon_" gets its own "GUN"-tagged prefab,
		// each with an AttackZone child placed at x 0.4.
		foreach (FieldInfo field in typeof(Player_Attack).GetFields().Where(f => f.Name.StartsWith("Weapon_"))) {
			GameObject gun = Prefab(field.Name, "GUN");
			Obj("AttackZone", "Untagged", gun.transform).transform.position = new Vector3(0.4f, 0f, 0f);
			field.SetValue(attack, gun);
		}
		attack.GunLight = Prefab("GunLight", "GunLight");
		GameObject bullet = Prefab("Bullet", "Bullet", typeof(Rigidbody2D), typeof(Player_Patron_Damage));
		// The attack script holds the bullet prefab's Rigidbody2D, and the damage script on the
		// same prefab gets the effect prefabs below.
		attack.Bullet = bullet.GetComponent<Rigidbody2D>();
		Player_Patron_Damage damage = bullet.GetComponent<Player_Patron_Damage>();
		damage.Blood = Prefab("Blood", "Blood", typeof(Instantiate_Blood_or_Boom));
		damage.Boom = Prefab("Boom", "Boom", typeof(Instantiate_Blood_or_Boom));
		damage.DamageText = Prefab("DamageText", "DamageText", typeof(TextMesh), typeof(UpText));
		damage.DoubleDamageText = Prefab("DoubleDamageText", "DoubleDamageText", typeof(TextMesh), typeof(UpText));
		// Both damage-text prefabs get the same rise speed of 2.
		damage.DamageText.GetComponent<UpText>().Speed = damage.DoubleDamageText.GetComponent<UpText>().Speed = 2;
		Play_Ammunity ammunity = Add<Play_Ammunity>("Ammunity");
		ammunity.Ammunity = Label("AmmunityText").gameObject;
		ammunity.Bar = Add<Image>("AmmunityBar").gameObject;
		return ammunity;
	}

	/// <summary>The two barricades at -x and x on the ground floor, ten level sprites each, and their warnings.</summary>
	protected static Game_Barricade[] Barricades(float x) {
		// Both warning objects carry disabled animators.
		Animated(Obj("Attention_LEFT", "Attention_LEFT"), false);
		Animated(Obj("Attention_RIGHT", "Attention_RIGHT"), false);
		// Mirrored about the origin: for example, Barricades(5) puts the left barricade at x -5
		// and the right one at x 5.
		return new[] { Barricade("Left_Barricade", "Barricade_Left", -x), Barricade("Right_Barricade", "Barricade_Right", x) };
	}

	static Game_Barricade Barricade(string name, string tag, float x) {
		Game_Barricade barricade = Add<Game_Barricade>(name, tag);
		barricade.transform.position = new Vector3(x, 2.2f, 0f);
		barricade.gameObject.AddComponent<SpriteRenderer>();
		barricade.Bar = Obj("Bar", "Untagged", barricade.transform).transform;
		barricade.Empty_Barricade = new Sprite { name = "Empty" };
		// Level_1 to Level_10 sit at indices 0 to 9.
		barricade.Barricade_Level_Sprite = Enumerable.Range(1, 10).Select(i => new Sprite { name = "Level_" + i }).ToArray();
		return barricade;
	}

	protected static GameObject ZombiePrefab() {
		GameObject zombie = Prefab("Zombie", "Enemy", typeof(Enemy_Stats), typeof(Enemy_Move), typeof(Enemy_Attack), typeof(BoxCollider2D));
		Enemy_Stats stats = zombie.GetComponent<Enemy_Stats>();
		stats.Head = Obj("Head", "Untagged", zombie.transform);
		stats.Head.AddComponent<SpriteRenderer>();
		stats.Heads = new[] { new Sprite { name = "Head_1" }, new Sprite { name = "Head_2" } };
		// One second between zombie attacks.
		zombie.GetComponent<Enemy_Attack>().AttackTime = 1f;
		Animated(Obj("Body", "Untagged", zombie.transform));
		return zombie;
	}

	/// <summary>The child at the path below the object, made where it is missing.</summary>
	protected static GameObject Child(GameObject parent, string path) {
		// Walks the slash-separated path one name at a time and creates any link that is missing.
		// For example, "Panel/Title" with neither present makes Panel under the parent, then Title
		// under Panel.
		foreach (string name in path.Split('/')) {
			Transform child = parent.transform.FindChild(name);
			parent = child != null ? child.gameObject : Obj(name, "Untagged", parent.transform);
		}
		return parent;
	}

	protected static Text Label(GameObject parent, string path, string text = "") {
		Text label = Child(parent, path).AddComponent<Text>();
		label.text = text;
		return label;
	}

	protected static string TextOf(GameObject parent, string path) {
		// The object at the path must already carry a Text component.
		return Child(parent, path).GetComponent<Text>().text;
	}

	protected static void SturdyBarricades() {
		// Both barricades are set to level 1 with 50 of 50 health.
		Game_Stats.Barricade_L_Level = Game_Stats.Barricade_R_Level = 1;
		Game_Stats.Barricade_L_Health = Game_Stats.Barricade_R_Health = 50;
		Game_Stats.Barricade_L_cur_Health = Game_Stats.Barricade_R_cur_Health = 50;
	}

	/// <summary>A home panel with its animator, its object fields filled, and the shadow, in-play panel and click element it hands back.</summary>
	protected static T HomePanel<T>() where T : MonoBehaviour, new() {
		T panel = Add<T>(typeof(T).Name);
		Animated(panel.gameObject);
		Fill(panel);
		// Any of these four names that the panel type lacks is skipped. The fields that exist must
		// be GameObject fields, which Fill has already given objects.
		foreach (string name in new[] { "Shadow", "InPlay", "CircleCollider", "Bed" }) {
			FieldInfo field = typeof(T).GetField(name);
			if (field == null)
				continue;
			GameObject obj = (GameObject)field.GetValue(panel);
			Animated(obj);
			// The collider starts disabled, so AssertClosed can see it turned back on.
			if (name == "CircleCollider" || name == "Bed")
				obj.AddComponent<CircleCollider2D>().enabled = false;
		}
		return panel;
	}

	/// <summary>Close's common part: off clips, the click element's collider back on, moving and shooting given back.</summary>
	protected static void AssertClosed(MonoBehaviour panel, string offClip, GameObject clickElement) {
		// Checks the last animator state of the panel, its shadow and its in-play object, then
		// checks that both Game_Stats flags are false.
		Assert.Equal(offClip, Played(panel.gameObject).Last());
		Assert.Equal("Shadow_Off", Played((GameObject)panel.GetType().GetField("Shadow").GetValue(panel)).Last());
		Assert.Equal("inPlay_On", Played((GameObject)panel.GetType().GetField("InPlay").GetValue(panel)).Last());
		Assert.True(clickElement.GetComponent<CircleCollider2D>().enabled);
		Assert.False(Game_Stats.IsMovementPlayer || Game_Stats.IsNOTAttack);
	}
}
