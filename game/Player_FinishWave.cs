/*
 * Lets the player start the final wave by clicking this element, setting both Game_Stats hover
 * flags while the cursor is over it.
 */
using UnityEngine;

public class Player_FinishWave : MonoBehaviour {
private bool MouseInElement;
public GameObject _FinalWave;

	void OnMouseEnter()
	{
		Game_Stats.IsMovementPlayer = true;
		MouseInElement = true;
    Game_Stats.IsNOTAttack = true;
	}
	void OnMouseExit()
	{
		Game_Stats.IsMovementPlayer = false;
		MouseInElement = false;
    Game_Stats.IsNOTAttack = false;
	}

	void Update () {
		if (Input.GetMouseButtonDown(0) && MouseInElement){
			StartFinal();
		}
	}

  void StartFinal()
  {
    // Enables FinalTimer only while its static isFinal is false.
    if(!FinalTimer.isFinal)
    {
     _FinalWave.GetComponent<FinalTimer>().enabled = true;
    }
  }

}
