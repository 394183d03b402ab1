// The end of a night and of the game: the bed, death, the game-over screen and the final wave.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EndTests : SceneTest {
	public EndTests() {
		// xUnit builds a new instance for each test, so every test starts with these scene names
		// in this order.
		SceneManager.SetBuildOrder("Menu", "Educate", "Play", "Dead_Final", "Win_Final");
	}

	static inBed Bed() {
		Play_Ammunity ammunity = Armed();
		inBed bed = HomePanel<inBed>();
		bed.Obj_Message.AddComponent<Text>();
		Animated(bed.Obj_Message, false);
		bed.Fade.AddComponent<Fade_Scene>();
		// Fade_Sleep and Fade_Exit start disabled, so neither acts until AssertFadesTo switches
		// one on, as the end of its clip would.
		bed.Fade.AddComponent<Fade_Sleep>().enabled = false;
		bed.Fade.AddComponent<Fade_Exit>().enabled = false;
		Animated(bed.Fade);
		bed.SetRefreshGun = ammunity.gameObject;
		EngineHost.Frame();
		return bed;
	}

	/// <summary>The fade shown playing its clip; the clip's end switches its script on, which loads the scene.</summary>
	static void AssertFadesTo(GameObject fade, string clip, Behaviour script, string scene) {
		Assert.True(fade.activeSelf);
		Assert.False(fade.GetComponent<Fade_Scene>().enabled);
		Assert.Equal(clip, Played(fade).Last());
		script.enabled = true;
		// This frame gives the newly enabled script its Start, and EngineHost carries out a
		// requested load at the end of that same frame.
		EngineHost.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void BedSavesWhatContinueReadsSleepsOnlyAfterEnoughKillsAndExitsToTheMenu() {
		Game_Stats.is_Uzi = true;
		Game_Stats.is_Uzi_Level = 2;
		Game_Stats.is_FN_Level = 3;
		Game_Stats.Parametr_Health = 1;
		Game_Stats.Barricade_L_Level = Game_Stats.Barricade_R_Level = 2;
		Game_Stats.Barricade_L_Health = Game_Stats.Barricade_R_Health = 100;
		Game_Stats.Barricade_L_cur_Health = 40;
		Game_Stats.Bulding_Fridge = 1;
		Game_Stats.Medikomends = 2;
		Game_Stats.Money = 77;
		Game_Stats.Player_cur_Health = 90;
		Game_Stats.Night = 3;
		Game_Stats.dieZombie = 7;
		Game_Stats.lastZombie = 24;
		Game_Stats.killedZombies = 30;
		inBed bed = Bed();
		AudioSource sound = GameObject.FindWithTag("OtherSound").GetComponent<AudioSource>();

		bed.Save();
		// Save writes the kill total, Night and Money unchanged, but writes dieZombie 8 and
		// lastZombie 20 in place of the 7 and 24 in memory. The in-memory lastZombie stays 24, and
		// the saved gun is Uzi, the one flagged.
		Assert.Equal(new[] { 30, 8, 20, 3, 77 }, new[] { "KilledZombies", "dieZombie", "lastZombie", "Night", "Money" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.Equal(24, Game_Stats.lastZombie);
		Assert.Equal("Uzi", PlayerPrefs.GetString("NowGun"));
		Assert.Equal("Data is saved.", bed.Obj_Message.GetComponent<Text>().text);
		Assert.Equal("Show_Message_Save", Played(bed.Obj_Message).Single());
		Assert.Equal(new[] { "Other_Click_Button" }, Played(sound));

		// Every value is zeroed so that OnContinue must bring each one back from PlayerPrefs.
		Game_Stats.is_Uzi = false;
		Game_Stats.is_Uzi_Level = Game_Stats.is_FN_Level = Game_Stats.Barricade_L_Level = Game_Stats.Bulding_Fridge = Game_Stats.Medikomends = 0;
		Game_Stats.Barricade_L_cur_Health = Game_Stats.Player_cur_Health = 0;
		Game_Stats.Money = Game_Stats.lastZombie = Game_Stats.dieZombie = Game_Stats.Night = 0;
		Game_Menu menu = Add<Game_Menu>("Menu");
		menu.objectAnimation = Obj("Plate");
		Animated(menu.objectAnimation);
		PlayerPrefs.SetInt("EducationContinue", 1);
		menu.OnContinue();
		Assert.True(Game_Stats.is_Uzi);
		// Continue restores the saved figures, so lastZombie comes back as 20 and dieZombie as 8,
		// not the 24 and 7 held before.
		Assert.Equal(new[] { 2, 3, 1, 2, 1, 2, 77, 20, 8, 3 }, new[] { Game_Stats.is_Uzi_Level, Game_Stats.is_FN_Level, Game_Stats.Parametr_Health,
			Game_Stats.Barricade_L_Level, Game_Stats.Bulding_Fridge, Game_Stats.Medikomends, Game_Stats.Money, Game_Stats.lastZombie,
			Game_Stats.dieZombie, Game_Stats.Night });
		// Player_Health of 125 with Parametr_Health 1, like 150 with 2 in the game-over test, fits
		// 100 plus 25 per point.
		Assert.Equal(new[] { 40f, 100f, 90f, 125f }, new[] { Game_Stats.Barricade_L_cur_Health, Game_Stats.Barricade_R_Health,
			Game_Stats.Player_cur_Health, Game_Stats.Player_Health });

		Game_Stats.killedZombies = 31;
		Game_Stats.BeerEffect = true;
		// Eight kills against a lastZombie of 20 are not enough to sleep. The night stays 3 and no
		// fade shows, yet the kill total is saved and the beer effect cleared.
		bed.Sleep();
		Assert.Equal(31, PlayerPrefs.GetInt("KilledZombies"));
		Assert.False(Game_Stats.BeerEffect);
		Assert.Equal(new[] { 3, 3 }, new[] { Game_Stats.Night, PlayerPrefs.GetInt("Night") });
		Assert.False(bed.Fade.activeSelf);

		Game_Stats.BeerEffect = Game_Stats.IsNOTAttack = true;
		// ExitGame clears both beer and the attack block, plays the end-of-night sound and fades
		// to Menu.
		bed.ExitGame();
		Assert.False(Game_Stats.BeerEffect || Game_Stats.IsNOTAttack);
		Assert.Equal("Other_End_Night", Played(sound).Last());
		AssertFadesTo(bed.Fade, "Fade_Exit", bed.Fade.GetComponent<Fade_Exit>(), "Menu");

		// The Menu load destroyed the scene's objects, so the bed and the sound source are built
		// and looked up again.
		bed = Bed();
		sound = GameObject.FindWithTag("OtherSound").GetComponent<AudioSource>();
		Game_Stats.dieZombie = 48;
		// Forty-eight kills meet the lastZombie of 20. Night 4 begins with the count at 0 and
		// lastZombie at 26, all saved together with Money.
		bed.Sleep();
		Assert.Equal(new[] { 4, 0, 26 }, new[] { Game_Stats.Night, Game_Stats.dieZombie, Game_Stats.lastZombie });
		Assert.Equal(new[] { 4, 0, 26, 77 }, new[] { "Night", "dieZombie", "lastZombie", "Money" }.Select(k => PlayerPrefs.GetInt(k)));
		// Sleeping refreshes the gun: 25 rounds for the Uzi at the restored level 2, against 20 at
		// level 1 in the combat tests.
		Assert.Equal(25f, Game_Stats.Gun_Ammunity);
		AssertClosed(bed, "inBed_Off", bed.Bed);
		Assert.Equal("Other_End_Night", Played(sound).Last());
		AssertFadesTo(bed.Fade, "Fade_Sleep", bed.Fade.GetComponent<Fade_Sleep>(), "Play");
	}

	[Fact]
	public void DeathBlocksPlayPlaysTheDeathClipsOnceAndFadesToTheGameOverScene() {
		Game_Stats.Player_cur_Health = 100;
		Game_Logick logick = Logick();
		AudioSource sound = GameObject.FindWithTag("OtherSound").GetComponent<AudioSource>();
		EngineHost.Frame();
		Assert.False(logick.Fade.activeSelf);

		// Health below zero kills the player: it is clamped to 0, attack is blocked, and movement
		// and beer are cleared.
		Game_Stats.Player_cur_Health = -3;
		Game_Stats.BeerEffect = Game_Stats.IsMovementPlayer = true;
		EngineHost.RunFrames(2);
		Assert.True(Game_Stats.IsNOTAttack);
		Assert.False(Game_Stats.IsMovementPlayer || Game_Stats.BeerEffect);
		Assert.Equal(0f, Game_Stats.Player_cur_Health);
		// Over two frames exactly three sounds play, the death clip second and the end of night
		// third, so nothing repeats on the second frame.
		string[] played = Played(sound);
		Assert.Equal(3, played.Length);
		Assert.StartsWith("Player_Dead", played[1]);
		Assert.Equal("Other_End_Night", played[2]);
		AssertFadesTo(logick.Fade, "Fade_Dead", logick.Fade.GetComponent<Fade_Dead>(), "Dead_Final");
	}

	[Fact]
	public void GameOverScreenShowsTheNightsSummaryAndItsButtonsRetryOrLeave() {
		Game_Final_Logic summary = Add<Game_Final_Logic>("Summary");
		Fill(summary);
		foreach (FieldInfo field in typeof(Game_Final_Logic).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			((GameObject)field.GetValue(summary)).AddComponent<Text>();
		Game_Stats.Parametr_Health = 1;
		Game_Stats.Parametr_Damage = 2;
		Game_Stats.Parametr_Accuracy = 3;
		Game_Stats.Parametr_Speed = 4;
		Game_Stats.Parametr_Educate = 5;
		Game_Stats.Night = 6;
		Game_Stats.killedZombies = 9;
		// The killed count shown is the 77 saved in PlayerPrefs, not the 9 in Game_Stats.
		PlayerPrefs.SetInt("KilledZombies", 77);
		Game_Stats.lastZombie = 21;
		Game_Stats.Money = 300;
		Game_Stats.Spares = 12;
		EngineHost.Frame();
		// Tips is a private field read through reflection, and the death text must be one of its
		// entries.
		string[] tips = (string[])typeof(Game_Final_Logic).GetField("Tips", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(summary);
		Assert.Contains(summary.TextDeadText.GetComponent<Text>().text, tips);
		// Zombies of the last night read 42, which is twice the lastZombie of 21.
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "77", "42", "300", "12" }, new[] { summary.TextHealth, summary.TextDamage,
			summary.TextAccuracy, summary.TextSpeed, summary.TextEducate, summary.TextNight, summary.TextKilledZombies,
			summary.TextZombiesLastNight, summary.TextMoney, summary.TextSpares }.Select(t => t.GetComponent<Text>().text));

		Game_Final buttons = Add<Game_Final>("Buttons");
		// Without EducationContinue set, OnRetry changes nothing: money stays 300 and Play is not
		// loaded.
		buttons.OnRetry();
		Assert.Equal(300, Game_Stats.Money);
		EngineHost.Frame();
		Assert.NotEqual("Play", Application.loadedLevelName);

		PlayerPrefs.SetInt("EducationContinue", 1);
		PlayerPrefs.SetString("NowGun", "Glock");
		PlayerPrefs.SetInt("Glock_Level", 2);
		PlayerPrefs.SetInt("Parametr_Health", 2);
		PlayerPrefs.SetInt("Money", 40);
		PlayerPrefs.SetInt("Night", 5);
		PlayerPrefs.SetInt("lastZombie", 28);
		Game_Stats.BeerEffect = Game_Stats.is_FN = Game_Stats.is_DSR = true;
		// With a save present, OnRetry loads it. The Glock becomes the gun, the other gun flags
		// and beer are cleared, Player_Health becomes 150 for Parametr_Health 2, and Play loads at
		// the end of the next frame.
		buttons.OnRetry();
		Assert.True(Game_Stats.is_Glock);
		Assert.False(Game_Stats.BeerEffect || Game_Stats.is_FN || Game_Stats.is_DSR);
		Assert.Equal(new[] { 2, 2, 40, 5, 28 }, new[] { Game_Stats.is_Glock_Level, Game_Stats.Parametr_Health, Game_Stats.Money,
			Game_Stats.Night, Game_Stats.lastZombie });
		Assert.Equal(150f, Game_Stats.Player_Health);
		EngineHost.Frame();
		Assert.Equal("Play", Application.loadedLevelName);
		buttons.OnMenu();
		EngineHost.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		buttons.OnDownload();
		Assert.StartsWith("https://", Application.openedURL);
	}

	[Fact]
	public void FinalWaveStartsOnAClickCountsDownTenMinutesStartsAgainAfterARetryAndEndsInTheWinScene() {
		Game_Stats.Player_cur_Health = 100;
		Text counter = null;
		FinalTimer timer = null;
		Player_FinishWave button = null;
		// This callback runs each time Play is entered, including after the retry below, so the
		// locals always point at the newest objects.
		SceneManager.Register("Play", () => {
			counter = Logick().NameZombies.GetComponent<Text>();
			timer = Add<FinalTimer>("FinalWave");
			timer.enabled = false;
			timer.FadeWin = Obj("FadeWin");
			timer.FadeWin.AddComponent<Fade_Win>().enabled = false;
			button = Add<Player_FinishWave>("FinishWave");
			button._FinalWave = timer.gameObject;
		});
		Application.LoadLevel("Play");
		EngineHost.Frame();

		// Hovering over the button sets IsNOTAttack, so the click on it does not also fire.
		button.SendMessage("OnMouseEnter");
		Assert.True(Game_Stats.IsNOTAttack);
		Input.PressMouse();
		EngineHost.Frame();
		Assert.True(timer.enabled);
		Input.ReleaseMouse();
		EngineHost.Frame();
		Assert.True(FinalTimer.isFinal);
		// 600 seconds is shown as 10:00.
		Assert.Equal(600f, FinalTimer.TimerLine);
		Assert.Equal("10:00", counter.text);

		// A second click while the wave runs changes nothing. Half a second in, the counter still
		// reads 10:00, and only after a second does it read 9:59, which fits the remaining time
		// being rounded up (599.5 shows as 600).
		EngineHost.RunSeconds(0.5f);
		Input.PressMouse();
		EngineHost.Frame();
		Assert.True(timer.enabled);
		Assert.Equal("10:00", counter.text);
		Input.ReleaseMouse();
		EngineHost.RunSeconds(0.5f);
		Assert.Equal("9:59", counter.text);

		PlayerPrefs.SetInt("EducationContinue", 1);
		PlayerPrefs.SetInt("lastZombie", 20);
		// Retrying with a save ends the final wave. The rebuilt counter shows 40 zombies, twice
		// the saved lastZombie of 20, and a click starts the wave afresh.
		Add<Game_Final>("Buttons").OnRetry();
		EngineHost.RunFrames(2);
		Assert.False(FinalTimer.isFinal);
		Assert.Equal("Zombies: 40", counter.text);
		button.SendMessage("OnMouseEnter");
		Input.PressMouse();
		EngineHost.Frame();
		Input.ReleaseMouse();
		EngineHost.Frame();
		Assert.True(timer.enabled && FinalTimer.isFinal);
		Assert.Equal("10:00", counter.text);

		// 590.5 more seconds leave under ten, shown as 0:10 with Fade_Win still off. Ten more
		// seconds switch it on, and one frame later Win_Final is loaded.
		EngineHost.RunSeconds(590.5f);
		Assert.Equal("0:10", counter.text);
		Assert.False(timer.FadeWin.GetComponent<Fade_Win>().enabled);
		EngineHost.RunSeconds(10f);
		Assert.True(timer.FadeWin.GetComponent<Fade_Win>().enabled);
		EngineHost.Frame();
		Assert.Equal("Win_Final", Application.loadedLevelName);
	}
}
