/*
 * Opens a linked panel when this element is clicked, hiding the current panel and fading in a
 * shadow. While the cursor hovers, it sets Game_Stats.IsMovementPlayer.
 */
using UnityEngine;
public class Player_ClickActive : MonoBehaviour {
public GameObject Open_Panel;
public GameObject Shadow;
public GameObject Close_Panel;
public string NameAnimation;
private bool MouseInElement;

	void OnMouseEnter()
	{
		Game_Stats.IsMovementPlayer = true;
		MouseInElement = true;
	}
	void OnMouseExit()
	{
		Game_Stats.IsMovementPlayer = false;
		MouseInElement = false;
	}
	void OnMouseOver () {
		// Disabling the collider below ends hover events, so the element can't be clicked again
		// until its collider is enabled again, as Player_Connect_Active does when the player
		// re-enters its trigger.
		if (Input.GetMouseButtonDown(0) && MouseInElement){

    if(gameObject.name == "Click_Phone" || gameObject.name == "Click_Weapon" || gameObject.name == "Click_Workshop" || gameObject.name == "Click_Build")
    {
      GetComponent<Player_SubScript>().ActivateRefresh();
    }

		GetComponent<AudioSource>().Play();
		Open_Panel.SetActive(true);
		Open_Panel.GetComponent<Animator>().Play(NameAnimation);
		Close_Panel.GetComponent<Animator>().Play("inPlay_Off");
		if(!Shadow.GetComponent<Animator>().enabled)
		{
			Shadow.GetComponent<Animator>().enabled = true;
		}
		Shadow.GetComponent<Animator>().Play("Shadow_On");
		GetComponent<CircleCollider2D>().enabled = false;
		Game_Stats.IsMovementPlayer = true;
		Game_Stats.IsNOTAttack = true;
		}
	}
} //--------- class
