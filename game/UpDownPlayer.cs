using UnityEngine;

/// <summary>
/// Stair button: clicking "Up" or "Down" moves the player to another floor height, then disables
/// its own collider until something re-enables it.
/// </summary>
public class UpDownPlayer : MonoBehaviour {

	//Объект игрока
	GameObject SetPlayer;
	//Курсор в элементе
	bool MouseInElement;

	/// <summary>
	/// Needs an object tagged "Player", which Instantiate_Player creates in Awake.
	/// </summary>
	void Start () 
	{
		//Находим игрока
		SetPlayer = GameObject.FindGameObjectWithTag("Player");
	}

	//Функция"Курсор внутри объекта"
	void OnMouseEnter ()
	{
		//Передвигется ли игрок стрелками
		Game_Stats.IsMovementPlayer = true;
		//Ест ли нажатие
		Game_Stats.IsNOTAttack = true;
		//Помечаем, что мышка в элементе
		MouseInElement = true;
	}
	//Функция"Курсор ушел с объекта"
	void OnMouseExit ()
	{
		//Передвигется ли игрок стрелками
		Game_Stats.IsMovementPlayer = false;
		//Ест ли нажатие
		Game_Stats.IsNOTAttack = false;
		//Помечаем, что мышка вышла
		MouseInElement = false;
	}
	//Фнкция"Курсор над объектом" от туда и будем клепать действия
	void OnMouseOver ()
	{
		//Если нажимаем ЛКМ и Мышка над элементом
		if(Input.GetMouseButtonDown(0) && MouseInElement == true)
		{
			//Запускаем звук
			GetComponent<AudioSource>().Play();
			//Если объект имеет имя "Up" и он дочерний объекта "Door_Lv-1:Lv-2" на него будет подниматься Игрок
			if(gameObject.name == "Up" && gameObject.transform.parent.name == "Door_Lv-1:Lv-2")
			{
				//Поднимаемся на второй этаж
				SetPlayer.transform.position = new Vector3 (SetPlayer.transform.position.x, 5.3f, SetPlayer.transform.position.z);
			}

			// Floors sit at y = 2.2, 5.3 and 8.4; the parent name picks which of these is the
			// target.
			if(gameObject.name == "Up" && gameObject.transform.parent.name == "Door_Lv-2:Lv-3")
			{
				//Поднимаемся на третий этаж
				SetPlayer.transform.position = new Vector3 (SetPlayer.transform.position.x, 8.4f, SetPlayer.transform.position.z);
			}

			// Object and parent names must match these strings exactly, or the click only plays
			// the sound.
			if(gameObject.name == "Down" && gameObject.transform.parent.name == "Door_Lv-3:Lv-2")
			{
				//Опускаемся со третьего на второй этаж
				SetPlayer.transform.position = new Vector3 (SetPlayer.transform.position.x, 5.3f, SetPlayer.transform.position.z);
			}

			// Moves back to y = 2.2, the ground-floor spawn height.
			if(gameObject.name == "Down" && gameObject.transform.parent.name == "Door_Lv-2:Lv-1")
			{
				//Опускаемся со второго на первый этаж
				SetPlayer.transform.position = new Vector3 (SetPlayer.transform.position.x, 2.2f, SetPlayer.transform.position.z);
			}

			//Выключаем коллайдер
			gameObject.GetComponent<CircleCollider2D>().enabled = false;
		}
	}
}
