using UnityEngine;

/// <summary>
/// Global game state shared by all scenes through static fields, so values survive scene loads but
/// reset when the application restarts unless saved to PlayerPrefs.
/// </summary>
public class Game_Stats : MonoBehaviour {
	//Пистолет ФН
	public static bool is_FN;
	//Пистолет Глок
	public static bool is_Glock;
	//Пистолет Штурм (улучшается)
	public static bool is_Storm;
	//Пистолет Магнум
	public static bool is_Magnum;
	//Пистолет Дессерт Игл
	public static bool is_DesertEagle;
	//Пистолет Узи
	public static bool is_Uzi;
	//Пистолет Ассоулт Рифл
	public static bool is_AssaultRifle;
	//Пистолет Штейр АУГ
	public static bool is_SteyrAUG;
	//Пистолет ДСР50
	public static bool is_DSR;

	//Патроны (Макс. и Текущее)
	public static float Gun_Ammunity;
	/// <summary>
	/// Current ammo counts down from Gun_Ammunity, the magazine size.
	/// </summary>
	public static float Gun_cur_Ammunity;
	//Урон
	public static int Gun_Damage;
	//Перезарядка (Обычная и Текущая)
	public static float Gun_Reload;
	/// <summary>
	/// Gun_cur_Reload is the reload progress measured against Gun_Reload.
	/// </summary>
	public static float Gun_cur_Reload;

	//Уровни улучшения оружия
	public static int is_FN_Level;
	public static int is_Glock_Level;
	public static int is_Storm_Level;
	public static int is_Magnum_Level;
	public static int is_DesertEagle_Level;
	public static int is_Uzi_Level;
	public static int is_AssaultRifle_Level;
	public static int is_SteyrAUG_Level;
	public static int is_DSR_Level;
	//Динамическая атака
	public static bool DinamicAttack;

	//Очки улучшения
	public static int Parametr_Point;
	public static int Parametr_Health;
	public static int Parametr_Educate;
	public static int Parametr_Accuracy;
	public static int Parametr_Speed;
	public static int Parametr_Damage;

	//Уровни барьеров
	public static int Barricade_L_Level;
	public static int Barricade_R_Level;
	//Прочность барьерова ( Обычная и Текущая )
	public static float Barricade_L_Health;
	public static float Barricade_R_Health;
	public static float Barricade_L_cur_Health;
	public static float Barricade_R_cur_Health;

	//Наличие ночи
	public static int Night;
	//Этапы строительства
	public static int Bulding_Second_Stage;
	public static int Bulding_Medkit;
	public static int Bulding_Weapon_Cupboard;
	public static int Bulding_Phone;
	public static int Bulding_Fridge;
	public static int Bulding_Third_Stage;
	public static int Bulding_Workshop;
	public static int Bulding_Radio_Station;
	//Медикоменды
	public static int Medikomends;
	//Бутылки пива
	public static int Beers;
	//Деньги
	public static int Money;
	//Запчасти
	public static int Spares;
	//Здоровье игрока( Обычное и Текущее )
	public static float Player_Health;
	public static float Player_cur_Health;
	//Текущий опыт игрока
	public static float Player_cur_XP;
	/// <summary>
	/// XP needed for a level; starts at 120 and is not saved with the other progress.
	/// </summary>
	public static float Player_XP = 120;
	//Движется ли Игрок по стрелкам
	public static bool IsMovementPlayer = false;
	/// <summary>
	/// Set while the pointer is over UI or stair buttons so a click there does not also fire the
	/// gun.
	/// </summary>
	public static bool IsNOTAttack = false;
	/// <summary>
	/// Holds the name of the hovered movement button, or an empty string when none is hovered.
	/// </summary>
	public static string NameMovement;
	//Убитые Зомби
	public static int killedZombies;
	//Умершие Зомби
	public static int dieZombie;
	//Всего Зомби
	public static int lastZombie;
	//Очередной день
	public static string nextNight;
	//Включить музыку
	public static bool PlayMusic;
	//Пиво
	public static bool BeerEffect;
	//Задержка эффекта
	public static float delayBeerEffect;

	//Сохранить позицию кнопок управления
	public static int MoveButtonPos;

	//Эффект тумана
	public static int Fog;
}
