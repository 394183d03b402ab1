using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bed menu logic: save, sleep to the next night, or quit, each closing the menu and restoring
/// normal play.
/// </summary>
public class inBed : MonoBehaviour {

	//Тэгнули объекты
	public GameObject Shadow;
	/// <summary>
	/// All references are set in the Inspector; SetRefreshGun needs a Play_Ammunity component.
	/// </summary>
	public GameObject Bed;
	public GameObject InPlay;
	public GameObject SetRefreshGun;
	public GameObject Obj_Message;
	public GameObject Fade;
	//Временная переменная звуков
	AudioClip ClickSound;
	AudioClip EndNight;
	GameObject SceneSound;
	/// <summary>
	/// Last matching gun flag wins, so if several are true the later-checked gun is the one saved.
	/// </summary>
	string NowGun;

	/// <summary>
	/// Needs objects tagged "SoundObject" with Game_Sounds and "OtherSound" with an AudioSource.
	/// </summary>
	void Start () {
		//Подключение звуков
		ClickSound = GameObject.FindGameObjectWithTag("SoundObject").GetComponent<Game_Sounds>().Other_Click_Button;
		EndNight = GameObject.FindGameObjectWithTag("SoundObject").GetComponent<Game_Sounds>().Other_End_Night;
		SceneSound = GameObject.FindGameObjectWithTag("OtherSound");
	}

	//Выход из игры
	public void ExitGame()
	{
		// Clears the beer effect and attack block so nothing carries into the menu scene.
		Game_Stats.BeerEffect = false;
		Game_Stats.IsNOTAttack = false;
		SceneSound.GetComponent<AudioSource>().PlayOneShot(EndNight);
		Close();

        // Fade_Scene is disabled first so its Start does not hide the fade again once it is
        // reactivated.
        Fade.GetComponent<Fade_Scene>().enabled = false;
        Fade.SetActive(true);
        Fade.GetComponent<Animator>().Play("Fade_Exit");
	}

	//Функция сохранения
	public void Save()
	{
		// Kill count is saved before anything else so it is kept even though the rest of Save runs
		// later.
		PlayerPrefs.SetInt ("KilledZombies", Game_Stats.killedZombies);
		//Проигрываем звук
		SceneSound.GetComponent<AudioSource>().PlayOneShot(ClickSound);

		//Выделение Пушек
		//Если игрок имеет ФН => то отправить в кэш и сохранить
		if(Game_Stats.is_FN == true)        {            NowGun = "FN";        }
		//Если игрок имеет Глок => то отправить в кэш и сохранить
		if(Game_Stats.is_Glock == true)     { NowGun = "Glock"; }
		//Если игрок имеет Шторм => то отправить в кэш и сохранить
		if(Game_Stats.is_Storm == true)     { NowGun = "Storm"; }
		//Если игрок имеет Магнум => то отправить в кэш и сохранить
		if(Game_Stats.is_Magnum == true)    { NowGun = "Magnum"; }
		//Если игрок имеет Дессерт Игл => то отправить в кэш и сохранить
		if(Game_Stats.is_DesertEagle == true){ NowGun = "DesertEagle"; }
		//Если игрок имеет Узи => то отправить в кэш и сохранить
		if(Game_Stats.is_Uzi == true)       { NowGun = "Uzi"; }
		//Если игрок имеет Ассаулд Рифл => то отправить в кэш и сохранить
		if(Game_Stats.is_AssaultRifle == true)  { NowGun = "AssaultRifle"; }
		//Если игрок имеет Штепр ауг => то отправить в кэш и сохранить
		if(Game_Stats.is_SteyrAUG == true)  { NowGun = "SteyrAUG"; }
		//Если игрок имеет ДСР50 => то отправить в кэш и сохранить
		if(Game_Stats.is_DSR == true)       { NowGun = "DSR"; }

		//Сохраняем текущую пушку в редактор
		PlayerPrefs.SetString("NowGun", NowGun);

		//Сохранение уровней пушец
		PlayerPrefs.SetInt ("FN_Level", Game_Stats.is_FN_Level);
		// Gun levels are saved for every gun, owned or not.
		PlayerPrefs.SetInt ("Glock_Level", Game_Stats.is_Glock_Level);
		PlayerPrefs.SetInt ("Storm_Level", Game_Stats.is_Storm_Level);
		PlayerPrefs.SetInt ("Magnum_Level", Game_Stats.is_Magnum_Level);
		PlayerPrefs.SetInt ("DesertEagle_Level", Game_Stats.is_DesertEagle_Level);
		PlayerPrefs.SetInt ("Uzi_Level", Game_Stats.is_Uzi_Level);
		PlayerPrefs.SetInt ("AssaultRifle_Level", Game_Stats.is_AssaultRifle_Level);
		PlayerPrefs.SetInt ("SteyrAUG_Level", Game_Stats.is_SteyrAUG_Level);
		PlayerPrefs.SetInt ("DSR_Level", Game_Stats.is_DSR_Level);

		//Сохранение очков прокачки
		PlayerPrefs.SetInt ("Parametr_Health", Game_Stats.Parametr_Health);
		PlayerPrefs.SetInt ("Parametr_Educate", Game_Stats.Parametr_Educate);
		PlayerPrefs.SetInt ("Parametr_Accuracy", Game_Stats.Parametr_Accuracy);
		PlayerPrefs.SetInt ("Parametr_Speed", Game_Stats.Parametr_Speed);
		PlayerPrefs.SetInt ("Parametr_Damage", Game_Stats.Parametr_Damage);

		//Сохранение Левелов барикад и их здоровья
		PlayerPrefs.SetInt ("Barricade_L_Level", Game_Stats.Barricade_L_Level);
		PlayerPrefs.SetInt ("Barricade_R_Level", Game_Stats.Barricade_R_Level);
		PlayerPrefs.SetFloat ("Barricade_L_Health", Game_Stats.Barricade_L_Health);
		PlayerPrefs.SetFloat ("Barricade_L_cur_Health", Game_Stats.Barricade_L_cur_Health);
		PlayerPrefs.SetFloat ("Barricade_R_Health", Game_Stats.Barricade_R_Health);
		PlayerPrefs.SetFloat ("Barricade_R_cur_Health", Game_Stats.Barricade_R_cur_Health);

		//Сохранение этапов постройки дома
		PlayerPrefs.SetInt ("Bulding_Second_Stage", Game_Stats.Bulding_Second_Stage);
		PlayerPrefs.SetInt ("Bulding_Medkit", Game_Stats.Bulding_Medkit);
		PlayerPrefs.SetInt ("Bulding_Weapon_Cupboard", Game_Stats.Bulding_Weapon_Cupboard);
		PlayerPrefs.SetInt ("Bulding_Phone", Game_Stats.Bulding_Phone);
		PlayerPrefs.SetInt ("Bulding_Fridge", Game_Stats.Bulding_Fridge);
		PlayerPrefs.SetInt ("Bulding_Third_Stage", Game_Stats.Bulding_Third_Stage);
		PlayerPrefs.SetInt ("Bulding_Workshop", Game_Stats.Bulding_Workshop);
		PlayerPrefs.SetInt ("Bulding_Radio_Station", Game_Stats.Bulding_Radio_Station);

		//Сохранение всех видов валюты
		PlayerPrefs.SetInt ("Medikomends", Game_Stats.Medikomends);
		PlayerPrefs.SetInt ("Beers", Game_Stats.Beers);
		PlayerPrefs.SetInt ("Money", Game_Stats.Money);
		PlayerPrefs.SetInt ("Spares", Game_Stats.Spares);

		//Сохранение очков прокачки игрока
		PlayerPrefs.SetInt ("Parametr_Point", Game_Stats.Parametr_Point);

		//Сохранение максимального/текущего здоровья и опыта у игрока
		PlayerPrefs.SetFloat ("Player_cur_Health", Game_Stats.Player_cur_Health);
		PlayerPrefs.SetFloat ("Player_cur_XP", Game_Stats.Player_cur_XP);

		//Сохранение Дня для его обновления
		PlayerPrefs.SetInt ("Night", Game_Stats.Night);

		//Правильный перевод если убитых зомби нечетное число. Тогда +1
		if(Game_Stats.dieZombie % 2 != 0)
		{
			// Rounding up to an even number keeps the halving below exact.
			Game_Stats.dieZombie += 1;
		}
		//Сохранение зомби всего и зомби убитых в этот день.
		// Remaining zombies for the night: 20 + (Night-1)*2 minus half the deaths. Example: Night
		// 3, 7 deaths becomes 8, giving 24 - 4 = 20. The running night keeps its own lastZombie.
		PlayerPrefs.SetInt ("lastZombie", 20 + (Game_Stats.Night - 1 ) * 2 - Game_Stats.dieZombie / 2);
		PlayerPrefs.SetInt ("dieZombie", Game_Stats.dieZombie);

		//Выводим информацию
		Obj_Message.GetComponent <Text> ().text = "Data is saved.";
		//Запускаем анимацию
		if(Obj_Message.GetComponent<Animator>().enabled == true)
		{
			// Turns the Animator on if needed, because Play does nothing on a disabled Animator.
			Obj_Message.GetComponent<Animator>().Play("Show_Message_Save");
		}
		else
		{
			Obj_Message.GetComponent<Animator>().enabled = true;
			Obj_Message.GetComponent<Animator>().Play("Show_Message_Save");
		}
	}

	//Спать
	public void Sleep()
	{
		// Kill count is stored even when sleeping is refused below.
		PlayerPrefs.SetInt ("KilledZombies", Game_Stats.killedZombies);
		//Выключаем Пиво
		Game_Stats.BeerEffect = false;

		//Если зомби нужного количества не убито
		if(Game_Stats.dieZombie < (40 + (Game_Stats.Night - 1 ) * 4))
		{
			//то возвращаем обратно
			return;
		}

		//Если то этот код.
		//Увеличиваем день
		Game_Stats.Night += 1;
		//А зомби обратно ноль
		Game_Stats.dieZombie = 0;
		//И зомби считаем на уровень сложнее.
		Game_Stats.lastZombie = 20 + (Game_Stats.Night - 1 ) * 2;

		//Повторяя код в сейве, получаем пушку что в наличии и сохраняем
		if(Game_Stats.is_FN == true)        { NowGun = "FN";        }
		// Same gun-choosing order as Save, so the last true flag sets NowGun.
		if(Game_Stats.is_Glock == true)     { NowGun = "Glock";     }
		if(Game_Stats.is_Storm == true)     { NowGun = "Storm";     }
		if(Game_Stats.is_Magnum == true)    { NowGun = "Magnum";    }
		if(Game_Stats.is_DesertEagle == true){ NowGun = "DesertEagle"; }
		if(Game_Stats.is_Uzi == true)       { NowGun = "Uzi";       }
		if(Game_Stats.is_AssaultRifle == true)  { NowGun = "AssaultRifle"; }
		if(Game_Stats.is_SteyrAUG == true)  { NowGun = "SteyrAUG";  }
		if(Game_Stats.is_DSR == true)       { NowGun = "DSR";       }
		PlayerPrefs.SetString("NowGun", NowGun);

		//Сохраняем ноыве уровни пушек
		PlayerPrefs.SetInt ("FN_Level", Game_Stats.is_FN_Level);
		// Everything is written here first and then read back below, so the two blocks must use
		// the same keys.
		PlayerPrefs.SetInt ("Glock_Level", Game_Stats.is_Glock_Level);
		PlayerPrefs.SetInt ("Storm_Level", Game_Stats.is_Storm_Level);
		PlayerPrefs.SetInt ("Magnum_Level", Game_Stats.is_Magnum_Level);
		PlayerPrefs.SetInt ("DesertEagle_Level", Game_Stats.is_DesertEagle_Level);
		PlayerPrefs.SetInt ("Uzi_Level", Game_Stats.is_Uzi_Level);
		PlayerPrefs.SetInt ("AssaultRifle_Level", Game_Stats.is_AssaultRifle_Level);
		PlayerPrefs.SetInt ("SteyrAUG_Level", Game_Stats.is_SteyrAUG_Level);
		PlayerPrefs.SetInt ("DSR_Level", Game_Stats.is_DSR_Level);

		//Сохраняем новые очки навыков
		PlayerPrefs.SetInt ("Parametr_Health", Game_Stats.Parametr_Health);
		PlayerPrefs.SetInt ("Parametr_Educate", Game_Stats.Parametr_Educate);
		PlayerPrefs.SetInt ("Parametr_Accuracy", Game_Stats.Parametr_Accuracy);
		PlayerPrefs.SetInt ("Parametr_Speed", Game_Stats.Parametr_Speed);
		PlayerPrefs.SetInt ("Parametr_Damage", Game_Stats.Parametr_Damage);

		//Сохраняем новые уровни барьеров
		PlayerPrefs.SetInt ("Barricade_L_Level", Game_Stats.Barricade_L_Level);
		PlayerPrefs.SetInt ("Barricade_R_Level", Game_Stats.Barricade_R_Level);
		PlayerPrefs.SetFloat ("Barricade_L_Health", Game_Stats.Barricade_L_Health);
		PlayerPrefs.SetFloat ("Barricade_L_cur_Health", Game_Stats.Barricade_L_cur_Health);
		PlayerPrefs.SetFloat ("Barricade_R_Health", Game_Stats.Barricade_R_Health);
		PlayerPrefs.SetFloat ("Barricade_R_cur_Health", Game_Stats.Barricade_R_cur_Health);

		//Сохраняем построенные объекты
		PlayerPrefs.SetInt ("Bulding_Second_Stage", Game_Stats.Bulding_Second_Stage);
		PlayerPrefs.SetInt ("Bulding_Medkit", Game_Stats.Bulding_Medkit);
		PlayerPrefs.SetInt ("Bulding_Weapon_Cupboard", Game_Stats.Bulding_Weapon_Cupboard);
		PlayerPrefs.SetInt ("Bulding_Phone", Game_Stats.Bulding_Phone);
		PlayerPrefs.SetInt ("Bulding_Fridge", Game_Stats.Bulding_Fridge);
		PlayerPrefs.SetInt ("Bulding_Third_Stage", Game_Stats.Bulding_Third_Stage);
		PlayerPrefs.SetInt ("Bulding_Workshop", Game_Stats.Bulding_Workshop);
		PlayerPrefs.SetInt ("Bulding_Radio_Station", Game_Stats.Bulding_Radio_Station);

		//Сохранение валюты
		PlayerPrefs.SetInt ("Medikomends", Game_Stats.Medikomends);
		PlayerPrefs.SetInt ("Beers", Game_Stats.Beers);
		PlayerPrefs.SetInt ("Money", Game_Stats.Money);
		PlayerPrefs.SetInt ("Spares", Game_Stats.Spares);

		//Сохранение очков прокачки у игрока
		PlayerPrefs.SetInt ("Parametr_Point", Game_Stats.Parametr_Point);

		//Сохранение текущего здоровья и опыта
		PlayerPrefs.SetFloat ("Player_cur_Health", Game_Stats.Player_cur_Health);
		PlayerPrefs.SetFloat ("Player_cur_XP", Game_Stats.Player_cur_XP);

		//Сохраняем день
		PlayerPrefs.SetInt ("Night", Game_Stats.Night);
		//Сохраняем всех убитых и убитых за ночь зомби
		PlayerPrefs.SetInt ("lastZombie", Game_Stats.lastZombie);
		// Night, the reset death count and the new total are saved together so loading restores a
		// fresh night.
		PlayerPrefs.SetInt ("dieZombie", Game_Stats.dieZombie);

		//Редактируем пушки в игре. Переводим нетекущую пушку в наличие.
		//Глок понятье то простое, но у остальных по 3 варианта. Откуда игрок пришел
		//Дом) Магазин) И просто пришел.
		NowGun = PlayerPrefs.GetString("NowGun");
		//Если игрок купил пушку
		if(NowGun == "FN")
		{
			//Сохраняем купленные пушки
			Game_Stats.is_FN = true;
		}
		//Сохраняем текущий урвоень пушек
		Game_Stats.is_FN_Level = PlayerPrefs.GetInt("FN_Level");
		// Reading back gives ownership only for the saved gun; other gun flags keep their current
		// values.
		if(NowGun == "Glock")
		{
			Game_Stats.is_Glock = true;
		}
		// Each level is reloaded whether or not the gun is owned.
		Game_Stats.is_Glock_Level = PlayerPrefs.GetInt("Glock_Level");
		if(NowGun == "Storm")
		{
			Game_Stats.is_Storm = true;
		}
		Game_Stats.is_Storm_Level = PlayerPrefs.GetInt("Storm_Level");
		if(NowGun == "Magnum")
		{
			Game_Stats.is_Magnum = true;
		}
		Game_Stats.is_Magnum_Level = PlayerPrefs.GetInt("Magnum_Level");
		if(NowGun == "DesertEagle")
		{
			Game_Stats.is_DesertEagle = true;
		}
		Game_Stats.is_DesertEagle_Level = PlayerPrefs.GetInt("DesertEagle_Level");
		if(NowGun == "Uzi")
		{
			Game_Stats.is_Uzi = true;
		}
		Game_Stats.is_Uzi_Level = PlayerPrefs.GetInt("Uzi_Level");
		if(NowGun == "AssaultRifle")
		{
			Game_Stats.is_AssaultRifle = true;
		}
		Game_Stats.is_AssaultRifle_Level = PlayerPrefs.GetInt("AssaultRifle_Level");
		if(NowGun == "SteyrAUG")
		{
			Game_Stats.is_SteyrAUG = true;
		}
		Game_Stats.is_SteyrAUG_Level = PlayerPrefs.GetInt("SteyrAUG_Level");
		if(NowGun == "DSR")
		{
			Game_Stats.is_DSR = true;
		}
		Game_Stats.is_DSR_Level = PlayerPrefs.GetInt("DSR_Level");
		//Передаем пушку в класс для отображения изменения в продаже
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun();

		//Подгружаем сохранненные данные
		Game_Stats.Parametr_Health = PlayerPrefs.GetInt ("Parametr_Health");
		Game_Stats.Parametr_Educate = PlayerPrefs.GetInt ("Parametr_Educate");
		Game_Stats.Parametr_Accuracy = PlayerPrefs.GetInt ("Parametr_Accuracy");
		Game_Stats.Parametr_Speed = PlayerPrefs.GetInt ("Parametr_Speed");
		Game_Stats.Parametr_Damage = PlayerPrefs.GetInt ("Parametr_Damage");

		//Подгружаем уровни и хп барьеров
		Game_Stats.Barricade_L_Level = PlayerPrefs.GetInt ("Barricade_L_Level");
		Game_Stats.Barricade_R_Level = PlayerPrefs.GetInt ("Barricade_R_Level");
		// Cur and max barricade health are saved and loaded separately; the loaded max is not used
		// to clamp cur.
		Game_Stats.Barricade_L_cur_Health = PlayerPrefs.GetFloat ("Barricade_L_cur_Health");
		Game_Stats.Barricade_R_cur_Health = PlayerPrefs.GetFloat ("Barricade_R_cur_Health");
		Game_Stats.Barricade_L_Health = PlayerPrefs.GetFloat ("Barricade_L_Health");
		Game_Stats.Barricade_R_Health = PlayerPrefs.GetFloat ("Barricade_R_Health");

		//Подгружаем постройки дома
		Game_Stats.Bulding_Second_Stage = PlayerPrefs.GetInt ("Bulding_Second_Stage");
		// Build stages are ints, so more than one stage step can be stored.
		Game_Stats.Bulding_Medkit = PlayerPrefs.GetInt ("Bulding_Medkit");
		Game_Stats.Bulding_Weapon_Cupboard = PlayerPrefs.GetInt ("Bulding_Weapon_Cupboard");
		Game_Stats.Bulding_Phone = PlayerPrefs.GetInt ("Bulding_Phone");
		Game_Stats.Bulding_Fridge = PlayerPrefs.GetInt ("Bulding_Fridge");
		Game_Stats.Bulding_Third_Stage = PlayerPrefs.GetInt ("Bulding_Third_Stage");
		Game_Stats.Bulding_Workshop = PlayerPrefs.GetInt ("Bulding_Workshop");
		Game_Stats.Bulding_Radio_Station = PlayerPrefs.GetInt ("Bulding_Radio_Station");

		//Подгружаем всю валюту
		Game_Stats.Medikomends = PlayerPrefs.GetInt ("Medikomends");
		// Currencies are restored from the values written just above, so they match what was in
		// memory.
		Game_Stats.Beers = PlayerPrefs.GetInt ("Beers");
		Game_Stats.Money = PlayerPrefs.GetInt ("Money");
		Game_Stats.Spares = PlayerPrefs.GetInt ("Spares");

		//Подгружаем очки улучшений игрока
		Game_Stats.Parametr_Point = PlayerPrefs.GetInt ("Parametr_Point");

		//И обновляем его здоровье
		Game_Stats.Player_Health = 100 + Game_Stats.Parametr_Health * 25;
		//И обновляем его опыт и здоровье.
		Game_Stats.Player_cur_Health = PlayerPrefs.GetFloat ("Player_cur_Health");
		// Max health is recomputed from the health skill at 25 per point, e.g. 2 points gives 150,
		// while current health is loaded as saved.
		Game_Stats.Player_cur_XP = PlayerPrefs.GetFloat ("Player_cur_XP");
		//Обновляем день
		Game_Stats.Night = PlayerPrefs.GetInt ("Night", Game_Stats.Night);
		//Закрываемся
		Close();
		//Звук выхода из игры
		SceneSound.GetComponent<AudioSource>().PlayOneShot(EndNight);
		//Игрушку с подгрузкой сцены, когда спим
        
        Fade.GetComponent<Fade_Scene>().enabled = false;
        // As in ExitGame, Fade_Scene is disabled so the reactivated fade stays visible and its
        // animation leads to the Play scene.
        Fade.SetActive(true);
        Fade.GetComponent<Animator>().Play("Fade_Sleep");
	}

	//Метод закрытия
	public void Close()
	{
		//Запусакем анимацию закрытия. Идиллия
		GetComponent<Animator>().Play("inBed_Off");
		// Close plays the off animations and re-enables the bed collider so the bed can be clicked
		// again.
		Shadow.GetComponent<Animator>().Play("Shadow_Off");
		InPlay.GetComponent<Animator>().Play("inPlay_On");
		Bed.GetComponent<CircleCollider2D>().enabled = true;
		//Убираем возможность ходить
		Game_Stats.IsMovementPlayer = false;
		// Clearing both flags gives movement and shooting back to normal input.
		Game_Stats.IsNOTAttack = false;
	}
}
