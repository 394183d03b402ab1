/*
 * Lets the player spend shared upgrade points from Game_Stats on five parameters, each capped at
 * level 10, and shows every level as a number and a fill bar. Each Upgrade method checks the cap
 * and the point balance, plays a click sound, changes the shared stats, then calls Refresh so the
 * panel matches the new values. Close hides the panel, brings back the in-play view and sets both
 * Game_Stats movement and attack flags to false.
 */
using UnityEngine;
using UnityEngine.UI;

public class inBookcase : MonoBehaviour {
	public GameObject Shadow;
	public GameObject CircleCollider;
	public GameObject InPlay;
	public GameObject LineHealth;
	public GameObject LineDamage;
	public GameObject LineAccuracy;
	public GameObject LineSpeed;
	public GameObject LineEducate;
	public GameObject LevelHealth;
	public GameObject LevelDamage;
	public GameObject LevelAccuracy;
	public GameObject LevelSpeed;
	public GameObject LevelEducate;

	AudioClip UpgradeParam;
	GameObject SceneSound;
	public GameObject GetPlayAmmunity;

	/// <summary>
	/// Objects tagged SoundObject and OtherSound must exist in the scene, because both lookups are
	/// used without a null check.
	/// </summary>
	void Start () {
		UpgradeParam = GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Other_Click_Button;
		SceneSound = GameObject.FindGameObjectWithTag ("OtherSound");
		Refresh ();
	}

	/// <summary>
	/// Turns the CircleCollider2D on again and runs Refresh before the Game_Stats attack flag is
	/// cleared.
	/// </summary>
	public void Close(){
		GetComponent<Animator>().Play("inBookcase_Off");
		Shadow.GetComponent<Animator> ().Play ("Shadow_Off");
		InPlay.GetComponent<Animator>().Play("inPlay_On");
		CircleCollider.GetComponent<CircleCollider2D> ().enabled = true;
		Game_Stats.IsMovementPlayer = false;
		Refresh ();
		Game_Stats.IsNOTAttack 			= false;
	}

	public void UpgradeEducate(){
		// Upgrades happen only with at least one point and a level below 10, so levels stop at 10
		// and these methods never push points below zero. Other upgrades use the same guard.
		if (Game_Stats.Parametr_Point >= 1 && Game_Stats.Parametr_Educate<10) {
			SceneSound.GetComponent<AudioSource>().PlayOneShot(UpgradeParam);
			Game_Stats.Parametr_Educate++;
			Game_Stats.Parametr_Point--;
			Refresh ();
		}
	}

	public void UpgradeSpeed(){
		if (Game_Stats.Parametr_Point >= 1 && Game_Stats.Parametr_Speed<10) {
			SceneSound.GetComponent<AudioSource>().PlayOneShot(UpgradeParam);
			Game_Stats.Parametr_Speed++;
			Game_Stats.Parametr_Point--;
			Refresh ();
		}
	}

	public void UpgradeAccuracy(){
		if (Game_Stats.Parametr_Point >= 1 && Game_Stats.Parametr_Accuracy<10) {
			SceneSound.GetComponent<AudioSource>().PlayOneShot(UpgradeParam);
			Game_Stats.Parametr_Accuracy++;
			Game_Stats.Parametr_Point--;
			Refresh ();
		}
	}

	public void UpgradeDamage(){
		if (Game_Stats.Parametr_Point >= 1 && Game_Stats.Parametr_Damage<10) {
			SceneSound.GetComponent<AudioSource>().PlayOneShot(UpgradeParam);
			Game_Stats.Parametr_Damage++;
			// Also tells Play_Ammunity to rebuild the gun so the new damage level is used at once.
			GetPlayAmmunity.GetComponent<Play_Ammunity>().RefreshGun();
			Game_Stats.Parametr_Point--;
			Refresh ();
		}
	}

	public void UpgradeHealth(){
		if (Game_Stats.Parametr_Point >= 1 && Game_Stats.Parametr_Health<10) {
			SceneSound.GetComponent<AudioSource>().PlayOneShot(UpgradeParam);
			Game_Stats.Parametr_Health++;
			Game_Stats.Parametr_Point--;
			// Max and current health both rise by 25, so 100/60 becomes 125/85.
			Game_Stats.Player_Health+=25f;
			Game_Stats.Player_cur_Health+=25f;
			Refresh ();
		}
	}

	/// <summary>
	/// Each bar fills to level/10, so level 7 gives 0.7; the 10f divisor keeps the division in
	/// floating point.
	/// </summary>
	public void Refresh(){
		LevelHealth.GetComponent<Text> ().text = Game_Stats.Parametr_Health.ToString ();
		LineHealth.GetComponent<Image> ().fillAmount = Game_Stats.Parametr_Health / 10f;
		LevelDamage.GetComponent<Text> ().text = Game_Stats.Parametr_Damage.ToString ();
		LineDamage.GetComponent<Image> ().fillAmount = Game_Stats.Parametr_Damage / 10f;
		LevelAccuracy.GetComponent<Text> ().text = Game_Stats.Parametr_Accuracy.ToString ();
		LineAccuracy.GetComponent<Image> ().fillAmount = Game_Stats.Parametr_Accuracy / 10f;
		LevelSpeed.GetComponent<Text> ().text = Game_Stats.Parametr_Speed.ToString ();
		LineSpeed.GetComponent<Image> ().fillAmount = Game_Stats.Parametr_Speed / 10f;
		LevelEducate.GetComponent<Text> ().text = Game_Stats.Parametr_Educate.ToString ();
		LineEducate.GetComponent<Image> ().fillAmount = Game_Stats.Parametr_Educate / 10f;
	}
}
