using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadNextLevel : MonoBehaviour
{
	public void Start()
	{
		if (Application.loadedLevelName == "Menu") {
			// An unset key reads as 0, so Educate loads from Menu until EducateContinue stores 1.
			if (PlayerPrefs.GetInt("EducationContinue") == 0) {
				Application.LoadLevel ("Educate");
			} else {
				Application.LoadLevel ("Play");
			}
		} else {
			// Any scene other than Menu loads the next scene by build index.
			Application.LoadLevel (Application.loadedLevel + 1);
		}
	}
	public void EducateContinue()
	{
		PlayerPrefs.SetInt("EducationContinue",1);
	}
}
