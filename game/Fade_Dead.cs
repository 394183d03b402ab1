/*
 * Loads the Dead_Final scene as soon as this component starts.
 */
using UnityEngine;

public class Fade_Dead : MonoBehaviour {

	void Start () {
		Application.LoadLevel("Dead_Final");
	}
}
