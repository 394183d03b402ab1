using UnityEngine;

/// <summary>
/// Moves the player left or right while the pointer is held and movement is allowed, and otherwise
/// turns the player toward the pointer's half of the screen.
/// </summary>
public class Player_Move : MonoBehaviour
{
	public static bool isFacingRight; // переменная для определения стороны
	public float Speed; // скорость игрока
	private int moving = 0; // определяем основной параметр для движения 0 - правый, 1 - левый
	public Transform ground;
	private bool isGround_Grass;
	
	private float soundDelay; // Задержка во времени между шагами
	
	GameObject LeftBarricade, RightBarricade;
	
	int HashAnim_IdleSmall;
	int HashAnim_IdleBig;
	int HashAnim_Run;
	Animator _Animator;
	AnimatorStateInfo stateInfo;

	void Start(){
		_Animator = GetComponent<Animator>();
		// stateInfo is read again every physics step, so the checks in the SetAnimate methods
		// compare against the current state.
		stateInfo = _Animator.GetCurrentAnimatorStateInfo(0);
		HashAnim_IdleSmall = Animator.StringToHash("Player_Idle_Small");
		HashAnim_IdleBig = Animator.StringToHash("Player_Idle_Big");
		HashAnim_Run = Animator.StringToHash("Player_Run");
		
		LeftBarricade = GameObject.FindGameObjectWithTag("Barricade_Left");
		RightBarricade = GameObject.FindGameObjectWithTag("Barricade_Right");
	}
	
	void Update(){
		// Проверка, стоит ли игрок на траве
		isGround_Grass = Physics2D.Linecast(transform.position, ground.position, 1 << LayerMask.NameToLayer("Ground_Grass"));	
	}
	
	void FixedUpdate(){
		stateInfo = _Animator.GetCurrentAnimatorStateInfo(0);
		// Если палец нажат
		if(Input.GetMouseButton(0) && Game_Stats.IsMovementPlayer){
			// Direction comes from the string in Game_Stats.NameMovement and must be exactly
			// "Right" or "Left"; any other value gives no movement but still plays the run
			// animation.
			if(Game_Stats.NameMovement == "Right"){
				
				// Если объект смотрел в другую сторону переворачиваем 
				if(transform.localScale.x > 0f){
					Flip();
				}
				
				// Проверка на границу обоев
				if(transform.position.y >= 5f){ // на столах
					// The check comes before the step, so the player can end up one step past 8.5.
					if(transform.position.x <= 8.5f)
						transform.position = new Vector3(transform.position.x + Speed * Time.deltaTime, transform.position.y, transform.position.z);
				}
				else{ // на земле
					if(Vector2.Distance(transform.position, RightBarricade.transform.position) > 3f)
						transform.position = new Vector3(transform.position.x + Speed * Time.deltaTime, transform.position.y, transform.position.z);
				}
			}
			if(Game_Stats.NameMovement == "Left"){
				
				// Если объект смотрел в другую сторону переворачиваем 
				if(transform.localScale.x < 0f){
					Flip();
				}
				
				// Проверка на границу обоев
				if(transform.position.y >= 5f){ // на столах
					if(transform.position.x >= -8.5f)
						transform.position = new Vector3(transform.position.x - Speed * Time.deltaTime, transform.position.y, transform.position.z);
				}
				else{ // на земле 
					if(Vector2.Distance(transform.position, LeftBarricade.transform.position) > 3f)
						transform.position = new Vector3(transform.position.x - Speed * Time.deltaTime, transform.position.y, transform.position.z);
				}
			}
			SetAnimate_Run();
		}
		else //иначе если палец не нажат, то проверяем какая сторона перса смотрит и корректирум в положение более удобное
		{
			// The dead zone of one pixel either side of the centre stops the sprite from flipping
			// back and forth when the pointer sits on the middle.
			float smallmouseX = Input.mousePosition.x;	
		
			if(transform.localScale.x > 0f){
				if(smallmouseX > Screen.width/2 + 1){
					Flip();
				}
			}
			
			if(transform.localScale.x < 0f)
			{
				if(smallmouseX < Screen.width/2 - 1){
					Flip();
				}
			}
			
			// Анимация стойки
			if(Game_Stats.DinamicAttack && !Game_Stats.is_Uzi || Game_Stats.is_DSR){
				SetAnimate_IdleBig();
			}
			else{
				SetAnimate_IdleSmall();
			}
		}
	}
	
	// функция переворачивающая объект
	public void Flip(){
		// isFacingRight is static and only toggled, so it stays correct only while a single player
		// flips and its starting value matches the sprite.
		isFacingRight = !isFacingRight; // переворот
		Vector3 theScale = transform.localScale; // считываем локальный вектор объекта
		theScale.x *= -1; // зеркальное отображение по оси Х
		transform.localScale = theScale; // находим модифицированный вектор
	}

	// Анимации
	void SetAnimate_Run(){
		if(stateInfo.shortNameHash != HashAnim_Run){
			_Animator.Play("Player_Run");
		}
	}
	
	void SetAnimate_IdleSmall(){
		if(stateInfo.shortNameHash != HashAnim_IdleSmall){
			_Animator.Play("Player_Idle_Small");
		}
	}
	
	void SetAnimate_IdleBig(){
		if(stateInfo.shortNameHash != HashAnim_IdleBig){
			_Animator.Play("Player_Idle_Big");
		}
	}
	
}
