// The home jobs: active elements, bookcase, build plan, phone, weapon cupboard and workshop.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds one home panel on top of the shared scene helpers, calls its public methods
/// directly, then checks Game_Stats, the UI children and the sounds that played.
/// </summary>
public class HomeTests : SceneTest {
	/// <summary>
	/// These suffixes build field names such as Gun_FN or Button_Gun_DSR. The order matters: Phone
	/// skips index 0 and pairs index i with info[i - 1].
	/// </summary>
	static readonly string[] Guns = { "FN", "Glock", "Storm", "Magnum", "Desert", "UZI", "AssaultRifle", "SteyrAUG", "DSR" };

	/// <summary>
	/// Reads a public field by name through reflection and casts it to GameObject. A misspelled or
	/// non-public name makes GetField return null, so it fails at run time with a
	/// NullReferenceException on GetValue, not at compile time.
	/// </summary>
	static GameObject Field(MonoBehaviour script, string name) {
		return (GameObject)script.GetType().GetField(name).GetValue(script);
	}

	/// <summary>
	/// Wires every phone offer the way the phone expects to find it: a price label, an info panel,
	/// and a tinted cupboard icon for each gun.
	/// </summary>
	static inPhone Phone() {
		inPhone phone = HomePanel<inPhone>();
		string[] info = { "Glock", "Storm", "Magnum", "DesertEagle", "UZI", "AssaultRifle", "SteyrAUG", "DSR" };
		// The loop starts at 1 because FN is never offered on the phone. Gun i costs 100 * i, so
		// Glock costs 100 and DSR 800. That is why 250 money buys the Glock and leaves 150, which
		// is too little for the DSR.
		for (int i = 1; i < Guns.Length; i++) {
			Label(Field(phone, "Gun_" + Guns[i]), "Money/Text", (100 * i).ToString());
			// Info panel names match the Guns entries except one: Desert becomes DesertEagle.
			Child(Field(phone, "Gun_" + Guns[i]), "Panel_" + info[i - 1]);
			// Every cupboard icon starts grey; the phone test expects a bought gun to turn its
			// icon white.
			Field(phone, "inWC_Gun_" + Guns[i]).AddComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
		}
		// A medicine costs 10 and a beer 5. In the phone test the money goes 250 - 100 - 10 - 5 =
		// 135, because the second medicine purchase is refused at the cap.
		Label(phone.Medikomend, "Money/Text", "10");
		Child(phone.Medikomend, "Panel_Medicines");
		Label(phone.Beer, "Money/Text", "5");
		Child(phone.Beer, "Panel_Beers");
		phone.LineMedikomend.AddComponent<Image>();
		phone.LineBeer.AddComponent<Image>();
		phone.TextMedikomend.AddComponent<Text>();
		phone.TextBeer.AddComponent<Text>();
		return phone;
	}

	/// <summary>
	/// Every gun panel starts hidden, so a test can tell that only owned guns are shown. Each panel
	/// gets its Damage, Capacity and Reload labels, and the cupboard gets the armed Play_Ammunity
	/// object.
	/// </summary>
	static inWeaponCupboard Cupboard(Play_Ammunity ammunity) {
		inWeaponCupboard cupboard = HomePanel<inWeaponCupboard>();
		foreach (string gun in Guns) {
			GameObject panel = Field(cupboard, "Gun_" + gun);
			panel.SetActive(false);
			foreach (string value in new[] { "Damage/Text", "Capacity/Text", "Reload/Text" })
				Label(panel, value);
		}
		cupboard.SetRefreshGun = ammunity.gameObject;
		return cupboard;
	}

	/// <summary>
	/// Same setup as Cupboard, plus a hidden upgrade button, a level bar and a Cost label of 30.
	/// That cost explains the workshop test's spares: 100 → 70, then 29 is refused.
	/// </summary>
	static inWorkshop Workshop(Play_Ammunity ammunity) {
		inWorkshop workshop = HomePanel<inWorkshop>();
		foreach (string gun in Guns) {
			GameObject panel = Field(workshop, "Gun_" + gun);
			panel.SetActive(false);
			Field(workshop, "Button_Gun_" + gun).SetActive(false);
			Child(panel, "Bar").AddComponent<Image>();
			Label(panel, "Cost/Text", "30");
			foreach (string value in new[] { "Level", "Damage/Text", "Capacity/Text", "Reload/Text" })
				Label(panel, value);
		}
		workshop.SetRefreshGun = ammunity.gameObject;
		return workshop;
	}

	/// <summary>
	/// The order here matches the price table in BuildPlan and the array returned by Offered.
	/// </summary>
	static readonly string[] Buildings = { "Second_Stage", "Medkit", "Weapon_Cupboard", "Phone", "Fridge", "Third_Stage", "Workshop", "Radio_Station" };

	static inBuildPlan BuildPlan(Game_Barricade[] barricades) {
		inBuildPlan plan = HomePanel<inBuildPlan>();
		Child(plan.gameObject, "Panel");
		string[] info = { "SecondStage", "Medkit", "WeaponCupboard", "Phone", "Fridge", "ThirdStage", "Workshop", "RadioStation" };
		// Prices by index: Second_Stage 100, Medkit 50, Weapon_Cupboard 60, Phone 70, Fridge 80,
		// Third_Stage 200, Workshop 90, Radio_Station 95.
		int[] price = { 100, 50, 60, 70, 80, 200, 90, 95 };
		for (int i = 0; i < Buildings.Length; i++) {
			Label(Field(plan, Buildings[i]), "Money/Text", price[i].ToString());
			Child(Field(plan, Buildings[i]), "Panel_" + info[i]);
			// Built rooms start hidden; buying a room is expected to show its Object_ counterpart.
			Field(plan, "Object_" + Buildings[i]).SetActive(false);
		}
		// Needs at least two barricades: index 0 is the left one and index 1 the right.
		plan.Obj_LeftBarricade = barricades[0].gameObject;
		plan.Obj_RightBarricade = barricades[1].gameObject;
		foreach (GameObject panel in new[] { plan.Panel_LeftBarricade, plan.Panel_RightBarricade }) {
			Label(panel, "Level");
			Child(panel, "Bar").AddComponent<Image>();
			Child(panel, "Image").AddComponent<Image>();
			Label(panel, "Spares_Repair/Text");
		}
		Child(plan.Panel_LeftBarricade, "Panel_Barricade_Left");
		Child(plan.Panel_RightBarricade, "Panel_Barricade_Right");
		return plan;
	}

	/// <summary>
	/// A snapshot of which purchase offers are visible, in Buildings order, so a whole stage can be
	/// checked in one comparison.
	/// </summary>
	static bool[] Offered(inBuildPlan plan) {
		return Buildings.Select(b => Field(plan, b).activeSelf).ToArray();
	}

	[Fact]
	public void HomeZonesShowTheirElementToThePlayerAndAClickOpensThePanelAndBlocksPlay() {
		Game_Stats.is_FN = true;
		Game_Stats.is_FN_Level = 1;
		Game_Stats.Medikomends = 4;
		SturdyBarricades();
		Play_Ammunity ammunity = Armed();
		// One Player_SubScript refreshes all four panels. Its object is named Click_Phone here; it
		// is renamed to Click_Build below to reach the build plan branch.
		Player_SubScript refresh = Add<Player_SubScript>("Click_Phone");
		refresh._inPhone = Phone().gameObject;
		refresh._inWeaponCupboard = Cupboard(ammunity).gameObject;
		refresh._inWorkshop = Workshop(ammunity).gameObject;
		inBuildPlan plan = BuildPlan(Barricades(6f));
		refresh._inBuildPlan = plan.gameObject;
		Player_ClickActive click = refresh.gameObject.AddComponent<Player_ClickActive>();
		click.gameObject.AddComponent<AudioSource>();
		CircleCollider2D collider = click.gameObject.AddComponent<CircleCollider2D>();
		// The collider starts disabled so the test can see the zone enable it when the player
		// enters.
		collider.enabled = false;
		Animator element = Animated(click.gameObject, false);
		Player_Connect_Active zone = Add<Player_Connect_Active>("Zone_Phone");
		zone.ClickElement = click.gameObject;
		Animator zoneAnimator = Animated(zone.gameObject, false);
		Collider2D player = GameObject.FindWithTag("Player").AddComponent<BoxCollider2D>();
		Collider2D zombie = Obj("Zombie", "Enemy").AddComponent<BoxCollider2D>();
		EngineHost.Frame();

		// Only the Player-tagged collider counts. An exit by the Enemy-tagged zombie leaves the
		// element active and plays no state.
		zone.SendMessage("OnTriggerEnter2D", player);
		Assert.True(collider.enabled && zone.ActivateElement && zoneAnimator.enabled && element.enabled);
		zone.SendMessage("OnTriggerExit2D", zombie);
		Assert.True(zone.ActivateElement && collider.enabled);
		Assert.Empty(element.playedStates);
		zone.SendMessage("OnTriggerExit2D", player);
		Assert.False(zone.ActivateElement || collider.enabled);
		Assert.Equal("Active Elements_Hide", zoneAnimator.playedStates.Last());
		Assert.Equal("Hide_Element", element.playedStates.Last());
		zone.SendMessage("OnTriggerEnter2D", player);
		Assert.Equal("Active Elements_Show", zoneAnimator.playedStates.Last());
		Assert.Equal("Show_Element", element.playedStates.Last());
		// Renaming the zone changes the state names from Active Elements_* to the zone's own name,
		// giving Fridge_Hide and Fridge_Show. Skip(2) drops the two earlier Active Elements
		// states.
		zone.name = "Fridge";
		zone.SendMessage("OnTriggerExit2D", player);
		zone.SendMessage("OnTriggerEnter2D", player);
		Assert.Equal(new[] { "Fridge_Hide", "Fridge_Show" }, zoneAnimator.playedStates.Skip(2));

		click.Open_Panel = refresh._inPhone;
		click.Open_Panel.SetActive(false);
		click.Shadow = Field(click.Open_Panel.GetComponent<inPhone>(), "Shadow");
		click.Shadow.GetComponent<Animator>().enabled = false;
		click.Close_Panel = Field(click.Open_Panel.GetComponent<inPhone>(), "InPlay");
		click.NameAnimation = "inPhone_On";
		// These values change after the panels were built. The assertions below therefore show
		// that a click refreshes the panels from the current Game_Stats: 6 medicines, and Glock
		// level 1 with damage 2.
		Game_Stats.Medikomends = 6;
		Game_Stats.is_Glock_Level = 1;
		int planPlays = Played(plan.gameObject).Length;
		// A click counts only while hovered. OnMouseEnter comes first, then a held mouse button
		// seen in OnMouseOver.
		click.SendMessage("OnMouseEnter");
		Input.PressMouse();
		click.SendMessage("OnMouseOver");
		Assert.True(click.Open_Panel.activeSelf);
		Assert.Equal("inPhone_On", Played(click.Open_Panel).Last());
		Assert.Equal("inPlay_Off", Played(click.Close_Panel).Last());
		Assert.True(click.Shadow.GetComponent<Animator>().enabled);
		Assert.Equal("Shadow_On", Played(click.Shadow).Last());
		Assert.False(collider.enabled);
		// Opening a panel is expected to set both IsMovementPlayer and IsNOTAttack and to leave
		// the element collider disabled.
		Assert.True(Game_Stats.IsMovementPlayer && Game_Stats.IsNOTAttack);
		Assert.Single(click.GetComponent<AudioSource>().playedClips);
		Assert.Equal("6", refresh._inPhone.GetComponent<inPhone>().TextMedikomend.GetComponent<Text>().text);
		Assert.Equal("2", TextOf(refresh._inWeaponCupboard.GetComponent<inWeaponCupboard>().Gun_Glock, "Damage/Text"));
		Assert.Equal("1", TextOf(refresh._inWorkshop.GetComponent<inWorkshop>().Gun_Glock, "Level"));
		// Under the Click_Phone name the build plan plays nothing. Only the Click_Build name makes
		// ActivateRefresh play inBuildPlan_On.
		Assert.Equal(planPlays, Played(plan.gameObject).Length);
		click.name = "Click_Build";
		refresh.ActivateRefresh();
		Assert.Equal("inBuildPlan_On", Played(plan.gameObject).Last());

		// OnlyClose sits under the open panel, and ClosePanel is expected to deactivate that
		// parent.
		OnlyClose close = Add<OnlyClose>("Close", "Untagged", click.Open_Panel.transform);
		close.ClosePanel();
		Assert.False(click.Open_Panel.activeSelf);
	}

	[Fact]
	public void BookcaseSpendsAPointOnASkillUpToTenAndADamagePointReachesTheGun() {
		Game_Stats.is_FN = true;
		Game_Stats.is_FN_Level = 1;
		// 20 points cover this test. Damage, health, accuracy and speed take one each, and educate
		// takes ten of its eleven tries, leaving 6.
		Game_Stats.Parametr_Point = 20;
		Game_Stats.Player_Health = Game_Stats.Player_cur_Health = 100;
		Play_Ammunity ammunity = Armed();
		inBookcase bookcase = HomePanel<inBookcase>();
		foreach (string skill in new[] { "Health", "Damage", "Accuracy", "Speed", "Educate" }) {
			Field(bookcase, "Line" + skill).AddComponent<Image>();
			Field(bookcase, "Level" + skill).AddComponent<Text>();
		}
		bookcase.GetPlayAmmunity = ammunity.gameObject;
		EngineHost.Frame();
		// FN at level 1 with no damage points gives Gun_Damage 2 after the first frame. The damage
		// upgrade then raises it to 3 through the linked Play_Ammunity.
		Assert.Equal(2, Game_Stats.Gun_Damage);

		bookcase.UpgradeDamage();
		Assert.Equal(1, Game_Stats.Parametr_Damage);
		Assert.Equal(3, Game_Stats.Gun_Damage);
		Assert.Equal("1", bookcase.LevelDamage.GetComponent<Text>().text);
		// Skill bars fill at level / 10, so one point gives 0.1 and ten give 1.
		Assert.Equal(0.1f, bookcase.LineDamage.GetComponent<Image>().fillAmount, 4);
		bookcase.UpgradeHealth();
		// One health point raises both the maximum and the current health from 100 to 125.
		Assert.Equal(new[] { 125f, 125f }, new[] { Game_Stats.Player_Health, Game_Stats.Player_cur_Health });
		bookcase.UpgradeAccuracy();
		bookcase.UpgradeSpeed();
		// There are eleven calls, but the skill stops at 10, and the refused eleventh call keeps
		// its point.
		for (int i = 0; i < 11; i++)
			bookcase.UpgradeEducate();
		Assert.Equal(new[] { 1, 1, 1, 1, 10, 6 }, new[] { Game_Stats.Parametr_Health, Game_Stats.Parametr_Damage, Game_Stats.Parametr_Accuracy,
			Game_Stats.Parametr_Speed, Game_Stats.Parametr_Educate, Game_Stats.Parametr_Point });
		Assert.Equal("10", bookcase.LevelEducate.GetComponent<Text>().text);
		Assert.Equal(1f, bookcase.LineEducate.GetComponent<Image>().fillAmount);
		// 14 sounds: four single upgrades plus ten educate upgrades. The refused eleventh call
		// plays nothing.
		Assert.Equal(14, Played(GameObject.FindWithTag("OtherSound").GetComponent<AudioSource>()).Length);
		// With no points left, an upgrade changes nothing.
		Game_Stats.Parametr_Point = 0;
		bookcase.UpgradeSpeed();
		Assert.Equal(1, Game_Stats.Parametr_Speed);

		Game_Stats.IsMovementPlayer = Game_Stats.IsNOTAttack = true;
		bookcase.Close();
		AssertClosed(bookcase, "inBookcase_Off", bookcase.CircleCollider);
	}

	[Fact]
	public void BuildPlanSellsTheRoomsStageByStageAndUpgradesAndRepairsTheBarricades() {
		Sounds();
		AudioSource sound = Speaker("OtherSound");
		SturdyBarricades();
		Game_Stats.Night = 2;
		Game_Stats.Money = 1000;
		Game_Barricade[] barricades = Barricades(6f);
		inBuildPlan plan = BuildPlan(barricades);
		EngineHost.Frame();
		// At first only the second stage is on offer.
		Assert.Equal(new[] { true, false, false, false, false, false, false, false }, Offered(plan));

		plan.BuySecond_Stage();
		Assert.Equal(900, Game_Stats.Money);
		Assert.False(plan.Lock_Door_Down.activeSelf);
		Assert.True(plan.Object_Second_Stage.activeSelf);
		Assert.StartsWith("Buttons_BuildPlan", Played(sound).Single());
		// Buying the second stage unlocks the lower door and offers the medkit, cupboard, phone
		// and fridge.
		Assert.Equal(new[] { false, true, true, true, true, false, false, false }, Offered(plan));
		plan.BuyMedkit();
		plan.BuyWeapon_Cupboard();
		plan.BuyPhone();
		// Bought rooms drop out of the offer. The third stage appears only after all four
		// second-stage rooms are bought.
		Assert.Equal(new[] { false, false, false, false, true, false, false, false }, Offered(plan));
		plan.BuyFridge();
		Assert.True(plan.Object_Fridge.activeSelf && plan.Object_Phone.activeSelf);
		Assert.Equal(new[] { false, false, false, false, false, true, false, false }, Offered(plan));
		// 150 is below the 200 price, so the third stage is refused and the middle door stays
		// locked.
		Game_Stats.Money = 150;
		plan.BuyThird_Stage();
		Assert.Equal(0, Game_Stats.Bulding_Third_Stage);
		Assert.True(plan.Lock_Door_Middle.activeSelf);
		Game_Stats.Money = 640;
		plan.BuyThird_Stage();
		Assert.False(plan.Lock_Door_Middle.activeSelf);
		Assert.Equal(new[] { false, false, false, false, false, false, true, true }, Offered(plan));
		plan.BuyWorkshop();
		plan.BuyRadio_Station();
		// 640 - 200 - 90 - 95 = 255.
		Assert.Equal(255, Game_Stats.Money);
		Assert.True(plan.Object_Workshop.activeSelf && plan.Object_Radio_Station.activeSelf);
		Assert.DoesNotContain(true, Offered(plan));

		Game_Stats.Spares = 400;
		// Three upgrades take the left barricade to level 3 and spend 392 of the 400 spares. Level
		// 3 is expected to give 150 health and the Level_3 sprite on both the barricade and the
		// panel image.
		for (int i = 0; i < 3; i++)
			plan.Upgrade_LeftBarricade();
		Assert.Equal(new[] { 3, 8 }, new[] { Game_Stats.Barricade_L_Level, Game_Stats.Spares });
		Assert.Equal(new[] { 150f, 150f }, new[] { Game_Stats.Barricade_L_Health, Game_Stats.Barricade_L_cur_Health });
		Assert.Equal("Level_3", barricades[0].GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("3", TextOf(plan.Panel_LeftBarricade, "Level"));
		Assert.Equal(0.3f, Child(plan.Panel_LeftBarricade, "Bar").GetComponent<Image>().fillAmount, 4);
		Assert.Equal("Level_3", Child(plan.Panel_LeftBarricade, "Image").GetComponent<Image>().sprite.name);
		// Level 10 is the ceiling: the upgrade is refused and no spares are spent.
		Game_Stats.Barricade_R_Level = 10;
		Game_Stats.Spares = 500;
		plan.Upgrade_RightBarricade();
		Assert.Equal(new[] { 10, 500 }, new[] { Game_Stats.Barricade_R_Level, Game_Stats.Spares });

		// A right barricade at 30 health shows a repair cost of 40, and the full left one shows 0.
		// With 39 spares the repair is refused; with 45 it refills to 50 and leaves 5.
		Game_Stats.Barricade_R_cur_Health = 30;
		EngineHost.Frame();
		Assert.Equal("40", TextOf(plan.Panel_RightBarricade, "Spares_Repair/Text"));
		Assert.Equal("0", TextOf(plan.Panel_LeftBarricade, "Spares_Repair/Text"));
		Game_Stats.Spares = 39;
		plan.Repair_RightBarricade();
		Assert.Equal(30f, Game_Stats.Barricade_R_cur_Health);
		Game_Stats.Spares = 45;
		plan.Repair_RightBarricade();
		Assert.Equal(new[] { 50f, 5f }, new[] { Game_Stats.Barricade_R_cur_Health, Game_Stats.Spares });

		// Opening the barricade info after the medkit info is expected to hide the medkit panel,
		// so the later info panel replaces the earlier one.
		plan.Open_Info_Medkit();
		plan.Open_Info_Barricade_Left();
		Assert.False(Child(plan.Medkit, "Panel_Medkit").activeSelf);
		Assert.True(Child(plan.Panel_LeftBarricade, "Panel_Barricade_Left").activeSelf);
		plan.Close();
		AssertClosed(plan, "inBuildPlan_Off", plan.CircleCollider);
	}

	[Fact]
	public void PhoneSellsEachGunOnceAndUpToTenMedicinesAndBeers() {
		Sounds();
		AudioSource sound = Speaker("OtherSound");
		Game_Stats.Money = 250;
		// With 9 medicines, the first purchase reaches the cap of 10 and the second is refused.
		Game_Stats.Medikomends = 9;
		Game_Stats.Beers = 3;
		inPhone phone = Phone();
		EngineHost.Frame();
		Assert.Equal("9", phone.TextMedikomend.GetComponent<Text>().text);

		phone.Buy_Gun_Glock();
		Assert.Equal(new[] { 150, 1 }, new[] { Game_Stats.Money, Game_Stats.is_Glock_Level });
		Assert.Equal(Color.white, phone.inWC_Gun_Glock.GetComponent<SpriteRenderer>().color);
		Assert.False(phone.Gun_Glock.activeSelf);
		Assert.Equal(new[] { "Button_Phone" }, Played(sound));
		// After the Glock, 150 money is left, below the DSR price of 800. Nothing changes and the
		// DSR offer stays visible.
		phone.Buy_Gun_DSR();
		Assert.Equal(new[] { 150, 0 }, new[] { Game_Stats.Money, Game_Stats.is_DSR_Level });
		Assert.True(phone.Gun_DSR.activeSelf);

		phone.Buy_Medikomends();
		phone.Buy_Medikomends();
		phone.Buy_Beers();
		Assert.Equal(new[] { 10, 4, 135 }, new[] { Game_Stats.Medikomends, Game_Stats.Beers, Game_Stats.Money });
		Assert.Equal("10", phone.TextMedikomend.GetComponent<Text>().text);
		Assert.Equal(1f, phone.LineMedikomend.GetComponent<Image>().fillAmount);
		Assert.Equal("4", phone.TextBeer.GetComponent<Text>().text);
		// Stock bars fill at count / 10: 10 medicines give 1, and 4 beers give 0.4.
		Assert.Equal(0.4f, phone.LineBeer.GetComponent<Image>().fillAmount, 4);

		phone.Open_Info_Glock();
		phone.Open_Info_Beers();
		Assert.False(Child(phone.Gun_Glock, "Panel_Glock").activeSelf);
		Assert.True(Child(phone.Beer, "Panel_Beers").activeSelf);
		// Close also hides any info panel that is still open.
		phone.Close();
		Assert.False(Child(phone.Beer, "Panel_Beers").activeSelf);
		AssertClosed(phone, "inPhone_Off", phone.CircleCollider);
	}

	[Fact]
	public void WeaponCupboardShowsTheOwnedGunsAndSelectingOneEquipsIt() {
		Game_Stats.is_FN = true;
		Game_Stats.is_FN_Level = 2;
		Game_Stats.is_Magnum_Level = 1;
		Game_Stats.Parametr_Damage = 1;
		Game_Stats.Parametr_Speed = 4;
		Play_Ammunity ammunity = Armed();
		inWeaponCupboard cupboard = Cupboard(ammunity);
		EngineHost.Frame();
		// FN at level 2 with one damage point shows damage 4, capacity 14 and reload 2. Compare
		// the workshop test, where FN level 2 with no speed points shows reload 6; here
		// Parametr_Speed is 4.
		Assert.Equal(new[] { "4", "14", "2" }, new[] { "Damage/Text", "Capacity/Text", "Reload/Text" }.Select(v => TextOf(cupboard.Gun_FN, v)));
		Assert.Equal(new[] { "5", "5", "1" }, new[] { "Damage/Text", "Capacity/Text", "Reload/Text" }.Select(v => TextOf(cupboard.Gun_Magnum, v)));
		Assert.True(cupboard.Gun_FN.activeSelf && cupboard.Gun_Magnum.activeSelf);
		// The Glock is unowned (level 0), so its panel stays hidden.
		Assert.False(cupboard.Gun_Glock.activeSelf);

		// Selecting a gun swaps the is_ flags, copies its stats into the Gun_ values with a full
		// magazine, and plays the reload sound. The weapon object appears only after the next
		// frame.
		cupboard.Select_Magnum();
		Assert.True(Game_Stats.is_Magnum);
		Assert.False(Game_Stats.is_FN);
		Assert.Equal(new[] { 5f, 5f, 1f, 5f }, new[] { Game_Stats.Gun_Ammunity, Game_Stats.Gun_cur_Ammunity, Game_Stats.Gun_Reload, Game_Stats.Gun_Damage });
		Assert.Equal(new[] { "Player_Reload" }, Played(GameObject.FindWithTag("OtherSound").GetComponent<AudioSource>()));
		EngineHost.Frame();
		Assert.Equal("Weapon_Magnum(Clone)", GameObject.FindGameObjectsWithTag("GUN").Single().name);
		cupboard.Select_FN();
		Assert.Equal(new[] { 14f, 2f, 4f }, new[] { Game_Stats.Gun_Ammunity, Game_Stats.Gun_Reload, Game_Stats.Gun_Damage });

		cupboard.Close();
		AssertClosed(cupboard, "inWeapon cupboard_Off", cupboard.CircleCollider);
	}

	[Fact]
	public void WorkshopUpgradesOwnedGunsForSparesUpToLevelFive() {
		Game_Stats.is_FN = true;
		Game_Stats.is_FN_Level = 1;
		Game_Stats.is_Glock_Level = 4;
		Game_Stats.Spares = 100;
		Play_Ammunity ammunity = Armed();
		inWorkshop workshop = Workshop(ammunity);
		EngineHost.Frame();
		// FN at level 1 shows 2/12/7, and the bar fills at level / 5, giving 0.2 here and 0.4
		// after one upgrade.
		Assert.Equal(new[] { "1", "2", "12", "7" }, new[] { "Level", "Damage/Text", "Capacity/Text", "Reload/Text" }.Select(v => TextOf(workshop.Gun_FN, v)));
		Assert.Equal(0.2f, Child(workshop.Gun_FN, "Bar").GetComponent<Image>().fillAmount, 4);
		Assert.True(workshop.Gun_FN.activeSelf && workshop.Button_Gun_FN.activeSelf && workshop.Gun_Glock.activeSelf);
		// The UZI is unowned, so both its panel and its upgrade button stay hidden.
		Assert.False(workshop.Gun_UZI.activeSelf || workshop.Button_Gun_UZI.activeSelf);

		workshop.UpgradeFN();
		Assert.Equal(new[] { 70, 2 }, new[] { Game_Stats.Spares, Game_Stats.is_FN_Level });
		Assert.Equal(new[] { "2", "3", "14", "6" }, new[] { "Level", "Damage/Text", "Capacity/Text", "Reload/Text" }.Select(v => TextOf(workshop.Gun_FN, v)));
		Assert.Equal(0.4f, Child(workshop.Gun_FN, "Bar").GetComponent<Image>().fillAmount, 4);
		// Upgrading the equipped FN also updates the live Gun_ values and refills the magazine to
		// the new capacity of 14.
		Assert.Equal(new[] { 14f, 14f, 3f }, new[] { Game_Stats.Gun_Ammunity, Game_Stats.Gun_cur_Ammunity, (float)Game_Stats.Gun_Damage });
		Assert.Equal(new[] { "Button_Workshop" }, Played(GameObject.FindWithTag("OtherSound").GetComponent<AudioSource>()));
		workshop.UpgradeGlock();
		workshop.UpgradeGlock();
		// The Glock goes from 4 to 5 for 30 spares. The second call is refused because level five
		// is the top.
		Assert.Equal(new[] { 40, 5 }, new[] { Game_Stats.Spares, Game_Stats.is_Glock_Level });
		// 29 is one below the cost of 30, so the upgrade is refused and nothing changes.
		Game_Stats.Spares = 29;
		workshop.UpgradeFN();
		Assert.Equal(new[] { 29, 2 }, new[] { Game_Stats.Spares, Game_Stats.is_FN_Level });

		workshop.Close();
		AssertClosed(workshop, "inWorkshop_Off", workshop.CircleCollider);
	}
}
