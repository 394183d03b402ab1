/*
 * Drinks a beer when this sprite is clicked, using the same hover flags as the medkit handler. A
 * drink spends one beer and starts a shared effect with an expiry time; otherwise a message is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_useBeers : MonoBehaviour {
	public GameObject Obj_Message;
	
	bool MouseInElement;
	
	void OnMouseEnter(){
		Game_Stats.IsMovementPlayer = true;
		MouseInElement = true;
		Game_Stats.IsNOTAttack = true; // Что атака не сработала	
	}

	void OnMouseExit(){
		Game_Stats.IsMovementPlayer = false;
		MouseInElement = false;
		Game_Stats.IsNOTAttack = false;
	}
	
	void Update(){
		if(Input.GetMouseButtonDown(0)){
			if(MouseInElement){ // Если указатель мышки на спрайте, то выпить пиво
				UseBeer();
			}
		}	
	}
	
	public void UseBeer(){
		if(Game_Stats.Beers > 0){
			// While BeerEffect is set, a second beer is refused and the stock is left unchanged.
			if(!Game_Stats.BeerEffect){
				GameObject.FindGameObjectWithTag ("PlayerSound").GetComponent<AudioSource>().PlayOneShot(GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Home_Frige);
				Game_Stats.Beers--;
				Game_Stats.BeerEffect = true;
				// The expiry is an absolute time: at Time.time 12 it is 42.
				Game_Stats.delayBeerEffect = Time.time + 30f;
				if(Game_Stats.Player_cur_Health > Game_Stats.Player_Health)
					Game_Stats.Player_cur_Health = Game_Stats.Player_Health;
			}
			else{
				Obj_Message.GetComponent<Text>().text = "You have drunk.";
				PlayTextAnimations();
			}
		}
		else
		{	
			if(!Game_Stats.BeerEffect){
				Obj_Message.GetComponent<Text>().text = "Beers is not. Buy beers.";
				PlayTextAnimations();
			}
			else{
				Obj_Message.GetComponent<Text>().text = "You have drunk. Beers is not.";
				PlayTextAnimations();
			}
			
		}
	}
	
	/// <summary>
	/// Enables the message animator when it is off, so Show_Message plays in both cases.
	/// </summary>
	void PlayTextAnimations(){
		if (Obj_Message.GetComponent<Animator>().enabled == true)
			Obj_Message.GetComponent<Animator>().Play("Show_Message");
		else
		{
			Obj_Message.GetComponent<Animator>().enabled = true;
			Obj_Message.GetComponent<Animator>().Play("Show_Message");
		}
	}
}
