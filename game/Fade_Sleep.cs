/*
 * Loads the Play scene as soon as this component starts.
 */
using UnityEngine;

public class Fade_Sleep : MonoBehaviour {

	void Start () {
		Application.LoadLevel("Play");
	}
}
