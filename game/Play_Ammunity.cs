/*
 * Drives the ammo counter and reload bar, and derives the current weapon's stats into the shared
 * static Game_Stats. Start finds the player and the sound holder. Then RefreshGun turns the weapon
 * flag and its level into capacity, reload time and damage, refills the magazine and asks
 * Player_Attack to swap the weapon model and sound. FixedUpdate watches Gun_cur_Ammunity, which
 * Player_Attack lowers per shot; at zero it runs a timed reload and refills the magazine.
 */
using UnityEngine;
using UnityEngine.UI;

public class Play_Ammunity  : MonoBehaviour {
public GameObject Ammunity;
public GameObject Bar;

private GameObject FindSoundObject;
private GameObject Player;

	void Start () {
      Player = GameObject.FindWithTag("Player");
      FindSoundObject = GameObject.FindWithTag("SoundObject");

      // RefreshGun uses Player and FindSoundObject, so both lookups must come before it.
      RefreshGun();
	}
	
void FixedUpdate () {
       if(Game_Stats.Gun_cur_Ammunity > 0)
       {
        Ammunity.GetComponent<Text>().text = Game_Stats.Gun_cur_Ammunity.ToString() + "/" + Game_Stats.Gun_Ammunity.ToString();
        Bar.GetComponent<Image>().fillAmount = Game_Stats.Gun_cur_Ammunity / Game_Stats.Gun_Ammunity; 
       // While ammo remains, the reload deadline is pushed to now plus Gun_Reload on every step,
       // so the countdown effectively starts from the last step that still had ammo.
       Game_Stats.Gun_cur_Reload = Time.time + Game_Stats.Gun_Reload;
       }
       else{
        Ammunity.GetComponent<Text>().text = "Reload";
          if(Game_Stats.Gun_cur_Reload > Time.time)
          {
            // Elapsed reload time: with Gun_Reload 4, a deadline of 10 and Time.time 9, this is 3,
            // so the bar shows 0.75.
            float GunReload = Game_Stats.Gun_Reload - (Game_Stats.Gun_cur_Reload - Time.time); 
            Bar.GetComponent<Image>().fillAmount = GunReload / Game_Stats.Gun_Reload; 
          }
          else{ Bar.GetComponent<Image>().fillAmount = 1f;
                // The refill sends the next step back to the counting branch, so the reload clip
                // below plays once per reload.
                Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity;
                Player.GetComponent<AudioSource>().PlayOneShot(FindSoundObject.GetComponent<Game_Sounds>().Player_Reload);
          }
       }
	}

  public void RefreshGun()
  {
    Game_Stats.Gun_cur_Reload = 0;
    // The blocks are independent ifs, so if several flags are set the last matching block
    // overwrites the others. E.g. FN at level 2 with Parametr_Speed 1 gives 14 rounds, reload
    // 8-2-1=5 and damage Parametr_Damage+3.
    if(Game_Stats.is_FN)
    {
      Game_Stats.DinamicAttack = false;
      Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity = 10 + Game_Stats.is_FN_Level*2;
      Game_Stats.Gun_Reload = 8 - Game_Stats.is_FN_Level - Game_Stats.Parametr_Speed;
      Game_Stats.Gun_Damage = Game_Stats.Parametr_Damage + 1 + Game_Stats.is_FN_Level;
    }
    if(Game_Stats.is_Glock)
    {
      Game_Stats.DinamicAttack = false;
      Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity = 10 + Game_Stats.is_Glock_Level*3;
      Game_Stats.Gun_Reload = 7 - Game_Stats.is_Glock_Level - Game_Stats.Parametr_Speed;
      Game_Stats.Gun_Damage = Game_Stats.Parametr_Damage + 1 + Game_Stats.is_Glock_Level;
    }
    if(Game_Stats.is_Storm)
    {
      Game_Stats.DinamicAttack = true;
      Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity = 10 + Game_Stats.is_Storm_Level*4;
      Game_Stats.Gun_Reload = 6 - Game_Stats.is_Storm_Level - Game_Stats.Parametr_Speed;
      Game_Stats.Gun_Damage = Game_Stats.Parametr_Damage + 2 + Game_Stats.is_Storm_Level;
    }
    if(Game_Stats.is_Magnum)
    {
      Game_Stats.DinamicAttack = false;
      Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity = 4 + Game_Stats.is_Magnum_Level;
      Game_Stats.Gun_Reload = 2 + Game_Stats.is_Magnum_Level - Game_Stats.Parametr_Speed;
      Game_Stats.Gun_Damage = Game_Stats.Parametr_Damage + 3 + Game_Stats.is_Magnum_Level;
    }
    if(Game_Stats.is_DesertEagle)
    {
      Game_Stats.DinamicAttack = false;
      Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity = 5 + Game_Stats.is_DesertEagle_Level*2;
      Game_Stats.Gun_Reload = 3 + Game_Stats.is_DesertEagle_Level - Game_Stats.Parametr_Speed;
      Game_Stats.Gun_Damage = Game_Stats.Parametr_Damage + 4 + Game_Stats.is_DesertEagle_Level;
    }
    if(Game_Stats.is_Uzi)
    {
      Game_Stats.DinamicAttack = true;
      Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity = 15 + Game_Stats.is_Uzi_Level*5;
      Game_Stats.Gun_Reload = 4 + Game_Stats.is_Uzi_Level - Game_Stats.Parametr_Speed;
      Game_Stats.Gun_Damage = Game_Stats.Parametr_Damage + 1 + Game_Stats.is_Uzi_Level;
    }
    if(Game_Stats.is_AssaultRifle)
    {
      Game_Stats.DinamicAttack = true;
      Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity = 10 + Game_Stats.is_AssaultRifle_Level*10;
      Game_Stats.Gun_Reload = 10 - Game_Stats.is_AssaultRifle_Level - Game_Stats.Parametr_Speed;
      Game_Stats.Gun_Damage = Game_Stats.Parametr_Damage + 1 + Game_Stats.is_AssaultRifle_Level;
    }
    if(Game_Stats.is_SteyrAUG)
    {
      Game_Stats.DinamicAttack = true;
      Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity = 15 + Game_Stats.is_SteyrAUG_Level*5;
      Game_Stats.Gun_Reload = 5 + Game_Stats.is_SteyrAUG_Level - Game_Stats.Parametr_Speed;
      Game_Stats.Gun_Damage = Game_Stats.Parametr_Damage + 2 + Game_Stats.is_SteyrAUG_Level*2;
    }
    if(Game_Stats.is_DSR)
    {
      Game_Stats.DinamicAttack = false;
      Game_Stats.Gun_cur_Ammunity = Game_Stats.Gun_Ammunity = Game_Stats.is_DSR_Level*4;
      Game_Stats.Gun_Reload = 10 + Game_Stats.is_DSR_Level*2 - Game_Stats.Parametr_Speed;
      Game_Stats.Gun_Damage = Game_Stats.Parametr_Damage + 5 + Game_Stats.is_DSR_Level*5;
    }
    // Reload time is held to at least 1: Storm at level 5 with Parametr_Speed 2 gives 6-5-2=-1,
    // which is raised to 1.
    if(Game_Stats.Gun_Reload <= 0)
    {
      Game_Stats.Gun_Reload = 1;
    }


    // Runs after the stats are set, so the DinamicAttack value PlayNowGunSound writes for the
    // weapon replaces the one set above.
    Player.GetComponent<Player_Attack>().PlayNowGunSound(FindSoundObject);
  }

} //--------------------------------- class
