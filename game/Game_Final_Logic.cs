/*
 * Fills the end-of-game screen on Start. It shows one random tip and copies the player's
 * parameters, the night reached, the kills, money and spares from Game_Stats into the linked Text
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Final_Logic : MonoBehaviour {
	
	public GameObject TextHealth;
	public GameObject TextDamage;
	public GameObject TextAccuracy;
	public GameObject TextSpeed;
	public GameObject TextEducate;
	public GameObject TextNight;
	public GameObject TextKilledZombies;
	public GameObject TextZombiesLastNight;
	public GameObject TextMoney;
	public GameObject TextSpares;
	public GameObject TextDeadText;

	/// <summary>
	/// Tip lines shown in the death text. Entries can be added or removed with no other change,
	/// because the index range comes from Tips.Length.
	/// </summary>
	private string[] Tips = {"No shotgun? Automatic weapons are not worse than a shotgun!",
		"Everywhere infected? Try to drink beer!",
		"Medication is very good during the fight, it is a pity that lie in the medicine cabinet, and are expensive.",
		"And what if you stand near the cabinet with a weapon, and try to choose the weapon again?",
		"Life is not easy for the owner of the house, and who is now easy lives? Yes, and infection at the door?",
		"From the infected can escape to the second floor, and can be on the third floor, the main thing that they were built!",
		"Beer cheaper medications? Not so much when infected breaking in the door!",
		"Road to hell? No, no, you can begin again!"};

	void Start(){
		// Random.Range with int arguments excludes the upper bound, so any index from 0 to
		// Tips.Length - 1 can be picked.
		TextDeadText.GetComponent<Text> ().text = Tips [Random.Range(0, Tips.Length)];
		TextHealth.GetComponent<Text> ().text = Game_Stats.Parametr_Health.ToString ();
		TextDamage.GetComponent<Text> ().text = Game_Stats.Parametr_Damage.ToString ();
		TextAccuracy.GetComponent<Text> ().text = Game_Stats.Parametr_Accuracy.ToString ();
		TextSpeed.GetComponent<Text> ().text = Game_Stats.Parametr_Speed.ToString ();
		TextEducate.GetComponent<Text> ().text = Game_Stats.Parametr_Educate.ToString ();
		TextNight.GetComponent<Text> ().text = (Game_Stats.Night).ToString ();
		// Kills are read from PlayerPrefs rather than taken from memory, and the Game_Stats copy
		// is refreshed as a side effect.
		Game_Stats.killedZombies = PlayerPrefs.GetInt("KilledZombies");
		TextKilledZombies.GetComponent<Text> ().text = Game_Stats.killedZombies.ToString ();
		// The night's zombie total is lastZombie doubled, so the 20 that a new game sets shows as
		// 40.
		TextZombiesLastNight.GetComponent<Text> ().text = (Game_Stats.lastZombie * 2).ToString ();
		TextMoney.GetComponent<Text>().text = Game_Stats.Money.ToString();
		TextSpares.GetComponent<Text>().text = Game_Stats.Spares.ToString();
	}

}
