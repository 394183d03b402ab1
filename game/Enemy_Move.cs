/*
 * Moves a zombie between three rows, decides what it attacks, and raises the public flags that
 * Enemy_Attack reads to deal damage. Start picks a random speed and random walk and attack
 * animation states, then turns the zombie toward the player with Flip. Each FixedUpdate, isFlip
 * picks the side. On that side the zombie walks (MoveLeft raises x, MoveRight lowers it) until it
 * is within 2.25 of the barricade, then attacks it. Once Game_Barricade.isDead is set, the zombie
 * either changes rows toward the player or closes in and attacks the player.
 */
using UnityEngine;

public class Enemy_Move : MonoBehaviour {
    private GameObject findPlayer;
    private GameObject findBarricadeLeft;
    private GameObject findBarricadeRight;
    private GameObject isSelectObject;
    /// <summary>
    /// isFlip starts false and toggles on every Flip, so it tracks flips rather than the sign of
    /// localScale. It decides which barricade FixedUpdate targets and which move method it calls.
    /// </summary>
    private bool isFlip, isConnect_Barricade_Left, isConnect_Barricade_Right, isConnect_Player;
    private float Speed;
    /// <summary>
    /// These flags are set and cleared here and read by Enemy_Attack. Each flag is set together
    /// with the attack animation and cleared together with the walk animation.
    /// </summary>
    public bool isAttackRightBarricade, isAttackLeftBarricade, isAttackPlayer;

    /// <summary>
    /// These hashes are compared with shortNameHash so that a state is only started when it is not
    /// already playing.
    /// </summary>
    private int HashAnim_Move, HashAnim_Attack;
    private Animator _Animator;
    private AnimatorStateInfo stateInfo;
    // Use this for initialization
    void Start () {
        _Animator = GetComponentInChildren<Animator>();
        stateInfo = _Animator.GetCurrentAnimatorStateInfo(0);

        // Speed drives both movement in units per second and the walk animation rate, so slow
        // zombies also animate slowly.
        Speed = Random.Range(0.25f, 0.9f);

        // Integer Random.Range excludes the top value, so the animator must have walk states 1 to
        // 4 and attack states 1 to 3.
        int NumberWalk = Random.Range(1, 5);
        int NumberAttack = Random.Range(1, 4);

        string Walk = "Zombie_Move_" + NumberWalk.ToString();
        string Attack = "Zombie_Attack_" + NumberAttack.ToString();

        HashAnim_Move = Animator.StringToHash(Walk);
        HashAnim_Attack = Animator.StringToHash(Attack);

        _Animator.Play(Walk);
        _Animator.speed = Speed;
        SetAnimationMove();

        findPlayer = GameObject.FindGameObjectWithTag("Player");
        findBarricadeLeft = GameObject.FindGameObjectWithTag("Barricade_Left");
        findBarricadeRight = GameObject.FindGameObjectWithTag("Barricade_Right");
        // This turns the zombie to face the player. With the player to the right, a positive x
        // scale is flipped; with the player to the left, a negative one is.
        if(findPlayer.transform.position.x > this.transform.position.x)
        {
            if(this.transform.localScale.x > 0)
            {
                Flip();
            }
        }
        else
        {
            if(this.transform.localScale.x < 0)
            {
                Flip();
            }
        }
    }
	
	void FixedUpdate () {
        // The zombie only turns toward the player when both are on the same row, meaning exactly
        // equal y. On other rows it keeps its heading so it can reach a row change point.
        if(findPlayer.transform.position.y == this.transform.position.y){
            if(findPlayer.transform.position.x > this.transform.position.x)
            {
                if (this.transform.localScale.x > 0)
                {
                    Flip();
                }
            }
            else
            {
                if (this.transform.localScale.x < 0)
                {
                    Flip();
                }
            }
        }

        // On another row the player is out of reach: as in GoToPlayerLeft/Right, the zombie stops
        // attacking and walks again.
        if (isAttackPlayer && findPlayer.transform.position.y != this.transform.position.y)
        {
            SetAnimationMove();
            isAttackPlayer = false;
        }

        // Vector2.Distance drops z, so the ranges below are measured in the x/y plane.
        float DistancePlayer = Vector2.Distance(this.transform.position, findPlayer.transform.position);
        float DistanceLeft = Vector2.Distance(this.transform.position, findBarricadeLeft.transform.position);
        float DistanceRight = Vector2.Distance(this.transform.position, findBarricadeRight.transform.position);

        if (isFlip)
        {
            // Once the barricade on this side is broken, the zombie stops hitting it and goes
            // after the player.
            if (findBarricadeLeft.GetComponent<Game_Barricade>().isDead)
            {
                if (isAttackLeftBarricade)
                {
                    SetAnimationMove();
                    isAttackLeftBarricade = false;
                }

                if (findPlayer.transform.position.y != this.transform.position.y)
                {
                    // Rows sit at y 2.2, 5.3 and 8.4, and two x windows act as row change points
                    // when the player is higher. For example, a zombie at y 2.2 that reaches x
                    // -2.4 jumps to 5.3, and then at x 4.7 it jumps to 8.4.
                    if (findPlayer.transform.position.y > this.transform.position.y)
                    {
                        MoveLeft();
                        if (this.transform.position.x > -2.7f && this.transform.position.x < -2.1f && this.transform.position.y < 5f)
                            this.transform.position = new Vector2(this.transform.position.x, 5.3f);
                        if (this.transform.position.x > 4.4f && this.transform.position.x < 5f && this.transform.position.y < 8f && this.transform.position.y > 5f)
                            this.transform.position = new Vector2(this.transform.position.x, 8.4f);
                    }
                    else
                    {
                        // Going down uses the same windows in reverse. The x window 4.4 to 5 drops
                        // the zombie from the top row to 5.3, and the window -2.7 to -2.1 drops it
                        // from the middle row to 2.2.
                        MoveLeft();
                        if (this.transform.position.x > 4.4f && this.transform.position.x < 5f && this.transform.position.y > 8f)
                        {
                            this.transform.position = new Vector2(this.transform.position.x, 5.3f);
                            // After dropping to 5.3, the zombie flips and reverses direction if
                            // the player is lower still.
                            if (findPlayer.transform.position.y < this.transform.position.y) Flip(); 
                        }
                        if (this.transform.position.x > -2.7f && this.transform.position.x < -2.1f && this.transform.position.y > 5f && this.transform.position.y < 8f)
                            this.transform.position = new Vector2(this.transform.position.x, 2.2f);
                    }
                }
                else
                {
                    GoToPlayerLeft(DistancePlayer);
                }
            }
            else if (DistanceLeft > 2.25f)
            {
                // While the barricade stands and is farther than 2.25 away, the zombie keeps
                // walking toward it.
                MoveLeft();
            }
            else
            {
                // Within 2.25 of a standing barricade, the flag and attack animation are set once
                // and stay set until the barricade breaks.
                if (!isAttackLeftBarricade)
                {
                    SetAnimationAttack();
                    isAttackLeftBarricade = true;
                }
            }
        }
        else
        {
            // This mirrors the branch above for the right barricade with MoveRight. The one
            // difference is where the zombie flips after a row change: here it flips going up at
            // the -2.7 to -2.1 window, not going down at the 4.4 to 5 window.
            if (findBarricadeRight.GetComponent<Game_Barricade>().isDead)
            {
                if (isAttackRightBarricade)
                {
                    SetAnimationMove();
                    isAttackRightBarricade = false;
                }

                if (findPlayer.transform.position.y != this.transform.position.y)
                {
                    if (findPlayer.transform.position.y > this.transform.position.y)
                    {
                        MoveRight();
                        if (this.transform.position.x > -2.7f && this.transform.position.x < -2.1f && this.transform.position.y < 5f)
                        {
                            this.transform.position = new Vector2(this.transform.position.x, 5.3f);
                            if (findPlayer.transform.position.y > this.transform.position.y) Flip();
                        }
                        if (this.transform.position.x > 4.4f && this.transform.position.x < 5f && this.transform.position.y < 8f && this.transform.position.y > 5f)
                            this.transform.position = new Vector2(this.transform.position.x, 8.4f);
                    }
                    else
                    {
                        MoveRight();
                        if (this.transform.position.x > 4.4f && this.transform.position.x < 5f && this.transform.position.y > 8f)
                            this.transform.position = new Vector2(this.transform.position.x, 5.3f);
                        if (this.transform.position.x > -2.7f && this.transform.position.x < -2.1f && this.transform.position.y > 5f && this.transform.position.y < 8f)
                            this.transform.position = new Vector2(this.transform.position.x, 2.2f);
                    }
                }
                else
                {
                    GoToPlayerRight(DistancePlayer);
                }
            }
            else if (DistanceRight > 2.25f)
            {
                MoveRight();
            }
            else
            {
                if (!isAttackRightBarricade)
                {
                    SetAnimationAttack();
                    isAttackRightBarricade = true;
                }
            }
        }
    }

    /// <summary>
    /// Toggles isFlip and mirrors the sprite by negating the x scale, so the heading and the look
    /// change together.
    /// </summary>
    void Flip()
    {
        isFlip = !isFlip;
        Vector3 LocalScale = this.transform.localScale;
        LocalScale.x *= -1;
        this.transform.localScale = LocalScale;
    }
    /// <summary>
    /// Within 1.25 of the player, the zombie stops and attacks. Farther away, it clears the attack
    /// flag and walks on with MoveLeft. GoToPlayerRight does the same with MoveRight.
    /// </summary>
    void GoToPlayerLeft(float Distance)
    {
        if (Distance > 1.25f)
        {
            if (isAttackPlayer)
            {
                SetAnimationMove();
                isAttackPlayer = false;
            }
            MoveLeft();
        }
        else
        {
            if (!isAttackPlayer)
            {
                SetAnimationAttack();
                isAttackPlayer = true;
            }
        }
    }
    void GoToPlayerRight(float Distance)
    {
        if (Distance > 1.25f)
        {
            if (isAttackPlayer)
            {
                SetAnimationMove();
                isAttackPlayer = false;
            }
            MoveRight();
        }
        else
        {
            if (!isAttackPlayer)
            {
                SetAnimationAttack();
                isAttackPlayer = true;
            }
        }
    }
    /// <summary>
    /// Raises x by Speed times the frame time. On rows above y 5, passing x 8.9 wraps the zombie
    /// back to x 0.
    /// </summary>
    void MoveLeft()
    {
        this.transform.position = new Vector3(this.transform.position.x + Speed * Time.deltaTime, this.transform.position.y, this.transform.position.z);
        if (this.transform.position.x > 8.9f && this.transform.position.y > 5f)
        {
            this.transform.position = new Vector3(0, this.transform.position.y, this.transform.position.z);
        }
    }
    /// <summary>
    /// Lowers x by Speed times the frame time. On rows above y 5, passing x -8.9 wraps the zombie
    /// back to x 0.
    /// </summary>
    void MoveRight()
    {
        this.transform.position = new Vector3(this.transform.position.x - Speed * Time.deltaTime, this.transform.position.y, this.transform.position.z);
        if (this.transform.position.x < -8.9f && this.transform.position.y > 5f)
        {
            this.transform.position = new Vector3(0, this.transform.position.y, this.transform.position.z);
        }
    }
    /// <summary>
    /// Plays the walk state only while Enemy_Stats is enabled, so it does not replace the death
    /// animation after PlayDead. It also skips the walk state when it is already playing, so the
    /// walk is not restarted every step.
    /// </summary>
    void SetAnimationMove()
    {
        stateInfo = _Animator.GetCurrentAnimatorStateInfo(0);
        if(GetComponent<Enemy_Stats>().enabled)
            if (stateInfo.shortNameHash != HashAnim_Move)
            {
                _Animator.Play(HashAnim_Move);
                _Animator.speed = Speed;
            }
    }
    /// <summary>
    /// Uses the same guards as SetAnimationMove, but plays the attack at animator speed 1 rather
    /// than the zombie's walk speed.
    /// </summary>
    void SetAnimationAttack()
    {
        stateInfo = _Animator.GetCurrentAnimatorStateInfo(0);
        if (GetComponent<Enemy_Stats>().enabled)
            if (stateInfo.shortNameHash != HashAnim_Attack)
            {
                _Animator.Play(HashAnim_Attack);
                _Animator.speed = 1;
            }
    }
}
