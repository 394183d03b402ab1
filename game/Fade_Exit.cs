/*
 * Loads the Menu scene as soon as this component starts.
 */
using UnityEngine;

public class Fade_Exit : MonoBehaviour {

	void Start () {
		Application.LoadLevel("Menu");
	}
}
