/*
 * Menu for buying base buildings and for upgrading or repairing the barricades, with all game
 * state kept in the static Game_Stats. Start looks up the sound source and calls Refresh. Refresh
 * redraws both barricade panels, shows only the building offers that fit the current stage flags,
 * closes every info panel and replays the open animation. Each Buy method reads its price from the
 * offer's label, spends Money, sets its building flag, shows the building in the scene and calls
 * Refresh again, so a purchase moves the offers on. Barricade upgrades and repairs spend Spares
 * and then call the barricade's own Game_Barricade component.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build menu: buys base buildings in stages with money, and upgrades or repairs the two barricades
/// with spares.
/// </summary>
public class inBuildPlan : MonoBehaviour {
	/// <summary>
	/// Shadow, CircleCollider and InPlay are used only by Close, to dim the shadow, bring back the
	/// play UI and turn the player's collider on again.
	/// </summary>
	public GameObject Shadow;
	public GameObject CircleCollider;
	public GameObject InPlay;

	/// <summary>
	/// Offer buttons in the menu. Each must have a "Money/Text" child holding its price and a named
	/// info panel child, because the Buy and Open_Info methods look both up by name.
	/// </summary>
	public GameObject Second_Stage;
	public GameObject Medkit;
	public GameObject Weapon_Cupboard;
	public GameObject Phone;
	public GameObject Fridge;
	public GameObject Third_Stage;
	public GameObject Workshop;
	public GameObject Radio_Station;

	/// <summary>
	/// Scene objects that a purchase switches on. The menu only activates them and never hides them
	/// again.
	/// </summary>
	public GameObject Object_Second_Stage;
	public GameObject Object_Medkit;
	public GameObject Object_Weapon_Cupboard;
	public GameObject Object_Phone;
	public GameObject Object_Fridge;
	public GameObject Object_Third_Stage;
	public GameObject Object_Workshop;
	public GameObject Object_Radio_Station;
	/// <summary>
	/// Door blockers. BuySecond_Stage deactivates the lower one and BuySecond_Stage's counterpart
	/// for the third stage deactivates the middle one.
	/// </summary>
	public GameObject Lock_Door_Down;
	public GameObject Lock_Door_Middle;

	/// <summary>
	/// Barricade scene objects. Their Game_Barricade component gets the Upgrade and Refresh calls,
	/// and their SpriteRenderer sprite is copied into the matching panel.
	/// </summary>
	public GameObject Obj_LeftBarricade;
	public GameObject Obj_RightBarricade;

	/// <summary>
	/// Barricade panels. Each must have "Level", "Bar", "Image" and "Spares_Repair/Text" children.
	/// </summary>
	public GameObject Panel_LeftBarricade;
	public GameObject Panel_RightBarricade;

	/// <summary>
	/// Set again just before each sound plays: a random build clip for purchases, and fixed clips
	/// for upgrade and repair.
	/// </summary>
	AudioClip BuySound;
	GameObject SceneSound;

	/// <summary>
	/// Start fills SceneSound and calls Refresh, so the menu matches the Game_Stats flags at scene
	/// load. Every purchase, upgrade and repair plays through SceneSound.
	/// </summary>
	void Start () {
		SceneSound = GameObject.FindGameObjectWithTag ("OtherSound");
		Refresh ();
	}

	void Update () {
		// The repair price is redrawn every frame while the panel is open, because barricade
		// health can change at any time.
		if (transform.FindChild ("Panel").gameObject.activeSelf) {
			// Repair price is missing health times the night number: 30 missing on night 3 shows
			// 90.
			Panel_LeftBarricade.transform.FindChild ("Spares_Repair").FindChild ("Text").GetComponent<Text>().text = ((Game_Stats.Barricade_L_Health - Game_Stats.Barricade_L_cur_Health) * Game_Stats.Night).ToString();
			Panel_RightBarricade.transform.FindChild ("Spares_Repair").FindChild ("Text").GetComponent<Text>().text = ((Game_Stats.Barricade_R_Health - Game_Stats.Barricade_R_cur_Health) * Game_Stats.Night).ToString();
		}
	}

	/// <summary>
	/// Refresh runs before the close animations because Refresh ends by playing "inBuildPlan_On".
	/// If it ran after them, it would replay the open animation over the close.
	/// </summary>
	public void Close(){
		Refresh ();
		GetComponent<Animator>().Play("inBuildPlan_Off");
		Shadow.GetComponent<Animator> ().Play ("Shadow_Off");
		InPlay.GetComponent<Animator>().Play("inPlay_On");
		// Turning the collider back on and clearing both Game_Stats flags hands input back to the
		// player.
		CircleCollider.GetComponent<CircleCollider2D> ().enabled = true;
		Game_Stats.IsMovementPlayer = false;
		Game_Stats.IsNOTAttack 			= false;
	}

	/// <summary>
	/// The stage checks run in order and a later match overrides an earlier one, so only the
	/// furthest reached stage decides which offers stay visible.
	/// </summary>
	public void Refresh(){
		RefreshOnlyInfo ();

		#region BuildingStage
		// Stage zero: only the second-stage offer is shown, and every later offer is hidden.
		if (Game_Stats.Bulding_Second_Stage == 0) {
			Second_Stage.SetActive(true);
			Medkit.SetActive(false);
			Weapon_Cupboard.SetActive(false);
			Phone.SetActive(false);
			Fridge.SetActive(false);
			Third_Stage.SetActive(false);
			Workshop.SetActive(false);
			Radio_Station.SetActive(false);
		}
		// Second stage bought: each of the four rooms is offered until it is bought.
		if (Game_Stats.Bulding_Second_Stage == 1) {
			Second_Stage.SetActive(false);
			if(Game_Stats.Bulding_Medkit == 0)
			{ Medkit.SetActive(true); } else { Medkit.SetActive(false); }
			if(Game_Stats.Bulding_Weapon_Cupboard == 0)
			{ Weapon_Cupboard.SetActive(true); } else { Weapon_Cupboard.SetActive(false); }
			if(Game_Stats.Bulding_Phone == 0)
			{
				Phone.SetActive(true); 
			} else { Phone.SetActive(false);}
			if (Game_Stats.Bulding_Fridge == 0)
			{ Fridge.SetActive (true);} else 
			{ Fridge.SetActive (false); }
			Third_Stage.SetActive(false);
			Workshop.SetActive(false);
			Radio_Station.SetActive(false);
		}
		// With all four rooms bought, only the third stage is offered.
		if (Game_Stats.Bulding_Medkit == 1 && 
		    Game_Stats.Bulding_Weapon_Cupboard == 1 &&
		    Game_Stats.Bulding_Phone == 1 &&
		    Game_Stats.Bulding_Fridge == 1
		    ) {
			// This check does not look at Bulding_Third_Stage. It stays true after the third stage
			// is bought, so the block below has to come after it and override it.
			Second_Stage.SetActive(false);
			Medkit.SetActive(false);
			Weapon_Cupboard.SetActive(false);
			Phone.SetActive(false);
			Fridge.SetActive(false);
			Third_Stage.SetActive(true);
			Workshop.SetActive(false);
			Radio_Station.SetActive(false);
		}
		// Third stage bought: the earlier offers are hidden, and the Workshop and Radio_Station
		// offers each stay until they are bought.
		if (Game_Stats.Bulding_Third_Stage == 1){
			Second_Stage.SetActive(false);
			Medkit.SetActive(false);
			Weapon_Cupboard.SetActive(false);
			Phone.SetActive(false);
			Fridge.SetActive(false);
			Third_Stage.SetActive(false);
			if(Game_Stats.Bulding_Workshop == 0)
			{ Workshop.SetActive(true); } else { Workshop.SetActive(false); }
			if(Game_Stats.Bulding_Radio_Station == 0)
			{ Radio_Station.SetActive(true); } else { Radio_Station.SetActive(false); }
		}
		// With both third-stage rooms bought, nothing is offered.
		if (Game_Stats.Bulding_Workshop == 1 && Game_Stats.Bulding_Radio_Station == 1){
			// This is the final state. All eight offers are hidden no matter what the earlier
			// blocks set.
			Second_Stage.SetActive(false);
			Medkit.SetActive(false);
			Weapon_Cupboard.SetActive(false);
			Phone.SetActive(false);
			Fridge.SetActive(false);
			Third_Stage.SetActive(false);
			Workshop.SetActive(false);
			Radio_Station.SetActive(false);
		}
		#endregion

		// Closes any info panel left open from before the refresh, so after a purchase the new
		// offers appear with no panel open.
		RestartInfo ();
		// Every refresh, including one after a purchase, replays the menu's open animation.
		GetComponent<Animator> ().Play ("inBuildPlan_On");
	}

	public void BuySecond_Stage(){
		// The price is read from the button's own label, so changing the text changes the price; a
		// label that is not a whole number throws here.
		int Cost = System.Convert.ToInt32 (Second_Stage.transform.FindChild ("Money").FindChild ("Text").GetComponent<Text> ().text);
		// When Money is below the cost nothing happens: no sound, no flag change and no refresh.
		if (Game_Stats.Money >= Cost) {
			// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
			// Length minus 1 of Buttons_BuildPlan.
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan 
				[UnityEngine.Random.Range(0, GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan.Length)];
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);

			// The money and the flag are changed before Refresh, so the redraw already sees the
			// new stage and hides this offer.
			Game_Stats.Money -= Cost; Game_Stats.Bulding_Second_Stage = 1; 
			// Buying the second stage also unlocks the lower door.
			Lock_Door_Down.SetActive(false); Object_Second_Stage.SetActive (true);
			Refresh ();
		}
	}
	/// <summary>
	/// The four room purchases follow the same steps. Once all four flags are 1, Refresh swaps the
	/// room offers for the third-stage offer.
	/// </summary>
	public void BuyMedkit(){
		int Cost = System.Convert.ToInt32 (Medkit.transform.FindChild ("Money").FindChild ("Text").GetComponent<Text> ().text);
		if (Game_Stats.Money >= Cost) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan 
				[UnityEngine.Random.Range(0, GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan.Length)];
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);

			Game_Stats.Money -= Cost; Game_Stats.Bulding_Medkit = 1; 
			Object_Medkit.SetActive (true);
			Refresh ();
		}
	}
	/// <summary>
	/// Same steps as BuyMedkit, for the weapon cupboard flag and object.
	/// </summary>
	public void BuyWeapon_Cupboard(){
		int Cost = System.Convert.ToInt32 (Weapon_Cupboard.transform.FindChild ("Money").FindChild ("Text").GetComponent<Text> ().text);
		if (Game_Stats.Money >= Cost) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan 
				[UnityEngine.Random.Range(0, GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan.Length)];
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost; Game_Stats.Bulding_Weapon_Cupboard = 1;
			Object_Weapon_Cupboard.SetActive (true);
			Refresh ();
		}
	}
	/// <summary>
	/// Same steps as BuyMedkit, for the phone flag and object.
	/// </summary>
	public void BuyPhone(){
		int Cost = System.Convert.ToInt32 (Phone.transform.FindChild ("Money").FindChild ("Text").GetComponent<Text> ().text);
		if (Game_Stats.Money >= Cost) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan 
				[UnityEngine.Random.Range(0, GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan.Length)];
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost; Game_Stats.Bulding_Phone = 1;
			Object_Phone.SetActive (true);
			Refresh ();
		}
	}
	/// <summary>
	/// Same steps as BuyMedkit. It is one of the four rooms that must all be bought before the
	/// third stage is offered.
	/// </summary>
	public void BuyFridge(){
		int Cost = System.Convert.ToInt32 (Fridge.transform.FindChild ("Money").FindChild ("Text").GetComponent<Text> ().text);
		if (Game_Stats.Money >= Cost) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan 
				[UnityEngine.Random.Range(0, GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan.Length)];
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost; Game_Stats.Bulding_Fridge = 1;
			Object_Fridge.SetActive (true);
			Refresh ();
		}
	}
	/// <summary>
	/// Only reachable once all four rooms are bought, because Refresh hides this offer until then.
	/// </summary>
	public void BuyThird_Stage(){
		int Cost = System.Convert.ToInt32 (Third_Stage.transform.FindChild ("Money").FindChild ("Text").GetComponent<Text> ().text);
		if (Game_Stats.Money >= Cost) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan 
				[UnityEngine.Random.Range(0, GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan.Length)];
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost; Game_Stats.Bulding_Third_Stage = 1; 
			// Buying the third stage also unlocks the middle door.
			Lock_Door_Middle.SetActive(false); Object_Third_Stage.SetActive (true);
			Refresh ();
		}
	}
	/// <summary>
	/// The Workshop and Radio_Station purchases follow the same steps. When both are bought,
	/// Refresh hides every offer.
	/// </summary>
	public void BuyWorkshop(){
		int Cost = System.Convert.ToInt32 (Workshop.transform.FindChild ("Money").FindChild ("Text").GetComponent<Text> ().text);
		if (Game_Stats.Money >= Cost) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan 
				[UnityEngine.Random.Range(0, GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan.Length)];
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost; Game_Stats.Bulding_Workshop = 1;
			Object_Workshop.SetActive (true);
			Refresh ();
		}
	}
	/// <summary>
	/// Same steps as BuyWorkshop, for the radio station flag and object.
	/// </summary>
	public void BuyRadio_Station(){
		int Cost = System.Convert.ToInt32 (Radio_Station.transform.FindChild ("Money").FindChild ("Text").GetComponent<Text> ().text);
		if (Game_Stats.Money >= Cost) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan 
				[UnityEngine.Random.Range(0, GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Buttons_BuildPlan.Length)];
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost; Game_Stats.Bulding_Radio_Station = 1;
			Object_Radio_Station.SetActive (true);
			Refresh ();
		}
	}


	public void Upgrade_LeftBarricade(){
		// Each barricade level costs a flat 196 spares, up to level 10.
		if (Game_Stats.Spares >= 196 && Game_Stats.Barricade_L_Level < 10) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Barricade_Upgrade;
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			Game_Stats.Spares-=196;
			Game_Stats.Barricade_L_Level++;
			// The barricade component is told to upgrade only after Spares and the level have
			// already been changed in Game_Stats.
			Obj_LeftBarricade.GetComponent<Game_Barricade>().Upgrade();
		}
		// The panel is redrawn even when the upgrade was refused.
		Panel_LeftBarricade.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.Barricade_L_Level.ToString();
		Panel_LeftBarricade.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.Barricade_L_Level / 10f;
		// The sprite is copied after Upgrade has run, so the panel shows whatever sprite the
		// barricade renders now.
		Panel_LeftBarricade.transform.FindChild ("Image").GetComponent<Image> ().sprite = Obj_LeftBarricade.GetComponent<SpriteRenderer> ().sprite;
	}
	/// <summary>
	/// Mirror of Upgrade_LeftBarricade for the right side, with the same 196-spare price and level
	/// cap of 10.
	/// </summary>
	public void Upgrade_RightBarricade(){
		if (Game_Stats.Spares >= 196 && Game_Stats.Barricade_R_Level < 10) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Barricade_Upgrade;
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			Game_Stats.Spares-=196;
			Game_Stats.Barricade_R_Level++;
			Obj_RightBarricade.GetComponent<Game_Barricade>().Upgrade();
		}
		Panel_RightBarricade.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.Barricade_R_Level.ToString();
		Panel_RightBarricade.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.Barricade_R_Level / 10f;
		Panel_RightBarricade.transform.FindChild ("Image").GetComponent<Image> ().sprite = Obj_RightBarricade.GetComponent<SpriteRenderer> ().sprite;
	}

	public void Repair_LeftBarricade(){
		// Repair restores full health in one go; it is refused when the barricade is already at
		// full health or spares fall short.
		if (Game_Stats.Spares >= (Game_Stats.Barricade_L_Health - Game_Stats.Barricade_L_cur_Health) * Game_Stats.Night
		    && Game_Stats.Barricade_L_cur_Health < Game_Stats.Barricade_L_Health) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Barricade_Repeate;
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			// Spares drop by missing health times the night number, the same figure the panel
			// shows.
			Game_Stats.Spares-=System.Convert.ToInt32(Game_Stats.Barricade_L_Health - Game_Stats.Barricade_L_cur_Health) * Game_Stats.Night;
			// Health is set straight to the maximum, so a repair can never leave the barricade
			// partly damaged.
			Game_Stats.Barricade_L_cur_Health = Game_Stats.Barricade_L_Health;
			// After health is written to Game_Stats, the barricade component is asked to refresh
			// itself.
			Obj_LeftBarricade.GetComponent<Game_Barricade>().Refresh();
		}
	}
	/// <summary>
	/// Mirror of Repair_LeftBarricade for the right side, using the R health values and the same
	/// night multiplier.
	/// </summary>
	public void Repair_RightBarricade(){
		if (Game_Stats.Spares >= (Game_Stats.Barricade_R_Health - Game_Stats.Barricade_R_cur_Health) * Game_Stats.Night
		    && Game_Stats.Barricade_R_cur_Health < Game_Stats.Barricade_R_Health) {
			BuySound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Barricade_Repeate;
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			Game_Stats.Spares-=System.Convert.ToInt32(Game_Stats.Barricade_R_Health - Game_Stats.Barricade_R_cur_Health) * Game_Stats.Night;
			Game_Stats.Barricade_R_cur_Health = Game_Stats.Barricade_R_Health;
			Obj_RightBarricade.GetComponent<Game_Barricade>().Refresh();
		}
	}

	/// <summary>
	/// Each Open_Info method closes every panel first and then shows its own. Clicking the same
	/// button again reopens that panel instead of closing it.
	/// </summary>
	public void Open_Info_Barricade_Left(){
		RestartInfo ();
		Panel_LeftBarricade.transform.FindChild ("Panel_Barricade_Left").gameObject.SetActive (true);
	}
	public void Open_Info_Barricade_Right(){
		RestartInfo ();
		Panel_RightBarricade.transform.FindChild ("Panel_Barricade_Right").gameObject.SetActive (true);
	}

	/// <summary>
	/// The stage and room info panels sit inside their offer buttons, so a hidden offer also hides
	/// its panel.
	/// </summary>
	public void Open_Info_Second(){
		RestartInfo ();
		Second_Stage.transform.FindChild ("Panel_SecondStage").gameObject.SetActive (true);
	}
	public void Open_Info_Medkit(){
		RestartInfo ();
		Medkit.transform.FindChild ("Panel_Medkit").gameObject.SetActive (true);
	}
	public void Open_Info_Weapon(){
		RestartInfo ();
		Weapon_Cupboard.transform.FindChild ("Panel_WeaponCupboard").gameObject.SetActive (true);
	}
	public void Open_Info_Phone(){
		RestartInfo ();
		Phone.transform.FindChild ("Panel_Phone").gameObject.SetActive (true);
	}
	public void Open_Info_Fridge(){
		RestartInfo ();
		Fridge.transform.FindChild ("Panel_Fridge").gameObject.SetActive (true);
	}
	public void Open_Info_Third(){
		RestartInfo ();
		Third_Stage.transform.FindChild ("Panel_ThirdStage").gameObject.SetActive (true);
	}
	public void Open_Info_Workshop(){
		RestartInfo ();
		Workshop.transform.FindChild ("Panel_Workshop").gameObject.SetActive (true);
	}
	public void Open_Info_Radio(){
		RestartInfo ();
		Radio_Station.transform.FindChild ("Panel_RadioStation").gameObject.SetActive (true);
	}

	/// <summary>
	/// Hides every info panel, so at most one is open at once.
	/// </summary>
	public void RestartInfo(){
		// Panels are found by child name. Transform lookups return null for a name that is not
		// there, so a renamed child makes this throw.
		Panel_LeftBarricade.transform.FindChild ("Panel_Barricade_Left").gameObject.SetActive (false);
		Panel_RightBarricade.transform.FindChild ("Panel_Barricade_Right").gameObject.SetActive (false);
		Second_Stage.transform.FindChild ("Panel_SecondStage").gameObject.SetActive (false);
		Medkit.transform.FindChild ("Panel_Medkit").gameObject.SetActive (false);
		Weapon_Cupboard.transform.FindChild ("Panel_WeaponCupboard").gameObject.SetActive (false);
		Phone.transform.FindChild ("Panel_Phone").gameObject.SetActive (false);
		Fridge.transform.FindChild ("Panel_Fridge").gameObject.SetActive (false);
		Third_Stage.transform.FindChild ("Panel_ThirdStage").gameObject.SetActive (false);
		Workshop.transform.FindChild ("Panel_Workshop").gameObject.SetActive (false);
		Radio_Station.transform.FindChild ("Panel_RadioStation").gameObject.SetActive (false);
	}

	/// <summary>
	/// Redraws only the level number, fill bar and picture of both barricade panels, with no offer
	/// changes and no animation. Level 7 gives a 0.7 fill.
	/// </summary>
	public void RefreshOnlyInfo(){
		Panel_RightBarricade.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.Barricade_R_Level.ToString();
		Panel_RightBarricade.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.Barricade_R_Level / 10f;
		Panel_RightBarricade.transform.FindChild ("Image").GetComponent<Image> ().sprite = Obj_RightBarricade.GetComponent<SpriteRenderer> ().sprite;
		
		Panel_LeftBarricade.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.Barricade_L_Level.ToString();
		Panel_LeftBarricade.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.Barricade_L_Level / 10f;
		Panel_LeftBarricade.transform.FindChild ("Image").GetComponent<Image> ().sprite = Obj_LeftBarricade.GetComponent<SpriteRenderer> ().sprite;
	}
}
