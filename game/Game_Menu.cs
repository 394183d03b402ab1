/*
 * Drives the main menu. New Game resets every Game_Stats value to its starting amount and writes
 * each one to PlayerPrefs, after a confirmation panel when a run past night 1 is saved. Continue
 * reads the same keys back into Game_Stats. Both end by playing Menu_Plate_Hide on the linked
 * animator. Help wipes all PlayerPrefs, which also removes the save that Continue and the end
 * screen's Retry need.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Menu : MonoBehaviour {

	public GameObject objectAnimation;
	public GameObject OpenAreYouSure;

	bool isStartNewGame;

	/// <summary>
	/// The beer flag is cleared whichever branch is taken.
	/// </summary>
	public void OnNewGame(){
		Game_Stats.BeerEffect = false;
		

		// Confirmation is asked only when the save is at night 2 or later and EducationContinue is
		// non-zero. On a fresh install both reads return 0, so the game starts at once.
		if (PlayerPrefs.GetInt ("Night") >= 2 && PlayerPrefs.GetInt ("EducationContinue") != 0) {
			OpenAreYouSure.SetActive (true);
		} else {
			StartNewGame ();
			// StartNewGame already plays Menu_Plate_Hide at its end, so on this path the animation
			// is started twice in a row.
			objectAnimation.GetComponent<Animator> ().Play ("Menu_Plate_Hide");
		}
	}
	/// <summary>
	/// Resets to a first-night run. Each value is set in Game_Stats and written under the key that
	/// OnContinue and Game_Final.OnRetry read back, so memory and save agree with no separate save
	/// step.
	/// </summary>
	public void StartNewGame(){
		Game_Stats.killedZombies = 0;
		PlayerPrefs.SetInt ("KilledZombies", 0);
		Game_Stats.Night = 1;
		PlayerPrefs.SetInt ("Night", Game_Stats.Night);
		// lastZombie starts at 20 and grows by 2 per night. Night is 1 here, so it is 20 + 0 * 2 =
		// 20.
		Game_Stats.lastZombie = 20 + ((Game_Stats.Night - 1) * 2);
		PlayerPrefs.SetInt ("lastZombie", Game_Stats.lastZombie);
		Game_Stats.dieZombie = 0;
		PlayerPrefs.SetInt ("dieZombie", Game_Stats.dieZombie);
		// Only the gun name is saved, not the is_ flags; on load, the flag matching NowGun becomes
		// true. The FN starts at level 1 and the other guns at 0.
		PlayerPrefs.SetString ("NowGun", "FN");
		Game_Stats.is_FN = true;
		Game_Stats.is_FN_Level = 1;
		PlayerPrefs.SetInt ("FN_Level", Game_Stats.is_FN_Level);
		Game_Stats.is_Glock = false;
		Game_Stats.is_Glock_Level = 0;
		PlayerPrefs.SetInt ("Glock_Level", Game_Stats.is_Glock_Level);
		Game_Stats.is_Storm = false;
		Game_Stats.is_Storm_Level = 0;
		PlayerPrefs.SetInt ("Storm_Level", Game_Stats.is_Storm_Level);
		Game_Stats.is_Magnum = false;
		Game_Stats.is_Magnum_Level = 0;
		PlayerPrefs.SetInt ("Magnum_Level", Game_Stats.is_Magnum_Level);
		Game_Stats.is_DesertEagle = false;
		Game_Stats.is_DesertEagle_Level = 0;
		PlayerPrefs.SetInt ("DesertEagle_Level", Game_Stats.is_DesertEagle_Level);
		Game_Stats.is_Uzi = false;
		Game_Stats.is_Uzi_Level = 0;
		PlayerPrefs.SetInt ("Uzi_Level", Game_Stats.is_Uzi_Level);
		Game_Stats.is_AssaultRifle = false;
		Game_Stats.is_AssaultRifle_Level = 0;
		PlayerPrefs.SetInt ("AssaultRifle_Level", Game_Stats.is_AssaultRifle_Level);
		Game_Stats.is_SteyrAUG = false;
		Game_Stats.is_SteyrAUG_Level = 0;
		PlayerPrefs.SetInt ("SteyrAUG_Level", Game_Stats.is_SteyrAUG_Level);
		Game_Stats.is_DSR = false;
		Game_Stats.is_DSR_Level = 0;
		PlayerPrefs.SetInt ("DSR_Level", Game_Stats.is_DSR_Level);
		Game_Stats.Parametr_Health = 0;
		PlayerPrefs.SetInt ("Parametr_Health", Game_Stats.Parametr_Health);
		Game_Stats.Parametr_Educate = 0;
		PlayerPrefs.SetInt ("Parametr_Educate", Game_Stats.Parametr_Educate);
		Game_Stats.Parametr_Accuracy = 0;
		PlayerPrefs.SetInt ("Parametr_Accuracy", Game_Stats.Parametr_Accuracy);
		Game_Stats.Parametr_Speed = 0;
		PlayerPrefs.SetInt ("Parametr_Speed", Game_Stats.Parametr_Speed);
		Game_Stats.Parametr_Damage = 0;
		PlayerPrefs.SetInt ("Parametr_Damage", Game_Stats.Parametr_Damage);
		Game_Stats.Barricade_L_Level = 1;
		PlayerPrefs.SetInt ("Barricade_L_Level", Game_Stats.Barricade_L_Level);
		// Both barricades start at level 1, and the chained assignment sets current and maximum
		// health to the same 50.
		Game_Stats.Barricade_L_cur_Health = Game_Stats.Barricade_L_Health = 50f;
		PlayerPrefs.SetFloat ("Barricade_L_Health", Game_Stats.Barricade_L_Health);
		PlayerPrefs.SetFloat ("Barricade_L_cur_Health", Game_Stats.Barricade_L_cur_Health);
		Game_Stats.Barricade_R_Level = 1;
		PlayerPrefs.SetInt ("Barricade_R_Level", Game_Stats.Barricade_R_Level);
		Game_Stats.Barricade_R_cur_Health = Game_Stats.Barricade_R_Health = 50f;
		PlayerPrefs.SetFloat ("Barricade_R_Health", Game_Stats.Barricade_R_Health);
		PlayerPrefs.SetFloat ("Barricade_R_cur_Health", Game_Stats.Barricade_R_cur_Health);
		Game_Stats.Bulding_Second_Stage = 0;
		PlayerPrefs.SetInt ("Bulding_Second_Stage", Game_Stats.Bulding_Second_Stage);
		Game_Stats.Bulding_Medkit = 0;
		PlayerPrefs.SetInt ("Bulding_Medkit", Game_Stats.Bulding_Medkit);
		Game_Stats.Bulding_Weapon_Cupboard = 0;
		PlayerPrefs.SetInt ("Bulding_Weapon_Cupboard", Game_Stats.Bulding_Weapon_Cupboard);
		Game_Stats.Bulding_Phone = 0;
		PlayerPrefs.SetInt ("Bulding_Phone", Game_Stats.Bulding_Phone);
		Game_Stats.Bulding_Fridge = 0;
		PlayerPrefs.SetInt ("Bulding_Fridge", Game_Stats.Bulding_Fridge);
		Game_Stats.Bulding_Third_Stage = 0;
		PlayerPrefs.SetInt ("Bulding_Third_Stage", Game_Stats.Bulding_Third_Stage);
		Game_Stats.Bulding_Workshop = 0;
		PlayerPrefs.SetInt ("Bulding_Workshop", Game_Stats.Bulding_Workshop);
		Game_Stats.Bulding_Radio_Station = 0;
		PlayerPrefs.SetInt ("Bulding_Radio_Station", Game_Stats.Bulding_Radio_Station);
		// The run starts with 3 Medikomends and 3 Beers, but no money, spares or parameter points.
		Game_Stats.Medikomends = 3;
		PlayerPrefs.SetInt ("Medikomends", Game_Stats.Medikomends);
		Game_Stats.Beers = 3;
		PlayerPrefs.SetInt ("Beers", Game_Stats.Beers);
		Game_Stats.Money = 0;
		PlayerPrefs.SetInt ("Money", Game_Stats.Money);
		Game_Stats.Spares = 0;
		PlayerPrefs.SetInt ("Spares", Game_Stats.Spares);
		Game_Stats.Parametr_Point = 0;
		PlayerPrefs.SetInt ("Parametr_Point", Game_Stats.Parametr_Point);
		// With Parametr_Health just reset to 0, maximum health is 100 and current health starts
		// full. Player_Health itself is not saved, because both loaders recompute it.
		Game_Stats.Player_Health = 100 + (Game_Stats.Parametr_Health * 25);
		Game_Stats.Player_cur_Health = Game_Stats.Player_Health;
		PlayerPrefs.SetFloat ("Player_cur_Health", Game_Stats.Player_cur_Health);
		Game_Stats.Player_cur_XP = 0;
		PlayerPrefs.SetFloat ("Player_cur_XP", Game_Stats.Player_cur_XP);

		// EducationContinue is created as 0 when missing; otherwise 0 stays 0 and any other value
		// becomes 1. The key's presence is what lets Continue and Retry restore the save.
		if (!PlayerPrefs.HasKey ("EducationContinue")) {
			PlayerPrefs.SetInt ("EducationContinue", 0);
		} else {
			if (PlayerPrefs.GetInt ("EducationContinue") == 0) {
				PlayerPrefs.SetInt ("EducationContinue", 0);
			} else {
				PlayerPrefs.SetInt ("EducationContinue", 1);
			}
		}

		objectAnimation.GetComponent<Animator> ().Play ("Menu_Plate_Hide");
	}

	public void OnExit (){
		Application.Quit ();
	}

	/// <summary>
	/// Repeats the restore sequence of Game_Final.OnRetry, so a key added to StartNewGame needs a
	/// matching read in both places.
	/// </summary>
	public void OnContinue (){

		Game_Stats.BeerEffect = false;
		// StartNewGame creates EducationContinue, so with no save the restore is skipped and
		// Continue is refused instead of loading the PlayerPrefs defaults of 0.
		if (PlayerPrefs.HasKey ("EducationContinue") || PlayerPrefs.GetInt ("EducationContinue") != 0) {
			// Every is_ flag is derived from this one name, so exactly one is true when NowGun
			// holds a listed gun name and none otherwise.
			string NowGun = PlayerPrefs.GetString ("NowGun");
			Game_Stats.is_FN = NowGun == "FN";
			Game_Stats.is_FN_Level = PlayerPrefs.GetInt ("FN_Level");
			Game_Stats.is_Glock = NowGun == "Glock";
			Game_Stats.is_Glock_Level = PlayerPrefs.GetInt ("Glock_Level");
			Game_Stats.is_Storm = NowGun == "Storm";
			Game_Stats.is_Storm_Level = PlayerPrefs.GetInt ("Storm_Level");
			Game_Stats.is_Magnum = NowGun == "Magnum";
			Game_Stats.is_Magnum_Level = PlayerPrefs.GetInt ("Magnum_Level");
			Game_Stats.is_DesertEagle = NowGun == "DesertEagle";
			Game_Stats.is_DesertEagle_Level = PlayerPrefs.GetInt ("DesertEagle_Level");
			Game_Stats.is_Uzi = NowGun == "Uzi";
			Game_Stats.is_Uzi_Level = PlayerPrefs.GetInt ("Uzi_Level");
			Game_Stats.is_AssaultRifle = NowGun == "AssaultRifle";
			Game_Stats.is_AssaultRifle_Level = PlayerPrefs.GetInt ("AssaultRifle_Level");
			Game_Stats.is_SteyrAUG = NowGun == "SteyrAUG";
			Game_Stats.is_SteyrAUG_Level = PlayerPrefs.GetInt ("SteyrAUG_Level");
			Game_Stats.is_DSR = NowGun == "DSR";
			Game_Stats.is_DSR_Level = PlayerPrefs.GetInt ("DSR_Level");
			Game_Stats.Parametr_Health = PlayerPrefs.GetInt ("Parametr_Health");
			Game_Stats.Parametr_Educate = PlayerPrefs.GetInt ("Parametr_Educate");
			Game_Stats.Parametr_Accuracy = PlayerPrefs.GetInt ("Parametr_Accuracy");
			Game_Stats.Parametr_Speed = PlayerPrefs.GetInt ("Parametr_Speed");
			Game_Stats.Parametr_Damage = PlayerPrefs.GetInt ("Parametr_Damage");
			Game_Stats.Barricade_L_Level = PlayerPrefs.GetInt ("Barricade_L_Level");
			Game_Stats.Barricade_R_Level = PlayerPrefs.GetInt ("Barricade_R_Level");
			Game_Stats.Barricade_L_cur_Health = PlayerPrefs.GetFloat ("Barricade_L_cur_Health");
			Game_Stats.Barricade_R_cur_Health = PlayerPrefs.GetFloat ("Barricade_R_cur_Health");
			Game_Stats.Barricade_L_Health = PlayerPrefs.GetFloat ("Barricade_L_Health");
			Game_Stats.Barricade_R_Health = PlayerPrefs.GetFloat ("Barricade_R_Health");
			Game_Stats.Bulding_Second_Stage = PlayerPrefs.GetInt ("Bulding_Second_Stage");
			Game_Stats.Bulding_Medkit = PlayerPrefs.GetInt ("Bulding_Medkit");
			Game_Stats.Bulding_Weapon_Cupboard = PlayerPrefs.GetInt ("Bulding_Weapon_Cupboard");
			Game_Stats.Bulding_Phone = PlayerPrefs.GetInt ("Bulding_Phone");
			Game_Stats.Bulding_Fridge = PlayerPrefs.GetInt ("Bulding_Fridge");
			Game_Stats.Bulding_Third_Stage = PlayerPrefs.GetInt ("Bulding_Third_Stage");
			Game_Stats.Bulding_Workshop = PlayerPrefs.GetInt ("Bulding_Workshop");
			Game_Stats.Bulding_Radio_Station = PlayerPrefs.GetInt ("Bulding_Radio_Station");
			Game_Stats.Medikomends = PlayerPrefs.GetInt ("Medikomends");
			Game_Stats.Beers = PlayerPrefs.GetInt ("Beers");
			Game_Stats.Money = PlayerPrefs.GetInt ("Money");
			Game_Stats.Spares = PlayerPrefs.GetInt ("Spares");
			Game_Stats.Parametr_Point = PlayerPrefs.GetInt ("Parametr_Point");
			// Maximum health is recomputed at 25 per health point, so 3 points give 175. The saved
			// current health is loaded as is.
			Game_Stats.Player_Health = 100 + (Game_Stats.Parametr_Health * 25);
			Game_Stats.Player_cur_Health = PlayerPrefs.GetFloat ("Player_cur_Health");
			Game_Stats.Player_cur_XP = PlayerPrefs.GetFloat ("Player_cur_XP");
			// The default argument keeps the in-memory night if the key is absent.
			Game_Stats.Night = PlayerPrefs.GetInt ("Night", Game_Stats.Night);
			Game_Stats.lastZombie = PlayerPrefs.GetInt ("lastZombie");
			Game_Stats.dieZombie = PlayerPrefs.GetInt ("dieZombie");

			// Unlike Retry, no scene is loaded here; only the menu plate animation is started.
			objectAnimation.GetComponent<Animator> ().Play ("Menu_Plate_Hide");
		}
	
		
	}
	/// <summary>
	/// Deletes every PlayerPrefs key, including the save, the EducationContinue marker and the
	/// MoveButton layout. Game_Stats in memory stays as it is until the next new game or load.
	/// </summary>
	public void OnHelp(){
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// Opens the fixed store address and changes no game state.
	/// </summary>
	public void OnDownload(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ZenroVel.InfectionDefenderHome.FULL");
	}



}
