using UnityEngine;

/// <summary>
/// Floating popup text that rises at Speed units per second for half a second, then is removed.
/// </summary>
public class UpText : MonoBehaviour {
	//Скорость роста 
	public int Speed;

	/// <summary>
	/// With Speed = 2 the text climbs about one unit before it disappears.
	/// </summary>
	void Start () {
		//Уничтожение объекта с задержкой в пол секунды
		Destroy(gameObject, 0.5f);
	}
	
	void Update () {
		//Подьем текста вверх
		transform.position = new Vector3(transform.position.x, 
			transform.position.y + Speed * Time.deltaTime, transform.position.z);
	}
}
