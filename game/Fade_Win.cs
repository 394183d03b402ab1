/*
 * Loads the Win_Final scene as soon as this component starts.
 */
using UnityEngine;

public class Fade_Win : MonoBehaviour {

	void Start () {
		Application.LoadLevel("Win_Final");
	}
}
