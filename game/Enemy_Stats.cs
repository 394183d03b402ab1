/*
 * Rolls each zombie's head sprite, sounds and stats in Start, and plays its hit and death effects.
 * Health, Money and Spares grow with Game_Stats.Night. PlayDead switches off this component,
 * movement, attacks and the collider, so the corpse only plays its death animation.
 */
using UnityEngine;

public class Enemy_Stats : MonoBehaviour {
    public GameObject Head;
    public Sprite[] Heads = new Sprite[8];
    [HideInInspector]
    public int Health;
    [HideInInspector]
    public int Money;
    [HideInInspector]
    public int Spares;
    
    private GameObject GameSound;
    private GameObject SceneSound;
    private AudioClip ZombieHit, ZombieDead;

    // Use this for initialization
    void Start () {
        Head.GetComponent<SpriteRenderer>().sprite = Heads[Random.Range(0, Heads.Length)];

        GameSound = GameObject.FindGameObjectWithTag("SoundObject");
        SceneSound = GameObject.FindGameObjectWithTag("EnemySound");
        ZombieHit = GameSound.GetComponent<Game_Sounds>().Zombie_Hit[Random.Range(0, GameSound.GetComponent<Game_Sounds>().Zombie_Hit.Length)];
        ZombieDead = GameSound.GetComponent<Game_Sounds>().Zombie_Dead[Random.Range(0, GameSound.GetComponent<Game_Sounds>().Zombie_Dead.Length)];

        // This is integer math. Night 5 with a roll of 2 gives 5 * (2 * 5 / 5) = 10, while Night 2
        // with a roll of 1 gives 2 * (2 / 5) = 0.
        Health  = Game_Stats.Night * (Random.Range(1, 4) * Game_Stats.Night / 5);
        Money   = Random.Range(1, Game_Stats.Night * 18);
        Spares  = Random.Range(1, Game_Stats.Night * 4);
        // Every zombie starts on the bottom row at y 2.2, whatever height it was spawned at.
        this.transform.position = new Vector3(transform.position.x, 2.2f, 0);
    }

    public void PlayHit()
    {
        SceneSound.GetComponent<AudioSource>().PlayOneShot(ZombieHit);
    }

    public void PlayDead()
    {
        SceneSound.GetComponent<AudioSource>().PlayOneShot(ZombieDead);
        int NumberDead = Random.Range(1, 4);
        string Dead = "Zombie_Dead_" + NumberDead.ToString();
        GetComponentInChildren<Animator>().speed = 1;
        GetComponentInChildren<Animator>().Play(Dead);
        // Disabling this component also stops Enemy_Move's animation changes, because they check
        // whether it is enabled.
        GetComponent<Enemy_Stats>().enabled = false;
        GetComponent<Enemy_Move>().enabled = false;
        GetComponent<Enemy_Attack>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
    }

}
