/*
 * Turns the attack flags that Enemy_Move raises into damage. Each FixedUpdate, if a flag is set
 * and the cooldown has passed, it either lowers the matching barricade's health through
 * Game_Barricade.UpdateHealth or subtracts from Game_Stats.Player_cur_Health. It then plays a
 * random hit clip and restarts the cooldown. The sound and warning objects are found by tag once
 * in Start, so they must be in the scene when this component starts.
 */
using UnityEngine;

public class Enemy_Attack : MonoBehaviour {
    /// <summary>
    /// All three attacks share this one cooldown. If both barricade flags are set in the same step,
    /// the first branch pushes the cooldown forward and the second waits, as long as AttackTime is
    /// above zero.
    /// </summary>
    private float DelayAttack;
    private GameObject FindSoundObject;
    private GameObject SceneAudio;
    private GameObject LeftAttention;
    private GameObject RightAttention;
    public float AttackTime;

	// Use this for initialization
	void Start () {
        FindSoundObject = GameObject.FindWithTag("SoundObject");
        SceneAudio = GameObject.FindWithTag("OtherSound");
        LeftAttention = GameObject.FindWithTag("Attention_LEFT");
        RightAttention = GameObject.FindWithTag("Attention_RIGHT");
    }
	
	void FixedUpdate () {
        if(this.GetComponent<Enemy_Move>().isAttackLeftBarricade && DelayAttack <= Time.time)
        {
            // Damage is Random.Range(1, Night / 3), and the upper bound is exclusive. Night 9
            // gives Range(1, 3), so 1 or 2. Night 3 to 5 gives Range(1, 1), which returns 1.
            GameObject.FindWithTag("Barricade_Left").GetComponent<Game_Barricade>().UpdateHealth(Random.Range(1, Game_Stats.Night/3));
            AudioClip Hit = FindSoundObject.GetComponent<Game_Sounds>().Barricade_Hit[Random.Range(0, FindSoundObject.GetComponent<Game_Sounds>().Barricade_Hit.Length)];
            SceneAudio.GetComponent<AudioSource>().PlayOneShot(Hit);
            // The warning animator is switched on before Play so that Attention_ON shows even if
            // the animator had been disabled.
            if (!LeftAttention.GetComponent<Animator>().enabled)  LeftAttention.GetComponent<Animator>().enabled = true;
            LeftAttention.GetComponent<Animator>().Play("Attention_ON");
            DelayAttack = Time.time + AttackTime;
        }
        if (this.GetComponent<Enemy_Move>().isAttackRightBarricade && DelayAttack <= Time.time)
        {
            GameObject.FindWithTag("Barricade_Right").GetComponent<Game_Barricade>().UpdateHealth(Random.Range(1, Game_Stats.Night / 3));
            AudioClip Hit = FindSoundObject.GetComponent<Game_Sounds>().Barricade_Hit[Random.Range(0, FindSoundObject.GetComponent<Game_Sounds>().Barricade_Hit.Length)];
            SceneAudio.GetComponent<AudioSource>().PlayOneShot(Hit);
            if (!RightAttention.GetComponent<Animator>().enabled) RightAttention.GetComponent<Animator>().enabled = true;
            RightAttention.GetComponent<Animator>().Play("Attention_ON");
            DelayAttack = Time.time + AttackTime;
        }
        if(this.GetComponent<Enemy_Move>().isAttackPlayer && DelayAttack <= Time.time)
        {
            int Attack;
            if (Game_Stats.BeerEffect)
            {
                // The halving is integer division, so a roll of 1 becomes 0 and a hit under the
                // beer effect can deal no damage.
                Attack = Random.Range(1, Game_Stats.Night / 3) / 2;
            }
            else
            {
                Attack = Random.Range(1, Game_Stats.Night / 3);
            }
            // Damage lands only while health is above zero, and a single hit can take it below
            // zero.
            if (Game_Stats.Player_cur_Health > 0)
            {
                Game_Stats.Player_cur_Health -= Attack;
                AudioClip Hit = FindSoundObject.GetComponent<Game_Sounds>().Player_Hit[Random.Range(0, FindSoundObject.GetComponent<Game_Sounds>().Player_Hit.Length)];
                SceneAudio.GetComponent<AudioSource>().PlayOneShot(Hit);
            }
            // The cooldown restarts even when no damage was dealt.
            DelayAttack = Time.time + AttackTime;
        }
	}
}
