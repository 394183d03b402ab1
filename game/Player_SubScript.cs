/*
 * Refreshes the weapon cupboard, phone and workshop panels, and the build plan panel only when
 * this object is named Click_Build.
 */
using UnityEngine;

public class Player_SubScript : MonoBehaviour {
	public GameObject _inWeaponCupboard;
	public GameObject _inPhone;
	public GameObject _inWorkshop;
	public GameObject _inBuildPlan;
	
	public void ActivateRefresh(){
		_inWeaponCupboard.GetComponent<inWeaponCupboard>().Refresh();
		_inPhone.GetComponent<inPhone>().Refresh();
		_inWorkshop.GetComponent<inWorkshop>().Refresh();
			
		if(gameObject.name == "Click_Build")
			_inBuildPlan.GetComponent<inBuildPlan>().Refresh();
	}
}
