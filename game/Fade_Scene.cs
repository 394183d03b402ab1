/*
 * Hides its object on start, unless this component was disabled first.
 */
using UnityEngine;

public class Fade_Scene : MonoBehaviour {

	void Start () {
        gameObject.SetActive(false);
	}
}
