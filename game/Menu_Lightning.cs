using UnityEngine;

/// <summary>
/// Menu-only effect that shows a random lightning sprite and thunder clip every 5 to 12 seconds.
/// </summary>
public class Menu_Lightning : MonoBehaviour {
	//Во сколько времени происходит молния
	private float _timeout;

	//Спрайты молнии
	public Sprite[] Lightning_Sprits = new Sprite[4];
	//Звуки молнии
	public AudioClip[] Lightning_Audio = new AudioClip[2];
	//Аниматор для анимации молнии
	public Animator animator;
	//Переменная с 2Д спрайтом объекта
	public GameObject Lightning;

	/// <summary>
	/// Parks the lightning at x = 50, out of camera view, until the first strike.
	/// </summary>
	void Start () {
		//Устанавливаем время наступления молнии
		ResetTimeout();
		//Перемещаем молнию за камеру на сцене
		Lightning.transform.position = new Vector3(50, Lightning.transform.position.y, 1.1f);
	}
	
	/// <summary>
	/// Compares against absolute time, so a strike fires on the first frame at or after the stored
	/// moment.
	/// </summary>
	void Update () {
		//Если прошло нужное время
		if (_timeout <= Time.time)
		{
			//Устанавливаем молнию в случайно место
			ResetLightningPosition();
			//Подставляем спрайт
			int num_array = Random.Range(0, Lightning_Sprits.Length);
			// Random.Range with ints excludes the upper bound, so every index stays valid; an
			// empty array would make this fail.
			Lightning.GetComponent<SpriteRenderer>().sprite = Lightning_Sprits[num_array];
			//Подставляем звук
			num_array = Random.Range(0, Lightning_Audio.Length);
			// Needs an AudioSource on this object.
			GetComponent<AudioSource>().PlayOneShot(Lightning_Audio[num_array]);
			//Запускаем анимацию
			animator.Play(0);
			//Устанавливаем время наступления молнии
			ResetTimeout();
		}
	}

	//Устанавливаем время наступления молнии
	void ResetTimeout()
	{
		//На сколько должно быть задержки перед наступлением молнии
		_timeout = Random.Range(5f, 12f) + Time.time;
	}

	//Устанавливаем молнию в случайно место
	void ResetLightningPosition()
	{
		//Перемещаем молнию в случайном промежутке
		Lightning.transform.position = new Vector3(Random.Range(-4f, 0.35f), Lightning.transform.position.y, 1.1f);
	}
}
