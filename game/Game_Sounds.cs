using UnityEngine;

/// <summary>
/// Central bank of audio clips, looked up by other scripts through the "SoundObject" tag; every
/// clip is assigned in the Inspector and any left empty plays nothing.
/// </summary>
public class Game_Sounds : MonoBehaviour {
	//Вызывается при нажатии на кнопки в меню
	public void PlaySound_inMenu()
	{
		// Needs an AudioSource on this same object; PlayOneShot lets overlapping clicks play
		// together instead of cutting each other off.
		gameObject.GetComponent<AudioSource>().PlayOneShot (Other_Click_Button);
	}


	//Переменные Пушек
	public AudioClip Sound_FN;
	public AudioClip Sound_Glock;
	public AudioClip Sound_Storm;
	public AudioClip Sound_Magnum;
	public AudioClip Sound_Uzi;
	public AudioClip Sound_DesertEagle;
	public AudioClip Sound_AssaultRift;
	public AudioClip Sound_SteyrAUG;
	public AudioClip Sound_DSR;
	//Создаем переменную для выбора звука для звука пушек
	[HideInInspector]
	public AudioClip Gun_Sound;

	//Переменные Персонажа
	public AudioClip[] Player_Hit = new AudioClip[3];
	/// <summary>
	/// Each array has a fixed default length; scripts that pick a random index rely on every slot
	/// being filled.
	/// </summary>
	public AudioClip[] Player_Dead = new AudioClip[3]; //В последних слотах вставить файл graaa
	public AudioClip Step_Floor;
	public AudioClip Step_Ground;
	public AudioClip Player_Up_Point;
	public AudioClip Player_Reload;
	public AudioClip Player_isReload;
	//Переменные Врагов
	public AudioClip[] Zombie_Hit = new AudioClip[5];
	public AudioClip[] Zombie_Dead = new AudioClip[5];
	//Переменная Барьера
	public AudioClip[] Barricade_Hit = new AudioClip[5];
	//Переменные Дома
	public AudioClip Home_Door;
	public AudioClip Home_Bed;
	public AudioClip Home_Bookcase;
	public AudioClip Home_BuildPlan;
	public AudioClip Home_Medkit;
	public AudioClip Home_WeaponCupboard;
	public AudioClip Home_Phone;
	public AudioClip Home_Frige;
	public AudioClip Home_Workshop;
	public AudioClip Home_RadioStation;
	//Переменная улучшений
	public AudioClip Barricade_Upgrade;
	public AudioClip Barricade_Repeate;
	//Переменные меню
	public AudioClip Other_Click_Button;
	public AudioClip Button_Workshop;
	public AudioClip Button_Phone;
	public AudioClip[] Buttons_BuildPlan = new AudioClip[7];
	//Переменные сцен
	public AudioClip Other_Start_Night;
	public AudioClip Other_End_Night;
}
