/*
 * Runs the in-night scene. Start plays the night-start sound, shows the night number and remaining
 * zombies, enables the built rooms from the Bulding_ counters and restores the saved move-button
 * layout. Update keeps the zombie counter or final countdown current and ends the beer effect when
 * its time is up. Once player health reaches 0, Update stops the player and plays the death fade.
 * The Activate_MoveButton handlers store a newly chosen layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Logick : MonoBehaviour {

	public GameObject NameNight;
	public GameObject NameZombies;
	public GameObject isMedkit;
	public GameObject isPhone;
	public GameObject isWeaponCupboard;
	public GameObject isFridge;
	public GameObject isWorkshop;
	public GameObject isRadioStation;
	public GameObject isMiddle;
	public GameObject isUp;
	public GameObject LockDoor_1;
	public GameObject LockDoor_2;

	public GameObject RefreshPhone;

	string Night;
	string Zombies;
	public GameObject Fade;

	AudioClip StartNight;
	AudioClip DeadPlayer;

	GameObject SceneSound;

	bool BeerEffect;

	public GameObject Setting_MoveButton_LEFT;
	public GameObject Setting_MoveButton_MIDDLE;
	public GameObject Setting_MoveButton_RIGHT;
	public GameObject TextMoveButton;

	/// <summary>
	/// Makes the death sounds play once, while the rest of the death branch in Update repeats every
	/// frame.
	/// </summary>
	bool isDeadSoundPlay;

	void Start(){

		// A night starts with no final wave running, even after a retry from one.
		FinalTimer.isFinal = false;
		Game_Stats.killedZombies = PlayerPrefs.GetInt ("KilledZombies");
		// One death clip is picked at random here, so every death in this scene plays the same
		// clip.
		DeadPlayer = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds> ().Player_Dead[Random.Range(0, GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds> ().Player_Dead.Length)];



		StartNight = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds> ().Other_Start_Night;
		SceneSound = GameObject.FindGameObjectWithTag ("OtherSound");
		SceneSound.GetComponent<AudioSource> ().PlayOneShot (StartNight);

		Night = "Night: " + (Game_Stats.Night).ToString ();
		NameNight.GetComponent<Text> ().text = Night;


		// Remaining zombies are twice lastZombie minus those killed. Start shows the raw
		// difference, and Update replaces it with a value clamped at 0 from the first frame on.
		Zombies = "Zombies: " + ((Game_Stats.lastZombie * 2) - (Game_Stats.dieZombie)).ToString ();
		NameZombies.GetComponent<Text> ().text = Zombies;

		// Each building counter above 0 enables its object. The two floor stages also deactivate
		// LockDoor_1 or LockDoor_2.
		if (Game_Stats.Bulding_Second_Stage > 0) {
			isMiddle.SetActive (true);
			LockDoor_1.SetActive (false);
		}
		if (Game_Stats.Bulding_Medkit > 0) {
			isMedkit.SetActive (true);
		}
		if (Game_Stats.Bulding_Weapon_Cupboard > 0) {
			isWeaponCupboard.SetActive (true);
		}
		if (Game_Stats.Bulding_Phone > 0) {
			isPhone.SetActive (true);
			RefreshPhone.GetComponent<inPhone> ().Refresh ();
		}
		if (Game_Stats.Bulding_Fridge > 0) {
			isFridge.SetActive (true);
		}
		if (Game_Stats.Bulding_Third_Stage > 0) {
			isUp.SetActive (true);
			LockDoor_2.SetActive (false);
		}
		if (Game_Stats.Bulding_Workshop > 0) {
			isWorkshop.SetActive (true);
		}
		if (Game_Stats.Bulding_Radio_Station > 0) {
			isRadioStation.SetActive (true);
		}

		// On a first run with no MoveButton key, 1 is stored and the left layout shown. A stored
		// value other than 1, 2 or 3 sets MoveButtonPos but changes neither the label nor the
		// objects.
		if (!PlayerPrefs.HasKey ("MoveButton")) {
			PlayerPrefs.SetInt ("MoveButton", 1);
			Game_Stats.MoveButtonPos = PlayerPrefs.GetInt ("MoveButton");
			TextMoveButton.GetComponent<Text> ().text = "Moving Buttons: Left";
			Setting_MoveButton_LEFT.SetActive (true);
			Setting_MoveButton_MIDDLE.SetActive (false);
			Setting_MoveButton_RIGHT.SetActive (false);
		} else {
			Game_Stats.MoveButtonPos = PlayerPrefs.GetInt ("MoveButton");
			if (Game_Stats.MoveButtonPos == 1){
				TextMoveButton.GetComponent<Text> ().text = "Moving Buttons: Left";
				Setting_MoveButton_LEFT.SetActive (true);
				Setting_MoveButton_MIDDLE.SetActive (false);
				Setting_MoveButton_RIGHT.SetActive (false);
			}
			if (Game_Stats.MoveButtonPos == 2){
				TextMoveButton.GetComponent<Text> ().text = "Moving Buttons: Sides";
				Setting_MoveButton_LEFT.SetActive (false);
				Setting_MoveButton_MIDDLE.SetActive (true);
				Setting_MoveButton_RIGHT.SetActive (false);
			}
			if (Game_Stats.MoveButtonPos == 3){
				TextMoveButton.GetComponent<Text> ().text = "Moving Buttons: Right";
				Setting_MoveButton_LEFT.SetActive (false);
				Setting_MoveButton_MIDDLE.SetActive (false);
				Setting_MoveButton_RIGHT.SetActive (true);
			}
		}
	}

	void Update(){

		// Zombies Text
		if (FinalTimer.isFinal) {
			// While the final timer is running, the zombie counter shows the time left in
			// minutes and seconds instead of a count.
			int TimeLeft = Mathf.CeilToInt (FinalTimer.TimerLine);
			// For example, a TimerLine of 125.3 rounds up to 126 seconds and shows as 2:06, with
			// the seconds padded to two digits.
			NameZombies.GetComponent<Text> ().text = (TimeLeft / 60) + ":" + (TimeLeft % 60).ToString ("00");
		} else {
			
			var SetText = (Game_Stats.lastZombie * 2) - (Game_Stats.dieZombie);
			// Keeps the label at 0 when more zombies died than twice lastZombie. For example, 20 *
			// 2 - 43 shows 0 instead of -3.
			if (SetText < 0) {
				SetText = 0;
			}

			Zombies = "Zombies: " + SetText;
			NameZombies.GetComponent<Text> ().text = Zombies;
		}

		// Beer Timer
		if (Game_Stats.BeerEffect && Game_Stats.delayBeerEffect < Time.time) {
			Game_Stats.BeerEffect = false;
		}

		// Dead Player
		if (Game_Stats.Player_cur_Health <= 0) {
			Game_Stats.IsNOTAttack = true;
			Game_Stats.IsMovementPlayer = false;
			Game_Stats.BeerEffect = false;
			Game_Stats.Player_cur_Health = 0;
			if (!isDeadSoundPlay) {
				isDeadSoundPlay = true;

				SceneSound.GetComponent<AudioSource> ().PlayOneShot (DeadPlayer);
				SceneSound.GetComponent<AudioSource> ().PlayOneShot (GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds> ().Other_End_Night);
			}

			Fade.GetComponent<Fade_Scene> ().enabled = false;
			Fade.SetActive (true);
			Fade.GetComponent<Animator> ().Play ("Fade_Dead");
		}

	}
		

	/// <summary>
	/// Each handler stores the layout as 1 (left), 2 (sides) or 3 (right) in PlayerPrefs.
	/// Game_Stats.MoveButtonPos gets the new value the next time Game_Logick.Start runs.
	/// </summary>
	public void Activate_MoveButton_LEFT(){
		PlayerPrefs.SetInt ("MoveButton", 1);
		TextMoveButton.GetComponent<Text> ().text = "Moving Button: Left";
		Setting_MoveButton_LEFT.SetActive (true);
		Setting_MoveButton_MIDDLE.SetActive (false);
		Setting_MoveButton_RIGHT.SetActive (false);
	}
	public void Activate_MoveButton_MIDDLE(){
		PlayerPrefs.SetInt ("MoveButton", 2);
		TextMoveButton.GetComponent<Text> ().text = "Moving Button: Sides";
		Setting_MoveButton_LEFT.SetActive (false);
		Setting_MoveButton_MIDDLE.SetActive (true);
		Setting_MoveButton_RIGHT.SetActive (false);
	}
	public void Activate_MoveButton_RIGHT(){
		PlayerPrefs.SetInt ("MoveButton", 3);
		TextMoveButton.GetComponent<Text> ().text = "Moving Button: Right";
		Setting_MoveButton_LEFT.SetActive (false);
		Setting_MoveButton_MIDDLE.SetActive (false);
		Setting_MoveButton_RIGHT.SetActive (true);
	}
	



}
