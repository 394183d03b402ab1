/*
 * Regenerates the player's health, updates the health and XP text and bars each physics step, and
 * in Update flashes the health icon at low health and turns full XP into parameter points. All
 * values live in the shared Game_Stats fields, so other scripts' changes to health or XP show up
 * here on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_Parametr : MonoBehaviour {
	public GameObject Health;
	public GameObject Parametr;
	public GameObject Bar_Health, Bar_Parametr;
	public GameObject Image_Health, Image_Parametr;
	
	float delayHealth, delayRegeneration;
	float prHealth; // Порог здоровья для анимации появления шкалы
	
	void Start(){
		ResetHealth();
	}
	
	void FixedUpdate(){
		// Регенерация здоровья
		if(Game_Stats.Player_cur_Health == Game_Stats.Player_Health){
			// While health is full the regeneration timer keeps moving forward, so the first heal
			// comes 6.7 seconds after health drops.
			delayRegeneration = Time.time + 6.7f;
		}
		else{
			if(delayRegeneration <= Time.time){
				// Heals Parametr_Health+1 each tick, capped at the maximum: with Parametr_Health
				// 2, current 98 and maximum 100, 98+3=101 exceeds 100, so health is set to 100.
				if(Game_Stats.Player_cur_Health + (Game_Stats.Parametr_Health+1) > Game_Stats.Player_Health){
					Game_Stats.Player_cur_Health = Game_Stats.Player_Health;
				}
				else{
					Game_Stats.Player_cur_Health += Game_Stats.Parametr_Health+1;
				}
				
				delayRegeneration = Time.time + 6.7f;
			}
		}
		
		// Вывод текста и полоск
		Health.GetComponent<Text>().text = Game_Stats.Player_cur_Health + "/" + Game_Stats.Player_Health;
		Bar_Health.GetComponent<Image>().fillAmount = Game_Stats.Player_cur_Health / Game_Stats.Player_Health;
		
		Parametr.GetComponent<Text>().text = Game_Stats.Parametr_Point.ToString();
		
		Bar_Parametr.GetComponent<Image>().fillAmount = Game_Stats.Player_cur_XP / Game_Stats.Player_XP;

	}
	
	void Update(){
		// Replays the icon animation at most once every 3.7 seconds while health stays below the
		// threshold.
		if((Game_Stats.Player_cur_Health < prHealth) && delayHealth <= Time.time){ // Если здоровье ниже порога, то воспроизводим анимацию шкалы
			if(!Image_Health.GetComponent<Animator>().enabled)
				Image_Health.GetComponent<Animator>().enabled = true;
			Image_Health.GetComponent<Animator>().Play("Image_On");
			delayHealth = Time.time + 3.7f;
		}
		
		// The excess XP carries over, and at most one point is granted per frame.
		if(Game_Stats.Player_cur_XP >= Game_Stats.Player_XP){
			Game_Stats.Parametr_Point++;
			Game_Stats.Player_cur_XP -= Game_Stats.Player_XP;
			if(!Image_Parametr.GetComponent<Animator>().enabled)
				Image_Parametr.GetComponent<Animator>().enabled = true;
			Image_Parametr.GetComponent<Animator>().Play("Image_On");
		}
	}
	
	
	/// <summary>
	/// Call again after Player_Health changes; a maximum of 150 gives a threshold of 15.
	/// </summary>
	public void ResetHealth(){
		prHealth = Game_Stats.Player_Health * 0.1f;
	}
}
