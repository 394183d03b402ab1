// The Play scene's other jobs: night start, move buttons, walking, stairs, camera, health,
// medkit and beer, resources.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Play scene tests. Each one builds its objects with the SceneTest helpers and drives them with
/// messages, input and simulated time.
/// </summary>
public class PlayTests : SceneTest {
	[Fact]
	public void NightStartSpawnsThePlayerAndShowsTheNightTheZombiesAndTheBuiltRooms() {
		// The prefab has x scale 2. The spawned player ends up at -2, so spawning flips it to face
		// the other way.
		GameObject prefab = EngineHost.Prefab(Obj("Player", "Player"));
		prefab.transform.localScale = new Vector3(2f, 1f, 1f);
		Add<Instantiate_Player>("Instantiate_Player").PlayerPrefab = prefab;
		Add<Camera_MoveInPlayer>("Camera");
		Game_Stats.Night = 3;
		Game_Stats.lastZombie = 24;
		Game_Stats.dieZombie = 5;
		Game_Stats.Player_cur_Health = 100;
		Game_Stats.Bulding_Second_Stage = 1;
		Game_Stats.Bulding_Phone = 1;
		Game_Stats.Medikomends = 4;
		Game_Logick logick = Logick();

		EngineHost.Frame();

		GameObject player = GameObject.FindWithTag("Player");
		Assert.Equal(new Vector3(0f, 2.2f, 0f), player.transform.position);
		Assert.Equal(-2f, player.transform.localScale.x);
		Assert.Equal("Night: 3", logick.NameNight.GetComponent<Text>().text);
		Assert.Equal("Zombies: 43", logick.NameZombies.GetComponent<Text>().text);
		Assert.Equal(new[] { "Other_Start_Night" }, Played(GameObject.FindWithTag("OtherSound").GetComponent<AudioSource>()));
		// With the second stage built, the middle floor shows and the lower lock hides. The third
		// stage is not built, so the upper floor stays hidden and the middle lock stays. The phone
		// shows, but the unbought medkit does not.
		Assert.True(logick.isMiddle.activeSelf && logick.isPhone.activeSelf);
		Assert.False(logick.LockDoor_1.activeSelf || logick.isMedkit.activeSelf || logick.isUp.activeSelf);
		Assert.True(logick.LockDoor_2.activeSelf);
		Assert.Equal("4", logick.RefreshPhone.GetComponent<inPhone>().TextMedikomend.GetComponent<Text>().text);
		// With no MoveButton saved, night start writes 1 and shows the Left setting.
		Assert.Equal(1, PlayerPrefs.GetInt("MoveButton"));
		Assert.Equal("Moving Buttons: Left", logick.TextMoveButton.GetComponent<Text>().text);
		Assert.True(logick.Setting_MoveButton_LEFT.activeSelf);
		Assert.False(logick.Setting_MoveButton_MIDDLE.activeSelf || logick.Setting_MoveButton_RIGHT.activeSelf);
	}

	[Fact]
	public void MoveButtonSettingIsSavedAndShownAndReadBackNextNight() {
		Game_Stats.Player_cur_Health = 100;
		Game_Logick logick = Logick();
		EngineHost.Frame();
		GameObject[] panels = { logick.Setting_MoveButton_LEFT, logick.Setting_MoveButton_MIDDLE, logick.Setting_MoveButton_RIGHT };

		logick.Activate_MoveButton_MIDDLE();
		Assert.Equal(2, PlayerPrefs.GetInt("MoveButton"));
		Assert.Equal("Moving Button: Sides", logick.TextMoveButton.GetComponent<Text>().text);
		Assert.Equal(new[] { false, true, false }, panels.Select(p => p.activeSelf));
		logick.Activate_MoveButton_LEFT();
		Assert.Equal(new[] { true, false, false }, panels.Select(p => p.activeSelf));
		logick.Activate_MoveButton_RIGHT();
		Assert.Equal(3, PlayerPrefs.GetInt("MoveButton"));
		Assert.Equal("Moving Button: Right", logick.TextMoveButton.GetComponent<Text>().text);
		Assert.Equal(new[] { false, false, true }, panels.Select(p => p.activeSelf));

		// After the reset only the saved MoveButton value of 3 carries over. Night start reads it
		// into Game_Stats.MoveButtonPos and shows the Right panel.
		EngineHost.Reset();
		logick = Logick();
		EngineHost.Frame();
		Assert.Equal(3, Game_Stats.MoveButtonPos);
		Assert.Equal("Moving Buttons: Right", logick.TextMoveButton.GetComponent<Text>().text);
		Assert.True(logick.Setting_MoveButton_RIGHT.activeSelf && !logick.Setting_MoveButton_LEFT.activeSelf);
	}

	[Fact]
	public void WalkingMovesWhileTheButtonIsHeldAndStopsShortOfTheBarricadesAndTheWalls() {
		// The barricades stand at x -10 and 10 on the ground floor, y 2.2.
		Obj("Left", "Barricade_Left").transform.position = new Vector3(-10f, 2.2f, 0f);
		Obj("Right", "Barricade_Right").transform.position = new Vector3(10f, 2.2f, 0f);
		GameObject player = Obj("Player", "Player");
		player.transform.position = new Vector3(0f, 2.2f, 0f);
		Animator animator = Animated(player);
		animator.Play("Player_Idle_Small");
		Player_Move move = player.AddComponent<Player_Move>();
		move.Speed = 5f;
		move.ground = Obj("Ground", "Untagged", player.transform).transform;
		EnterMouseOnObject right = Add<EnterMouseOnObject>("Right"), left = Add<EnterMouseOnObject>("Left");
		EngineHost.Frame();

		// Entering a move button sets IsNOTAttack. Walking starts only once the mouse is also
		// held.
		right.OnPointerEnter(new PointerEventData());
		Assert.True(Game_Stats.IsNOTAttack);
		Input.PressMouse();
		EngineHost.Frame();
		// One frame at speed 5 moves 0.1, which means a 0.02 s frame. Facing right makes the x
		// scale negative and plays Player_Run.
		Assert.Equal(0.1f, player.transform.position.x, 4);
		Assert.True(player.transform.localScale.x < 0f);
		Assert.Equal("Player_Run", animator.playedStates.Last());
		EngineHost.RunSeconds(3f);
		// Walking right stops near x 7, about 3 short of the barricade at 10; walking left stops
		// at the mirror point near -7.
		Assert.InRange(player.transform.position.x, 6.9f, 7.11f);

		right.OnPointerExit(new PointerEventData());
		left.OnPointerEnter(new PointerEventData());
		EngineHost.RunSeconds(5f);
		Assert.True(player.transform.localScale.x > 0f);
		Assert.InRange(player.transform.position.x, -7.11f, -6.9f);

		// Moving the player up to y 5.3 changes the right-hand stop to about 8.5.
		player.transform.position = new Vector3(0f, 5.3f, 0f);
		left.OnPointerExit(new PointerEventData());
		right.OnPointerEnter(new PointerEventData());
		EngineHost.RunSeconds(3f);
		Assert.InRange(player.transform.position.x, 8.5f, 8.61f);
		right.OnPointerExit(new PointerEventData());
		// Leaving the button stops the walk at once, even with the mouse still held.
		EngineHost.Frame();
		Assert.InRange(player.transform.position.x, 8.5f, 8.61f);

		// With the mouse released, the player turns toward the pointer. Screen x 100 gives a
		// positive x scale, as when walking left, and x 1200 a negative one; the idle animation
		// returns.
		Input.ReleaseMouse();
		Input.mousePosition = new Vector3(100f, 300f, 0f);
		EngineHost.Frame();
		Assert.True(player.transform.localScale.x > 0f);
		Input.mousePosition = new Vector3(1200f, 300f, 0f);
		EngineHost.Frame();
		Assert.True(player.transform.localScale.x < 0f);
		Assert.Equal("Player_Idle_Small", animator.playedStates.Last());
	}

	[Fact]
	public void StairsMoveThePlayerBetweenTheFloorsOnAClickAfterTheEnterMessage() {
		GameObject player = Obj("Player", "Player");
		player.transform.position = new Vector3(1f, 2.2f, 0f);
		// Each stair button is a child named Up or Down under a door object whose name gives the
		// two floors it joins.
		string[][] stairs = { new[] { "Door_Lv-1:Lv-2", "Up" }, new[] { "Door_Lv-2:Lv-3", "Up" },
			new[] { "Door_Lv-3:Lv-2", "Down" }, new[] { "Door_Lv-2:Lv-1", "Down" } };
		GameObject[] buttons = stairs.Select(s => Obj(s[1], "Untagged", Obj(s[0]).transform)).ToArray();
		foreach (GameObject button in buttons) {
			button.AddComponent<UpDownPlayer>();
			button.AddComponent<AudioSource>();
			button.AddComponent<CircleCollider2D>();
		}
		EngineHost.Frame();

		// Without an OnMouseEnter first, a held click over the button neither moves the player nor
		// disables its collider.
		Input.PressMouse();
		buttons[0].SendMessage("OnMouseOver");
		Assert.Equal(2.2f, player.transform.position.y);
		Assert.True(buttons[0].GetComponent<CircleCollider2D>().enabled);

		// The floors sit at y 2.2, 5.3 and 8.4. The buttons are used up, up, down, down, so the
		// player ends back at 2.2 with x unchanged.
		float[] floors = { 5.3f, 8.4f, 5.3f, 2.2f };
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i].SendMessage("OnMouseEnter");
			buttons[i].SendMessage("OnMouseOver");
			Assert.Equal(new Vector3(1f, floors[i], 0f), player.transform.position);
			Assert.Single(buttons[i].GetComponent<AudioSource>().playedClips);
			// Each use plays one sound and disables that button's collider.
			Assert.False(buttons[i].GetComponent<CircleCollider2D>().enabled);
		}
		Assert.True(Game_Stats.IsNOTAttack);
	}

	[Fact]
	public void CameraFollowsThePlayerOnXOnly() {
		GameObject player = Obj("Player", "Player");
		player.transform.position = new Vector3(4f, 2.2f, 0f);
		Camera_MoveInPlayer follow = Add<Camera_MoveInPlayer>("Camera");
		follow.Speed = 1f;
		follow.transform.position = new Vector3(0f, 1f, -10f);
		EngineHost.Frame();
		// After one frame the camera has moved only part of the way toward x 4. After ten seconds
		// it has caught up, with y and z never changing.
		Assert.InRange(follow.transform.position.x, 0.01f, 3.9f);
		EngineHost.RunSeconds(10f);
		Assert.Equal(4f, follow.transform.position.x, 2);
		Assert.Equal(1f, follow.transform.position.y);
		Assert.Equal(-10f, follow.transform.position.z);
	}

	[Fact]
	public void HealthRegeneratesAfterDamageAndFullExperienceBecomesAPoint() {
		Player_Parametr parametr = Add<Player_Parametr>("Player_Parametr");
		Fill(parametr);
		parametr.Health.AddComponent<Text>();
		parametr.Parametr.AddComponent<Text>();
		Image healthBar = parametr.Bar_Health.AddComponent<Image>(), xpBar = parametr.Bar_Parametr.AddComponent<Image>();
		Animator warning = Animated(parametr.Image_Health, false), levelUp = Animated(parametr.Image_Parametr, false);
		Game_Stats.Player_Health = Game_Stats.Player_cur_Health = 100;
		Game_Stats.Parametr_Health = 2;
		// At the first frame, 150 XP becomes one point and leaves 30, so a point costs 120 XP
		// here. That is why the XP bar later shows 30 / 120 = 0.25.
		Game_Stats.Player_cur_XP = 150;
		EngineHost.Frame();
		Assert.Equal(1, Game_Stats.Parametr_Point);
		Assert.Equal(30f, Game_Stats.Player_cur_XP);
		Assert.True(levelUp.enabled);
		Assert.Equal(new[] { "Image_On" }, levelUp.playedStates);

		// Healing waits. At 6.6 s after the drop to 5 nothing has healed and the warning image
		// plays Image_On; by 6.8 s health is 8.
		Game_Stats.Player_cur_Health = 5;
		EngineHost.RunSeconds(6.6f);
		Assert.Equal(5f, Game_Stats.Player_cur_Health);
		Assert.True(warning.enabled);
		Assert.Equal("Image_On", warning.playedStates.First());
		EngineHost.RunSeconds(0.2f);
		Assert.Equal(8f, Game_Stats.Player_cur_Health);
		EngineHost.Frame();
		Assert.Equal("8/100", parametr.Health.GetComponent<Text>().text);
		// The health bar is cur / max: 8 of 100 gives 0.08.
		Assert.Equal(0.08f, healthBar.fillAmount, 4);
		Assert.Equal(0.25f, xpBar.fillAmount, 4);
		Assert.Equal("1", parametr.Parametr.GetComponent<Text>().text);

		// 99 heals to exactly 100, because regeneration stops at Player_Health.
		Game_Stats.Player_cur_Health = 99;
		EngineHost.RunSeconds(6.8f);
		Assert.Equal(100f, Game_Stats.Player_cur_Health);
	}

	[Fact]
	public void MedkitHealsForOneMedicineAndOtherwiseSaysWhy() {
		Sounds();
		AudioSource sound = Speaker("PlayerSound");
		Player_UseMedkit medkit = Add<Player_UseMedkit>("Medkit");
		medkit.Obj_Message = Label("Message").gameObject;
		Animator message = Animated(medkit.Obj_Message, false);
		Game_Stats.Player_Health = 100;
		Game_Stats.Player_cur_Health = 60;
		Game_Stats.Medikomends = 2;
		EngineHost.Frame();

		// Same hover-then-press pattern as the home elements. One medicine heals 25, capped at the
		// maximum: 60 → 85, then 85 → 100.
		medkit.SendMessage("OnMouseEnter");
		Input.PressMouse();
		EngineHost.Frame();
		Assert.Equal(85f, Game_Stats.Player_cur_Health);
		Assert.Equal(1, Game_Stats.Medikomends);
		Assert.Equal(new[] { "Home_Medkit" }, Played(sound));
		medkit.UseMedkit();
		Assert.Equal(100f, Game_Stats.Player_cur_Health);
		Assert.Equal(0, Game_Stats.Medikomends);

		string Say() {
			medkit.UseMedkit();
			return medkit.Obj_Message.GetComponent<Text>().text;
		}
		// The message depends on both conditions: full health with no medicine, missing health
		// with no medicine, or full health with medicine left. In the last case the medicine is
		// kept.
		Assert.Equal("Health is full. Medication is not.", Say());
		Assert.True(message.enabled);
		Assert.Equal("Show_Message", message.playedStates.Last());
		Game_Stats.Player_cur_Health = 50;
		Assert.Equal("Medication is not. Buy medicines.", Say());
		Game_Stats.Player_cur_Health = 100;
		Game_Stats.Medikomends = 1;
		Assert.Equal("Health is full.", Say());
		Assert.Equal(1, Game_Stats.Medikomends);
	}

	[Fact]
	public void BeerStartsAThirtySecondEffectForOneBeerAndOtherwiseSaysWhy() {
		Game_Stats.Player_cur_Health = Game_Stats.Player_Health = 100;
		Game_Logick logick = Logick();
		AudioSource sound = Speaker("PlayerSound");
		Player_useBeers beer = Add<Player_useBeers>("Beer");
		beer.Obj_Message = Label("Message").gameObject;
		Animated(beer.Obj_Message, false);
		Game_Stats.Beers = 1;
		EngineHost.Frame();

		// Hover and press drink one beer, start BeerEffect and play Home_Frige on the player
		// speaker.
		beer.SendMessage("OnMouseEnter");
		Input.PressMouse();
		EngineHost.Frame();
		Assert.True(Game_Stats.BeerEffect);
		Assert.Equal(0, Game_Stats.Beers);
		Assert.Equal(new[] { "Home_Frige" }, Played(sound));

		string Say() {
			beer.UseBeer();
			return beer.Obj_Message.GetComponent<Text>().text;
		}
		// While the effect runs, another drink is refused even with a beer in stock, and the beer
		// is kept.
		Assert.Equal("You have drunk. Beers is not.", Say());
		Game_Stats.Beers = 1;
		Assert.Equal("You have drunk.", Say());
		Assert.Equal(1, Game_Stats.Beers);
		// The effect lasts 30 s: it is still on at 29.9 s and off by 30.1 s, after which having no
		// beers gives the buy message.
		EngineHost.RunSeconds(29.9f);
		Assert.True(Game_Stats.BeerEffect);
		EngineHost.RunSeconds(0.2f);
		Assert.False(Game_Stats.BeerEffect);
		Game_Stats.Beers = 0;
		Assert.Equal("Beers is not. Buy beers.", Say());
	}

	[Fact]
	public void ResourcesShowMoneyAndSpares() {
		Play_Resource resource = Add<Play_Resource>("Resource");
		resource.Money = Label("Money").gameObject;
		resource.Spares = Label("Spares").gameObject;
		Game_Stats.Money = 120;
		Game_Stats.Spares = 7;
		// One frame writes Money and Spares into their labels as plain numbers.
		EngineHost.Frame();
		Assert.Equal("120", resource.Money.GetComponent<Text>().text);
		Assert.Equal("7", resource.Spares.GetComponent<Text>().text);
	}
}
