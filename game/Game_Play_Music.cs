using UnityEngine;

/// <summary>
/// Keeps one music object alive across scenes and starts the music only once per session.
/// </summary>
public class Game_Play_Music : MonoBehaviour {

	void Start(){
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("SoundObject");

		// When a scene load brings in another object tagged SoundObject, this newcomer is
		// destroyed and the playing one kept, whatever order FindGameObjectsWithTag returns.
		if (objs.Length > 1)
			Destroy (this.gameObject);

		// The static flag stops the music from restarting when the scene is loaded again.
		if (!Game_Stats.PlayMusic) {
			GetComponent<AudioSource> ().Play ();
			Game_Stats.PlayMusic = true;
		}

		DontDestroyOnLoad (this.gameObject);
	}
}
