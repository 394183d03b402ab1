/*
 * Uses a medkit when this sprite is clicked. Hovering sets the shared movement and not-attack
 * flags, and leaving clears them. A click heals 25 points up to the maximum, or shows a message
 * explaining why nothing was used.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_UseMedkit : MonoBehaviour {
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
			// MouseInElement is true only between OnMouseEnter and OnMouseExit, so clicks
			// elsewhere are ignored.
			if(MouseInElement){ // Если указатель мышки на спрайте, то использовать аптечку
				UseMedkit();
			}
		}	
	}
	
	public void UseMedkit(){
		// A medkit is spent only when one is held and health is below the maximum; each other case
		// shows its own message.
		if(Game_Stats.Medikomends > 0){
			if (Game_Stats.Player_cur_Health < Game_Stats.Player_Health)
			{
				GameObject.FindGameObjectWithTag ("PlayerSound").GetComponent<AudioSource>().PlayOneShot(GameObject.FindGameObjectWithTag ("SoundObject").GetComponent<Game_Sounds>().Home_Medkit);
				Game_Stats.Medikomends--;
				Game_Stats.Player_cur_Health += 25f;
				
				// With 90 of 100 health, 90+25=115 is clamped back to 100.
				if(Game_Stats.Player_cur_Health > Game_Stats.Player_Health)
					Game_Stats.Player_cur_Health = Game_Stats.Player_Health;
			}
			else{
				Obj_Message.GetComponent<Text>().text = "Health is full.";
				
				// The animator is enabled first if it is off, so Show_Message plays either way.
				if (Obj_Message.GetComponent<Animator>().enabled == true)
					Obj_Message.GetComponent<Animator>().Play("Show_Message");
				else
				{
					Obj_Message.GetComponent<Animator>().enabled = true;
					Obj_Message.GetComponent<Animator>().Play("Show_Message");
				}	
			}
		}
		else
		{
			if (Game_Stats.Player_cur_Health < Game_Stats.Player_Health)
			{
				Obj_Message.GetComponent<Text>().text = "Medication is not. Buy medicines.";
				
				if (Obj_Message.GetComponent<Animator>().enabled == true)
					Obj_Message.GetComponent<Animator>().Play("Show_Message");
				else
				{
					Obj_Message.GetComponent<Animator>().enabled = true;
					Obj_Message.GetComponent<Animator>().Play("Show_Message");
				}	
			}
			else{
				Obj_Message.GetComponent<Text>().text = "Health is full. Medication is not.";
			
				if (Obj_Message.GetComponent<Animator>().enabled == true)
					Obj_Message.GetComponent<Animator>().Play("Show_Message");
				else
				{
					Obj_Message.GetComponent<Animator>().enabled = true;
					Obj_Message.GetComponent<Animator>().Play("Show_Message");
				}	
			}
			
		}
	}
}
