using UnityEngine;

/// <summary>
/// Spawns the player on the ground floor at y = 2.2, matching the floor height UpDownPlayer uses.
/// </summary>
public class Instantiate_Player : MonoBehaviour {
	//Создаем Префаб
	public GameObject PlayerPrefab;

	/// <summary>
	/// Runs in Awake so the player exists before other scripts look it up by tag in Start.
	/// </summary>
	void Awake () 
	{			
		//Создаем префаб в нужных координатах
		GameObject Player = Instantiate(PlayerPrefab, new Vector3(0, 2.2f, 0), Quaternion.identity);		

		//Отражаем объект по оси x
		Player.transform.localScale = new Vector3(Player.transform.localScale.x * -1, Player.transform.localScale.y, Player.transform.localScale.z);
	}
}
