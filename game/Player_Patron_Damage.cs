using UnityEngine;

/// <summary>
/// A bullet that lives one second, damages enemies it touches, and gives rewards for a kill.
/// </summary>
public class Player_Patron_Damage : MonoBehaviour {
	public GameObject Blood, Boom; // Кровь и Взрыв вылетающие при столкновении и удалении
	public GameObject DamageText, DoubleDamageText; // Здесь наносятся перезаписанные значения
	[HideInInspector]
	public Transform playerScale; // Трансформ родителя (Игрока) для кровищи
	
	private int Damage;


	void Start(){
		// The rotation is reset so the damage text and blood are placed without the gun's angle.
		gameObject.transform.rotation = Quaternion.identity;
		Destroy(gameObject, 1f);
	}

	void OnTriggerEnter2D(Collider2D coll){
		if(coll.tag == "Enemy"){
			Damage = Game_Stats.Gun_Damage;
			
			// Если случится крит удар, то ...
			if(Random.Range(0f, 100f) <= Game_Stats.Parametr_Accuracy * 4){
				Damage *= 2;
				GameObject DoubleDamage = Instantiate(DoubleDamageText, new Vector3(transform.position.x, transform.position.y, -10), Quaternion.identity);
				DoubleDamage.GetComponent<TextMesh>().color = Color.red;
				DoubleDamage.GetComponent<TextMesh>().text = Damage.ToString();
				coll.GetComponent<Enemy_Stats>().Health -= Damage;
				coll.GetComponent<Enemy_Stats>().PlayHit();
				// Вызов крови при ударе
				InstBlood();
			}
			else{ // не крит
				GameObject Damage_Text = Instantiate(DamageText, new Vector3(transform.position.x, transform.position.y, -10), Quaternion.identity);
				Damage_Text.GetComponent<TextMesh>().text = Damage.ToString();
				coll.GetComponent<Enemy_Stats>().Health -= Damage;
				coll.GetComponent<Enemy_Stats>().PlayHit();
				// Вызов крови при ударе
				InstBlood();
			}
			
			// Если убили врага, то начисление параметров и денег уничтоженного зомби
			if(coll.GetComponent<Enemy_Stats>().Health <= 0){
				coll.GetComponent<Enemy_Stats>().PlayDead();
				Game_Stats.dieZombie++;
				Game_Stats.killedZombies++;
				Game_Stats.Money += coll.GetComponent<Enemy_Stats>().Money;
				Game_Stats.Spares += coll.GetComponent<Enemy_Stats>().Spares;
				Game_Stats.Player_cur_XP += Game_Stats.Parametr_Educate + 1;
			}
			
			// Если не DSR, то пуля удалится при первом попадании
			if(!Game_Stats.is_DSR)
				Destroy(gameObject);
		}
		
		// Отвечает за столкновение с полом без попадания 
		if(coll.tag == "Floor"){
			Destroy(Instantiate(Boom, transform.position, Boom.transform.rotation), 0.2f);
			Destroy(gameObject);
		}
	}
	
	void InstBlood(){
		// Проверка стороны, чтобы брызги отлетали от того изгиба, в который выстрелили
		if (playerScale.localScale.x < 0){
			// This changes the rotation on the Blood prefab asset itself, and the copy is then
			// made with that rotation.
			Blood.transform.eulerAngles = new Vector3(0, 90, 90);
		}
		else{
			Blood.transform.eulerAngles = new Vector3(0, -90, 90);
		}
		Destroy(Instantiate(Blood, transform.position, Quaternion.Euler(Blood.transform.eulerAngles)), 0.55f);
	}
}
