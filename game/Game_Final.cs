/*
 * Handles the buttons of the end-of-game screen. Menu loads the Menu scene, and Download opens a
 * store page. Retry rebuilds the shared Game_Stats values from the PlayerPrefs save and loads the
 * Play scene. Retry reads the same keys that Game_Menu.StartNewGame writes, so a key renamed there
 * must be renamed here too.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Final : MonoBehaviour {	

	/// <summary>
	/// Loads the Menu scene by name and leaves the values in Game_Stats as they are.
	/// </summary>
	public void OnMenu (){
		Application.LoadLevel ("Menu");
	}

	/// <summary>
	/// The beer flag is cleared first, even when no save exists and nothing else happens.
	/// </summary>
	public void OnRetry (){
		Game_Stats.BeerEffect = false;

		// The block runs only when a save exists, that is once StartNewGame has created
		// EducationContinue; with no save Retry does nothing.
		if (PlayerPrefs.HasKey ("EducationContinue") || PlayerPrefs.GetInt ("EducationContinue") != 0) {
			// Only the saved current gun's flag is set to true; every other gun flag is cleared.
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
			// Maximum health is not stored but recomputed at 25 per health point, so a
			// Parametr_Health of 2 gives 100 + 2 * 25 = 150. The saved current health is loaded
			// separately and is not capped against it here.
			Game_Stats.Player_Health = 100 + (Game_Stats.Parametr_Health * 25);
			Game_Stats.Player_cur_Health = PlayerPrefs.GetFloat ("Player_cur_Health");
			Game_Stats.Player_cur_XP = PlayerPrefs.GetFloat ("Player_cur_XP");
			// If the Night key is missing, the value already in Game_Stats is kept instead of 0.
			Game_Stats.Night = PlayerPrefs.GetInt ("Night", Game_Stats.Night);
			Game_Stats.lastZombie = PlayerPrefs.GetInt ("lastZombie");
			Game_Stats.dieZombie = PlayerPrefs.GetInt ("dieZombie");

			// The scene load comes last so every Game_Stats value above is set before the Play
			// scene's scripts, such as Game_Logick.Start, read them.
			Application.LoadLevel ("Play");
		}
	}

	/// <summary>
	/// Opens the fixed store address and changes no game state.
	/// </summary>
	public void OnDownload(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ZenroVel.InfectionDefenderHome.FULL");
	}

}
