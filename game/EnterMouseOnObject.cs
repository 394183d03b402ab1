/*
 * While the pointer is over this UI object, shared static Game_Stats flags mark arrow movement by
 * this object's name and block attacks; leaving clears them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EnterMouseOnObject : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
	//Проверка входа в UI
	public void OnPointerEnter(PointerEventData eventData) {		
		Game_Stats.IsMovementPlayer = true;
		Game_Stats.NameMovement = gameObject.name;
		Game_Stats.IsNOTAttack = true;
	}
	//Проверка выхода из UI
	public void OnPointerExit(PointerEventData eventData) {
		Game_Stats.IsMovementPlayer = false;
		Game_Stats.NameMovement = "";
		Game_Stats.IsNOTAttack = false;
	}
}
