/*
 * Drives a workshop panel of guns. It reads upgrade levels and player parameters from the static
 * Game_Stats fields and turns them into damage, capacity, reload and level-bar figures on each
 * gun's UI entry. Start caches an upgrade sound and a sound-source object, then calls Refresh,
 * which fills in and shows every gun whose level is at least 1. Each Upgrade method reads its
 * price from the entry's Cost text and checks Spares and the level cap of 5. It then spends,
 * raises the level, redraws that one entry with the formulas Refresh uses, and asks the
 * Play_Ammunity component on SetRefreshGun to refresh. Close plays the hiding animations,
 * re-enables the circle collider, resets two Game_Stats flags and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each gun entry needs children named Bar, Level, Damage/Text, Capacity/Text and Reload/Text, plus
/// Cost/Text for upgrades. FindChild returns null for a missing name, and the chained GetComponent
/// call would then throw.
/// </summary>
public class inWorkshop : MonoBehaviour 
{

	/// <summary>
	/// Shadow, InPlay and this object each need an Animator holding the state names played in
	/// Close, and CircleCollider needs a CircleCollider2D.
	/// </summary>
	public GameObject Shadow, CircleCollider, InPlay;

	/// <summary>
	/// One panel entry per gun; Refresh and the Upgrade methods look up named children under each
	/// of them.
	/// </summary>
	public GameObject Gun_FN, Gun_Glock, Gun_Storm, Gun_Magnum, Gun_Desert, Gun_UZI, Gun_AssaultRifle, Gun_SteyrAUG, Gun_DSR;

	/// <summary>
	/// Buttons that Refresh turns on together with their entry once the matching level is at least
	/// 1; nothing in this class turns them off again.
	/// </summary>
	public GameObject Button_Gun_FN, Button_Gun_Glock, Button_Gun_Storm, Button_Gun_Magnum, Button_Gun_Desert,	Button_Gun_UZI, Button_Gun_AssaultRifle, Button_Gun_SteyrAUG, Button_Gun_DSR;

	/// <summary>
	/// Clip taken from the Game_Sounds component at Start and played once for each upgrade that
	/// passes its checks.
	/// </summary>
	private AudioClip UpgradeSound;
	/// <summary>
	/// Object tagged OtherSound; its AudioSource plays UpgradeSound, so it must carry one by the
	/// time an upgrade succeeds.
	/// </summary>
	private GameObject SceneSound;

	/// <summary>
	/// Holds the Play_Ammunity component whose RefreshGun is called after every successful upgrade.
	/// </summary>
	public GameObject SetRefreshGun;

	void Start ()
	{
		// FindGameObjectWithTag returns null when no object has the tag, and the chained
		// GetComponent would then throw, so both tagged objects must exist when Start runs.
		UpgradeSound = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Button_Workshop;
		SceneSound = GameObject.FindGameObjectWithTag ("OtherSound");

		// Drawing here shows the guns already at level 1 or more before the panel is first closed
		// or upgraded.
		Refresh ();
	}

	/// <summary>
	/// Runs the closing animations, hands control back to play and redraws every unlocked entry.
	/// </summary>
	public void Close ()
	{
		GetComponent<Animator>().Play ("inWorkshop_Off");
		Shadow.GetComponent<Animator>().Play ("Shadow_Off");
		InPlay.GetComponent<Animator>().Play ("inPlay_On");
		// Turns the collider back on, so its collisions and triggers work again during play.
		CircleCollider.GetComponent<CircleCollider2D>().enabled = true;
		// Game_Stats flags are statics shared with other scripts; IsNOTAttack is cleared only
		// after Refresh has run.
		Game_Stats.IsMovementPlayer = false;
		
		Refresh ();

		Game_Stats.IsNOTAttack = false;
	}

	/// <summary>
	/// Redraws each gun whose level is 1 or more and shows its entry and button. A gun at level 0
	/// or below is skipped, so its entry keeps whatever active state it had. The Upgrade methods
	/// repeat these formulas, so a change to a gun's numbers has to be made in both places.
	/// </summary>
	public void Refresh()
	{
		if (Game_Stats.is_FN_Level >= 1) { ///////////// FN
			// Bar fill is level over the cap of 5: level 3 gives 0.6 and level 5 fills the bar.
			Gun_FN.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_FN_Level / 5f;
			Gun_FN.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_FN_Level.ToString ();
			// Damage is Parametr_Damage + 1 + level, so Parametr_Damage 3 at level 2 shows 6.
			Gun_FN.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_FN_Level).ToString ();
			// Capacity grows by 2 per level on a base of 10; level 2 shows 14.
			Gun_FN.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (10 + Game_Stats.is_FN_Level * 2).ToString ();
			// Reload is 8 minus level minus Parametr_Speed; level 2 with speed 1 gives 5. Any
			// result of 0 or less is shown as 1, so the label never drops below 1.
			int Reload = 8 - Game_Stats.is_FN_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_FN.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_FN.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			Gun_FN.SetActive (true);
			Button_Gun_FN.SetActive (true);
		}

		if (Game_Stats.is_Glock_Level >= 1) { ///////////// Glock
			Gun_Glock.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_Glock_Level / 5f;
			Gun_Glock.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_Glock_Level.ToString ();
			Gun_Glock.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_Glock_Level).ToString ();
			// Glock capacity adds 3 per level and its reload starts from 7; level 4 with speed 0
			// gives capacity 22 and reload 3.
			Gun_Glock.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (10 + Game_Stats.is_Glock_Level * 3).ToString ();
			int Reload = 7 - Game_Stats.is_Glock_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_Glock.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_Glock.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			Gun_Glock.SetActive (true);
			Button_Gun_Glock.SetActive (true);
		}

		if (Game_Stats.is_Storm_Level >= 1) { ///////////// Storm
			Gun_Storm.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_Storm_Level / 5f;
			Gun_Storm.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_Storm_Level.ToString ();
			// Storm has base damage 2, and its capacity gains 4 per level.
			Gun_Storm.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 2 + Game_Stats.is_Storm_Level).ToString ();
			Gun_Storm.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (10 + Game_Stats.is_Storm_Level * 4).ToString ();
			// At level 5 with speed 2 this gives -1, which the branch below shows as 1.
			int Reload = 6 - Game_Stats.is_Storm_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_Storm.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_Storm.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			Gun_Storm.SetActive (true);
			Button_Gun_Storm.SetActive (true);
		}

		if (Game_Stats.is_Magnum_Level >= 1) { ///////////// Magnum
			Gun_Magnum.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_Magnum_Level / 5f;
			Gun_Magnum.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_Magnum_Level.ToString ();
			Gun_Magnum.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 3 + Game_Stats.is_Magnum_Level).ToString ();
			// Magnum capacity is 4 plus the level, with no multiplier, so level 5 shows 9.
			Gun_Magnum.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (4 + Game_Stats.is_Magnum_Level).ToString ();
			// Here the level is added rather than subtracted: level 3 with speed 1 gives 4, and
			// the figure rises with each level.
			int Reload = 2 + Game_Stats.is_Magnum_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_Magnum.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_Magnum.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			Gun_Magnum.SetActive (true);
			Button_Gun_Magnum.SetActive (true);
		}

		if (Game_Stats.is_DesertEagle_Level >= 1) { ///////////// Desert Eagle
			Gun_Desert.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_DesertEagle_Level / 5f;
			Gun_Desert.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_DesertEagle_Level.ToString ();
			// Desert Eagle uses damage base 4, capacity 5 + 2 per level and reload 3 + level -
			// speed; at level 1 with both parameters 0 it shows 5, 7 and 4.
			Gun_Desert.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 4 + Game_Stats.is_DesertEagle_Level).ToString ();
			Gun_Desert.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (5 + Game_Stats.is_DesertEagle_Level * 2).ToString ();
			int Reload = 3 + Game_Stats.is_DesertEagle_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_Desert.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_Desert.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			Gun_Desert.SetActive (true);
			Button_Gun_Desert.SetActive (true);
		}

		if (Game_Stats.is_Uzi_Level >= 1) { ///////////// Uzi
			Gun_UZI.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_Uzi_Level / 5f;
			Gun_UZI.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_Uzi_Level.ToString ();
			// Uzi capacity is 15 + 5 per level, so level 2 shows 25; its reload of 4 + level -
			// speed also grows with level.
			Gun_UZI.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_Uzi_Level).ToString ();
			Gun_UZI.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (15 + Game_Stats.is_Uzi_Level * 5).ToString ();
			int Reload = 4 + Game_Stats.is_Uzi_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_UZI.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_UZI.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			Gun_UZI.SetActive (true);
			Button_Gun_UZI.SetActive (true);
		}

		if (Game_Stats.is_AssaultRifle_Level >= 1) { ///////////// AssaultRifle
			Gun_AssaultRifle.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_AssaultRifle_Level / 5f;
			Gun_AssaultRifle.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_AssaultRifle_Level.ToString ();
			Gun_AssaultRifle.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_AssaultRifle_Level).ToString ();
			// Assault rifle capacity grows by 10 per level, reaching 60 at level 5, while its
			// reload falls from 10 by level and speed.
			Gun_AssaultRifle.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (10 + Game_Stats.is_AssaultRifle_Level * 10).ToString ();
			int Reload = 10 - Game_Stats.is_AssaultRifle_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_AssaultRifle.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_AssaultRifle.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			Gun_AssaultRifle.SetActive (true);
			Button_Gun_AssaultRifle.SetActive (true);
		}

		if (Game_Stats.is_SteyrAUG_Level >= 1) { ///////////// SteyrAUG
			Gun_SteyrAUG.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_SteyrAUG_Level / 5f;
			Gun_SteyrAUG.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_SteyrAUG_Level.ToString ();
			// SteyrAUG damage gains 2 per level: Parametr_Damage 0 at level 3 gives 8.
			Gun_SteyrAUG.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 2 + Game_Stats.is_SteyrAUG_Level * 2).ToString ();
			Gun_SteyrAUG.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (15 + Game_Stats.is_SteyrAUG_Level * 5).ToString ();
			int Reload = 5 + Game_Stats.is_SteyrAUG_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_SteyrAUG.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_SteyrAUG.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			Gun_SteyrAUG.SetActive (true);
			Button_Gun_SteyrAUG.SetActive (true);
		}

		if (Game_Stats.is_DSR_Level >= 1) { ///////////// DSR
			Gun_DSR.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_DSR_Level / 5f;
			Gun_DSR.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_DSR_Level.ToString ();
			// DSR damage gains 5 per level on a base of 5, so level 2 with Parametr_Damage 1 gives
			// 16.
			Gun_DSR.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 5 + Game_Stats.is_DSR_Level * 5).ToString ();
			// Capacity has no base term and is 4 per level; level 1 shows 4.
			Gun_DSR.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.is_DSR_Level * 4).ToString ();
			// Reload starts at 10 and adds 2 per level before speed is subtracted: level 3 with
			// speed 2 gives 14.
			int Reload = 10 + Game_Stats.is_DSR_Level * 2 - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_DSR.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_DSR.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			// Activation follows the text updates, so the entry appears with its figures already
			// filled in.
			Gun_DSR.SetActive (true);
			Button_Gun_DSR.SetActive (true);
		}
	}

	/// <summary>
	/// The price comes from the entry's Cost label, which makes that text the only source of the
	/// cost. Convert.ToInt32 throws a FormatException when the text is not a whole number.
	/// </summary>
	public void UpgradeFN()
	{
		/////////// FN
		int Cost = System.Convert.ToInt32 (Gun_FN.transform.FindChild ("Cost").FindChild ("Text").GetComponent<Text> ().text);
		// Both tests must pass, or nothing changes and no sound plays. For example, Spares 100 and
		// Cost 40 at level 4 leave Spares 60 and level 5. Any later call then stops at the cap.
		if (Game_Stats.Spares >= Cost && Game_Stats.is_FN_Level < 5) {
			// The sound plays before Spares and the level change, but only inside the passing
			// branch.
			SceneSound.GetComponent<AudioSource> ().PlayOneShot (UpgradeSound);
			Game_Stats.Spares -= Cost;
			Game_Stats.is_FN_Level ++;

			// Redraws only this entry with the formulas Refresh uses; the entry and its button are
			// not activated here, so this relies on the entry already being visible.
			Gun_FN.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_FN_Level / 5f;
			Gun_FN.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_FN_Level.ToString ();
			Gun_FN.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_FN_Level).ToString ();
			Gun_FN.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (10 + Game_Stats.is_FN_Level * 2).ToString ();
			int Reload = 8 - Game_Stats.is_FN_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_FN.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_FN.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			// Called only after Game_Stats holds the raised level and the labels are redrawn.
			SetRefreshGun.GetComponent<Play_Ammunity> ().RefreshGun ();
		}
	}

	public void UpgradeGlock()
	{
		/////////// Glock
		int Cost = System.Convert.ToInt32 (Gun_Glock.transform.FindChild ("Cost").FindChild ("Text").GetComponent<Text> ().text);
		// Same gate as the FN upgrade: enough Spares and level below 5.
		if (Game_Stats.Spares >= Cost && Game_Stats.is_Glock_Level < 5) {
			SceneSound.GetComponent<AudioSource> ().PlayOneShot (UpgradeSound);
			Game_Stats.Spares -= Cost;
			Game_Stats.is_Glock_Level ++;

			Gun_Glock.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_Glock_Level / 5f;
			Gun_Glock.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_Glock_Level.ToString ();
			Gun_Glock.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_Glock_Level).ToString ();
			// Same 3-per-level capacity as Refresh; level 1 shows 13.
			Gun_Glock.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (10 + Game_Stats.is_Glock_Level * 3).ToString ();
			int Reload = 7 - Game_Stats.is_Glock_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_Glock.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_Glock.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			// The ammunition component is refreshed only when the upgrade went through.
			SetRefreshGun.GetComponent<Play_Ammunity> ().RefreshGun ();
		}
	}

	public void UpgradeStorm()
	{
		/////////// Storm
		int Cost = System.Convert.ToInt32 (Gun_Storm.transform.FindChild ("Cost").FindChild ("Text").GetComponent<Text> ().text);
		// A failed check leaves Spares, level and labels as they were.
		if (Game_Stats.Spares >= Cost && Game_Stats.is_Storm_Level < 5) {
			SceneSound.GetComponent<AudioSource> ().PlayOneShot (UpgradeSound);
			Game_Stats.Spares -= Cost;
			Game_Stats.is_Storm_Level ++;

			Gun_Storm.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_Storm_Level / 5f;
			Gun_Storm.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_Storm_Level.ToString ();
			Gun_Storm.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 2 + Game_Stats.is_Storm_Level).ToString ();
			Gun_Storm.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (10 + Game_Stats.is_Storm_Level * 4).ToString ();
			// Same clamp as Refresh: any result of 0 or less is shown as 1.
			int Reload = 6 - Game_Stats.is_Storm_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_Storm.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_Storm.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			SetRefreshGun.GetComponent<Play_Ammunity> ().RefreshGun ();
		}
	}

	public void UpgradeMagnum()
	{
		/////////// Magnum
		int Cost = System.Convert.ToInt32 (Gun_Magnum.transform.FindChild ("Cost").FindChild ("Text").GetComponent<Text> ().text);
		// Level stays within 5 because the increment runs only below the cap.
		if (Game_Stats.Spares >= Cost && Game_Stats.is_Magnum_Level < 5) {
			SceneSound.GetComponent<AudioSource> ().PlayOneShot (UpgradeSound);
			Game_Stats.Spares -= Cost;
			Game_Stats.is_Magnum_Level ++;

			Gun_Magnum.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_Magnum_Level / 5f;
			Gun_Magnum.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_Magnum_Level.ToString ();
			Gun_Magnum.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 3 + Game_Stats.is_Magnum_Level).ToString ();
			Gun_Magnum.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (4 + Game_Stats.is_Magnum_Level).ToString ();
			// Rising reload here mirrors the Magnum block in Refresh; level 4 with speed 0 gives
			// 6.
			int Reload = 2 + Game_Stats.is_Magnum_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_Magnum.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_Magnum.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			SetRefreshGun.GetComponent<Play_Ammunity> ().RefreshGun ();
		}
	}

	public void UpgradeDesert()
	{
		/////////// Desert Eagle
		int Cost = System.Convert.ToInt32 (Gun_Desert.transform.FindChild ("Cost").FindChild ("Text").GetComponent<Text> ().text);
		// Spares is tested before subtraction, so it never goes below zero through this method.
		if (Game_Stats.Spares >= Cost && Game_Stats.is_DesertEagle_Level < 5) {
			SceneSound.GetComponent<AudioSource> ().PlayOneShot (UpgradeSound);
			Game_Stats.Spares -= Cost;
			Game_Stats.is_DesertEagle_Level ++;

			Gun_Desert.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_DesertEagle_Level / 5f;
			Gun_Desert.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_DesertEagle_Level.ToString ();
			Gun_Desert.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 4 + Game_Stats.is_DesertEagle_Level).ToString ();
			Gun_Desert.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (5 + Game_Stats.is_DesertEagle_Level * 2).ToString ();
			// Level 2 with speed 1 gives reload 4.
			int Reload = 3 + Game_Stats.is_DesertEagle_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_Desert.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_Desert.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			SetRefreshGun.GetComponent<Play_Ammunity> ().RefreshGun ();
		}
	}

	public void UpgradeUzi()
	{
		/////////// Uzi
		int Cost = System.Convert.ToInt32 (Gun_UZI.transform.FindChild ("Cost").FindChild ("Text").GetComponent<Text> ().text);
		// Same gate as the other upgrades.
		if (Game_Stats.Spares >= Cost && Game_Stats.is_Uzi_Level < 5) {
			SceneSound.GetComponent<AudioSource> ().PlayOneShot (UpgradeSound);
			Game_Stats.Spares -= Cost;
			Game_Stats.is_Uzi_Level ++;

			Gun_UZI.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_Uzi_Level / 5f;
			Gun_UZI.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_Uzi_Level.ToString ();
			Gun_UZI.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_Uzi_Level).ToString ();
			// Level 3 shows capacity 30.
			Gun_UZI.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (15 + Game_Stats.is_Uzi_Level * 5).ToString ();
			int Reload = 4 + Game_Stats.is_Uzi_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_UZI.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_UZI.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			SetRefreshGun.GetComponent<Play_Ammunity> ().RefreshGun ();
		}
	}

	public void UpgradeAssaultRifle()
	{
		/////////// AssaultRifle
		int Cost = System.Convert.ToInt32 (Gun_AssaultRifle.transform.FindChild ("Cost").FindChild ("Text").GetComponent<Text> ().text);
		// Same gate as the other upgrades.
		if (Game_Stats.Spares >= Cost && Game_Stats.is_AssaultRifle_Level < 5) {
			SceneSound.GetComponent<AudioSource> ().PlayOneShot (UpgradeSound);
			Game_Stats.Spares -= Cost;
			Game_Stats.is_AssaultRifle_Level ++;

			Gun_AssaultRifle.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_AssaultRifle_Level / 5f;
			Gun_AssaultRifle.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_AssaultRifle_Level.ToString ();
			Gun_AssaultRifle.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_AssaultRifle_Level).ToString ();
			// Level 3 shows capacity 40.
			Gun_AssaultRifle.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (10 + Game_Stats.is_AssaultRifle_Level * 10).ToString ();
			// Level 3 with speed 2 gives 5.
			int Reload = 10 - Game_Stats.is_AssaultRifle_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_AssaultRifle.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_AssaultRifle.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			SetRefreshGun.GetComponent<Play_Ammunity> ().RefreshGun ();
		}
	}

	public void UpgradeSteyrAUG()
	{
		/////////// SteyrAUG
		int Cost = System.Convert.ToInt32 (Gun_SteyrAUG.transform.FindChild ("Cost").FindChild ("Text").GetComponent<Text> ().text);
		// Same gate as the other upgrades.
		if (Game_Stats.Spares >= Cost && Game_Stats.is_SteyrAUG_Level < 5) {
			SceneSound.GetComponent<AudioSource> ().PlayOneShot (UpgradeSound);
			Game_Stats.Spares -= Cost;
			Game_Stats.is_SteyrAUG_Level ++;

			Gun_SteyrAUG.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_SteyrAUG_Level / 5f;
			Gun_SteyrAUG.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_SteyrAUG_Level.ToString ();
			// The doubled level term matches Refresh; level 4 with Parametr_Damage 0 gives 10.
			Gun_SteyrAUG.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 2 + Game_Stats.is_SteyrAUG_Level * 2).ToString ();
			Gun_SteyrAUG.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (15 + Game_Stats.is_SteyrAUG_Level * 5).ToString ();
			// Level 1 with speed 0 gives reload 6.
			int Reload = 5 + Game_Stats.is_SteyrAUG_Level - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_SteyrAUG.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_SteyrAUG.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			SetRefreshGun.GetComponent<Play_Ammunity> ().RefreshGun ();
		}
	}

	public void UpgradeDSR()
	{
		/////////// DSR
		int Cost = System.Convert.ToInt32 (Gun_DSR.transform.FindChild ("Cost").FindChild ("Text").GetComponent<Text> ().text);
		// Same gate as the other upgrades.
		if (Game_Stats.Spares >= Cost && Game_Stats.is_DSR_Level < 5) {
			SceneSound.GetComponent<AudioSource> ().PlayOneShot (UpgradeSound);
			Game_Stats.Spares -= Cost;
			Game_Stats.is_DSR_Level ++;

			Gun_DSR.transform.FindChild ("Bar").GetComponent<Image> ().fillAmount = Game_Stats.is_DSR_Level / 5f;
			Gun_DSR.transform.FindChild ("Level").GetComponent<Text> ().text = Game_Stats.is_DSR_Level.ToString ();
			// Level 5 with Parametr_Damage 0 gives 30.
			Gun_DSR.transform.FindChild ("Damage").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.Parametr_Damage + 5 + Game_Stats.is_DSR_Level * 5).ToString ();
			// Level 5 shows capacity 20.
			Gun_DSR.transform.FindChild ("Capacity").FindChild ("Text").GetComponent<Text> ().text = (Game_Stats.is_DSR_Level * 4).ToString ();
			// Level 5 with speed 0 gives reload 20.
			int Reload = 10 + Game_Stats.is_DSR_Level * 2 - Game_Stats.Parametr_Speed;
			if (Reload <= 0)
				Gun_DSR.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = "1";
			else
				Gun_DSR.transform.FindChild ("Reload").FindChild ("Text").GetComponent<Text> ().text = Reload.ToString ();

			// Runs after every stat label for the DSR entry has been rewritten.
			SetRefreshGun.GetComponent<Play_Ammunity> ().RefreshGun ();
		}
	}


}
