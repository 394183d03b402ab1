// The menu scene's jobs: scene routing, new game, continue, menu buttons, lightning and music.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Menu tests. Menu() keeps the plate and the confirmation dialog in fields so the assertions can
/// check their animations and visibility.
/// </summary>
public class MenuTests : SceneTest {
	GameObject plate, areYouSure;

	/// <summary>
	/// Builds a Game_Menu with an animated plate and a hidden AreYouSure dialog. Call it before
	/// using plate or areYouSure.
	/// </summary>
	Game_Menu Menu() {
		plate = Obj("Menu_Plate");
		plate.AddComponent<Animator>();
		areYouSure = Obj("AreYouSure");
		areYouSure.SetActive(false);
		Game_Menu menu = Add<Game_Menu>("Menu");
		menu.objectAnimation = plate;
		menu.OpenAreYouSure = areYouSure;
		return menu;
	}

	[Fact]
	public void SceneRoutingSendsAFirstRunToTheTutorialThenToPlayAndOtherwiseToTheNextScene() {
		// The build order fixes the scene indices; Play is index 2, which the loadedLevel check
		// depends on.
		SceneManager.SetBuildOrder("Menu", "Educate", "Play", "Dead_Final", "Win_Final");
		LoadNextLevel tutorial = null;
		SceneManager.Register("Menu", () => Add<LoadNextLevel>("LoadNextLevel"));
		SceneManager.Register("Educate", () => tutorial = Add<LoadNextLevel>("LoadNextLevel"));
		Application.LoadLevel("Menu");
		// With no finished tutorial saved, the Menu scene's LoadNextLevel reaches Educate within
		// two frames. The Educate scene's LoadNextLevel then moves on to Play one frame later.
		EngineHost.RunFrames(2);
		Assert.Equal("Educate", Application.loadedLevelName);
		EngineHost.Frame();
		Assert.Equal("Play", Application.loadedLevelName);
		Assert.Equal(2, Application.loadedLevel);

		// After EducateContinue, loading Menu ends in Play instead of Educate.
		tutorial.EducateContinue();
		Application.LoadLevel("Menu");
		EngineHost.RunFrames(2);
		Assert.Equal("Play", Application.loadedLevelName);
	}

	[Fact]
	public void NewGameWritesTheStartingValuesAndAsksFirstWhenASaveWasStarted() {
		Game_Menu menu = Menu();
		Game_Stats.Money = 70;
		Game_Stats.BeerEffect = true;
		// Nothing has been saved yet, so OnNewGame writes the starting values at once and hides
		// the plate without asking.
		menu.OnNewGame();

		// Starting values: night 1, lastZombie 20, FN owned at level 1 with every other gun at 0,
		// three medicines and three beers, and no money, spares or rooms.
		Assert.Equal(new[] { 1, 20, 1, 0, 0, 0, 3, 3, 0, 0, 0 }, new[] { Game_Stats.Night, Game_Stats.lastZombie, Game_Stats.is_FN_Level,
			Game_Stats.is_Glock_Level, Game_Stats.is_DSR_Level, Game_Stats.Parametr_Damage, Game_Stats.Medikomends, Game_Stats.Beers,
			Game_Stats.Money, Game_Stats.Spares, Game_Stats.Bulding_Second_Stage });
		Assert.True(Game_Stats.is_FN && !Game_Stats.BeerEffect);
		// Barricades start at level 1 with 50 health, and the player starts at 100 health with no
		// XP.
		Assert.Equal(new[] { 1, 50, 50, 100, 100, 0 }, new[] { Game_Stats.Barricade_L_Level, Game_Stats.Barricade_R_cur_Health,
			Game_Stats.Barricade_R_Health, Game_Stats.Player_Health, Game_Stats.Player_cur_Health, Game_Stats.Player_cur_XP }.Select(v => (int)v));
		Assert.Equal("FN", PlayerPrefs.GetString("NowGun"));
		// The same values are written to PlayerPrefs, and the current gun is saved as FN.
		Assert.Equal(new[] { 1, 20, 1, 0, 0, 1, 0, 3, 3, 0, 0, 0, 0 }, new[] { "Night", "lastZombie", "FN_Level", "Storm_Level",
			"Parametr_Health", "Barricade_R_Level", "Bulding_Radio_Station", "Medikomends", "Beers", "Money", "Spares",
			"KilledZombies", "EducationContinue" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(new[] { 50f, 50f, 100f, 0f }, new[] { "Barricade_L_Health", "Barricade_L_cur_Health", "Player_cur_Health",
			"Player_cur_XP" }.Select(k => PlayerPrefs.GetFloat(k)));
		Assert.Contains("Menu_Plate_Hide", Played(plate));
		Assert.False(areYouSure.activeSelf);

		// A save at night 2 with the tutorial done makes OnNewGame only open AreYouSure.
		// Game_Stats, the saved kill count and the plate stay untouched until StartNewGame.
		PlayerPrefs.SetInt("Night", 2);
		PlayerPrefs.SetInt("EducationContinue", 1);
		Game_Stats.Night = 2;
		PlayerPrefs.SetInt("KilledZombies", Game_Stats.killedZombies = 57);
		PlayerPrefs.SetInt("dieZombie", Game_Stats.dieZombie = 30);
		int plays = Played(plate).Length;
		menu.OnNewGame();
		Assert.True(areYouSure.activeSelf);
		Assert.Equal(plays, Played(plate).Length);
		Assert.Equal(new[] { 2, 57, 57 }, new[] { Game_Stats.Night, Game_Stats.killedZombies, PlayerPrefs.GetInt("KilledZombies") });

		// Confirming resets both zombie counters in memory and in the save and writes night 1.
		// EducationContinue keeps its saved 1, and the plate hides.
		menu.StartNewGame();
		Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Game_Stats.killedZombies, PlayerPrefs.GetInt("KilledZombies"), Game_Stats.dieZombie,
			PlayerPrefs.GetInt("dieZombie") });
		Assert.Equal(1, PlayerPrefs.GetInt("Night"));
		Assert.Equal(1, PlayerPrefs.GetInt("EducationContinue"));
		Assert.Equal("Menu_Plate_Hide", Played(plate).Last());
	}

	[Fact]
	public void ContinueReadsEverySavedKeyBack() {
		Game_Menu menu = Menu();
		Game_Stats.Player_cur_Health = 100;
		// With EducationContinue unset, OnContinue loads nothing and plays no plate animation.
		menu.OnContinue();
		Assert.Equal(100f, Game_Stats.Player_cur_Health);
		Assert.Empty(Played(plate));

		PlayerPrefs.SetInt("EducationContinue", 1);
		PlayerPrefs.SetString("NowGun", "Uzi");
		PlayerPrefs.SetInt("Uzi_Level", 3);
		PlayerPrefs.SetInt("FN_Level", 2);
		PlayerPrefs.SetInt("Parametr_Health", 2);
		PlayerPrefs.SetInt("Parametr_Speed", 4);
		PlayerPrefs.SetInt("Barricade_R_Level", 5);
		PlayerPrefs.SetFloat("Barricade_R_Health", 250f);
		PlayerPrefs.SetFloat("Barricade_L_cur_Health", 12.5f);
		PlayerPrefs.SetInt("Bulding_Phone", 1);
		PlayerPrefs.SetInt("Beers", 7);
		PlayerPrefs.SetInt("Money", 321);
		PlayerPrefs.SetInt("Spares", 45);
		PlayerPrefs.SetInt("Parametr_Point", 2);
		PlayerPrefs.SetFloat("Player_cur_Health", 80f);
		PlayerPrefs.SetFloat("Player_cur_XP", 33f);
		PlayerPrefs.SetInt("Night", 4);
		PlayerPrefs.SetInt("lastZombie", 21);
		PlayerPrefs.SetInt("dieZombie", 10);
		// These flags are set in memory first so the test can show that OnContinue clears them:
		// NowGun Uzi leaves is_Uzi as the only gun flag.
		Game_Stats.BeerEffect = Game_Stats.is_FN = Game_Stats.is_DSR = true;

		menu.OnContinue();

		Assert.True(Game_Stats.is_Uzi);
		Assert.False(Game_Stats.is_FN || Game_Stats.is_DSR);
		Assert.False(Game_Stats.BeerEffect);
		Assert.Equal(new[] { 3, 2, 2, 4, 5, 1, 7, 321, 45, 2, 4, 21, 10 }, new[] { Game_Stats.is_Uzi_Level, Game_Stats.is_FN_Level,
			Game_Stats.Parametr_Health, Game_Stats.Parametr_Speed, Game_Stats.Barricade_R_Level, Game_Stats.Bulding_Phone, Game_Stats.Beers,
			Game_Stats.Money, Game_Stats.Spares, Game_Stats.Parametr_Point, Game_Stats.Night, Game_Stats.lastZombie, Game_Stats.dieZombie });
		// No Player_Health key was saved. 150 matches 100 plus 25 per point for the saved
		// Parametr_Health of 2, as in the bookcase test.
		Assert.Equal(new[] { 250f, 12.5f, 150f, 80f, 33f }, new[] { Game_Stats.Barricade_R_Health, Game_Stats.Barricade_L_cur_Health,
			Game_Stats.Player_Health, Game_Stats.Player_cur_Health, Game_Stats.Player_cur_XP });
		Assert.Equal("Menu_Plate_Hide", Played(plate).Single());
	}

	[Fact]
	public void MenuButtonsWipeTheSaveQuitOpenTheStoreAndClick() {
		Game_Menu menu = Menu();
		Game_Sounds sounds = Sounds();
		menu.StartNewGame();
		// MoveButton is set after StartNewGame. OnHelp is expected to delete it along with the
		// game keys.
		PlayerPrefs.SetInt("MoveButton", 2);
		menu.OnHelp();
		Assert.False(PlayerPrefs.HasKey("Night") || PlayerPrefs.HasKey("EducationContinue") || PlayerPrefs.HasKey("MoveButton"));

		menu.OnExit();
		Assert.True(Application.quitRequested);
		// Only the https scheme of the opened link is checked.
		menu.OnDownload();
		Assert.StartsWith("https://", Application.openedURL);

		sounds.PlaySound_inMenu();
		Assert.Equal(new[] { "Other_Click_Button" }, Played(sounds.GetComponent<AudioSource>()));
	}

	[Fact]
	public void LightningParksOffCameraThenStrikesEveryFiveToTwelveSeconds() {
		Menu_Lightning strikes = Add<Menu_Lightning>("Menu_Lightning");
		AudioSource thunder = strikes.gameObject.AddComponent<AudioSource>();
		GameObject bolt = Obj("Lightning");
		SpriteRenderer sprite = bolt.AddComponent<SpriteRenderer>();
		strikes.animator = bolt.AddComponent<Animator>();
		strikes.Lightning = bolt;
		strikes.Lightning_Sprits = new[] { new Sprite { name = "A" }, new Sprite { name = "B" } };
		strikes.Lightning_Audio = new[] { new AudioClip { name = "Thunder_1" }, new AudioClip { name = "Thunder_2" } };
		bolt.transform.position = new Vector3(3f, 4f, 0f);

		// At 4.9 s, before any strike, the bolt is parked at x 50 and z 1.1 with its y kept, and
		// no thunder has played.
		EngineHost.RunSeconds(4.9f);
		Assert.Equal(new Vector3(50f, 4f, 1.1f), bolt.transform.position);
		Assert.Empty(thunder.playedClips);

		// By 12.1 s at least one strike has happened, since the first one comes between 5 and 12
		// seconds.
		EngineHost.RunSeconds(7.2f);
		Assert.NotEmpty(thunder.playedClips);
		// Every played clip comes from Lightning_Audio and every sprite from Lightning_Sprits. The
		// bolt lands between x -4 and 0.35, and the animator plays one state per thunder clip.
		Assert.Subset(strikes.Lightning_Audio.ToHashSet(), thunder.playedClips.ToHashSet());
		Assert.Contains(sprite.sprite, strikes.Lightning_Sprits);
		Assert.InRange(bolt.transform.position.x, -4f, 0.35f);
		Assert.Equal(thunder.playedClips.Count, strikes.animator.playedStates.Count);
	}

	[Fact]
	public void MusicStartsOnceAndOutlivesSceneLoadsWhileASecondMusicObjectGoes() {
		SceneManager.SetBuildOrder("Menu", "Educate", "Play");
		// Each load of Menu builds a fresh sound object with Game_Play_Music, so the second load
		// puts a duplicate into the scene.
		SceneManager.Register("Menu", () => {
			Game_Sounds music = Sounds();
			music.GetComponent<AudioSource>().clip = new AudioClip { name = "Music" };
			music.gameObject.AddComponent<Game_Play_Music>();
		});
		Application.LoadLevel("Menu");
		EngineHost.RunFrames(2);
		GameObject first = GameObject.FindGameObjectWithTag("SoundObject");
		Assert.Equal(new[] { "Music" }, Played(first.GetComponent<AudioSource>()));

		Application.LoadLevel("Menu");
		EngineHost.RunFrames(2);
		// The duplicate is removed; the first object survives and does not restart its music.
		Assert.Same(first, GameObject.FindGameObjectsWithTag("SoundObject").Single());
		Assert.Single(first.GetComponent<AudioSource>().playedClips);
		// The first object also survives a load of Play, where nothing registers a sound object.
		Application.LoadLevel("Play");
		EngineHost.Frame();
		Assert.Same(first, GameObject.FindGameObjectWithTag("SoundObject"));
	}
}
