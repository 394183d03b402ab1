/*
 * Shows or hides a clickable element as the player enters or leaves this trigger. It toggles the
 * element's collider so it can only be clicked in range, and records the state in ActivateElement.
 */
using UnityEngine;

public class Player_Connect_Active : MonoBehaviour {
public GameObject ClickElement;
[HideInInspector]
public bool ActivateElement;

	void Start () {
   ActivateElement = false;
	}

	void OnTriggerEnter2D(Collider2D P)
	{
		if(P.tag == "Player")
		{
   ClickElement.GetComponent<CircleCollider2D>().enabled = true;
   // A disabled Animator is enabled instead of played, so the first show runs its default state;
   // an object named Fridge uses its own clips.
   if(GetComponent<Animator>().enabled == false)
   {
   GetComponent<Animator>().enabled = true;
   }else if(gameObject.name != "Fridge"){
   GetComponent<Animator>().Play("Active Elements_Show");
   }else{
     GetComponent<Animator>().Play("Fridge_Show");
   }

   if(ClickElement.GetComponent<Animator>().enabled == false){
       ClickElement.GetComponent<Animator>().enabled = true;
   }else{
       ClickElement.GetComponent<Animator>().Play("Show_Element");
   }

   ActivateElement = true;
		}
	}
	void OnTriggerExit2D(Collider2D P)
	{
		if(P.tag == "Player")
		{
		ClickElement.GetComponent<CircleCollider2D>().enabled = false;

    if(gameObject.name != "Fridge"){
		GetComponent<Animator>().Play("Active Elements_Hide");
     }else{
       GetComponent<Animator>().Play("Fridge_Hide");
     }
		ActivateElement = false;
   ClickElement.GetComponent<Animator>().Play("Hide_Element");
		}
	} 

} //-------------------- class
