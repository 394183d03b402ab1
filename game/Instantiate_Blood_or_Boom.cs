using UnityEngine;

/// <summary>
/// Short-lived effect; removes itself after a quarter second.
/// </summary>
public class Instantiate_Blood_or_Boom : MonoBehaviour {
	// Уничтожаем Эффект крови или ГРАНАТЫ
	void Start () {
		Destroy(gameObject, 0.25f);
	}
}
