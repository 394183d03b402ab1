using UnityEngine;

public class Enemy_Create : MonoBehaviour {
    public GameObject[] Zombies = new GameObject[2];
    public float delayTime;
    
    private int inGame = 0;
    private float delay;
	
	// Update is called once per frame
	void Update () {
        // In the final stage this branch spawns with no regard to the lastZombie cap, and only it
        // adds deltaTime to delay.
        if (FinalTimer.isFinal){
            if (delay >= delayTime)
            {
                int NumberZombie =  Random.Range(0, Zombies.Length);
                Instantiate(Zombies[NumberZombie], gameObject.transform.position, gameObject.transform.rotation);

                delay = 0;

            }
            else{
                delay += Time.deltaTime;    
            }
        }
        else if (delay >= delayTime)
        {
            // Only spawns made here count toward inGame. Spawning stops once inGame equals
            // Game_Stats.lastZombie.
            if(inGame != Game_Stats.lastZombie)
            {
                int NumberZombie = Random.Range(0, Zombies.Length);
                Instantiate(Zombies[NumberZombie], gameObject.transform.position, gameObject.transform.rotation);
                inGame++;
                delay = 0;
            }
        }
        else
        {
            delay += Time.deltaTime;
        }
    }
}
