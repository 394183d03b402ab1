/*
 * Aims and fires the player's weapon and swaps its model. Update rotates RotatePoint toward the
 * cursor within a clamped arc, mirrored for the left half of the screen. It then spawns bullets
 * from the muzzle point AttackZone: one per click when Game_Stats.DinamicAttack is false, or a
 * stream while the button is held otherwise, each shot costing one round of Gun_cur_Ammunity.
 * PlayNowGunSound, called from Play_Ammunity.RefreshGun, replaces the held weapon object, picks
 * its firing clip and sets AttackZone, so it must run before Update gets past the IsNOTAttack
 * check.
 */
using UnityEngine;
public class Player_Attack : MonoBehaviour {
public GameObject RotatePoint;
public Rigidbody2D Bullet;
 

public GameObject SetGun;
public GameObject Weapon_FN;
public GameObject Weapon_Glock;
public GameObject Weapon_Storm;
public GameObject Weapon_Magnum;
public GameObject Weapon_DesertEagle;
public GameObject Weapon_Uzi;
public GameObject Weapon_AssaultRifl;
public GameObject Weapon_SteyrAUG;
public GameObject Weapon_DSR;
public GameObject GunLight;
/// <summary>
/// Time gathered since the last automatic shot; it only grows while the button is held.
/// </summary>
private float delayAttack;
/// <summary>
/// Aim angle from the latest Update, before clamping; it decides whether a shot uses the cursor
/// offset or a fixed direction.
/// </summary>
private float _rot;
public static bool isFlip;

GameObject SoundObject;
/// <summary>
/// Clip played for each shot; copied from SetGunSound at the end of PlayNowGunSound.
/// </summary>
AudioClip NowGunSound;
AudioClip SetGunSound;
/// <summary>
/// Muzzle child of the current weapon object, assigned only by PlayNowGunSound.
/// </summary>
GameObject AttackZone;

	void Start () {
    SoundObject = GameObject.FindWithTag("SoundObject");
	}
	
	
	void Update () {

  // Returns before any aiming, so neither the weapon rotation nor firing changes while the flag is
  // set.
  if(Game_Stats.IsNOTAttack){return;}
    
   
  // Sampled once so the aim branch and the firing branch use the same screen half.
  float mouseX = Input.mousePosition.x;
  Vector3 targetDir = Camera.main.ScreenToWorldPoint(Input.mousePosition) - RotatePoint.transform.position;
  targetDir.Normalize();


if(Input.mousePosition.x > Screen.width/ 2)   // ПРАВО
{
  // Angle in degrees from the positive x axis. Inside (-42.5, 5) the rotation is its negation;
  // above 5 it sticks at -5, and otherwise at 42.5. E.g. a cursor 30° up gives -5, and one 20°
  // down gives 20.
  float _angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;
  _rot = _angle;

  if(_angle > -42.5 && _angle < 5)
  RotatePoint.transform.rotation = Quaternion.AngleAxis(-_angle, Vector3.forward);
  else if(_angle > 5){RotatePoint.transform.rotation = Quaternion.AngleAxis(-5, Vector3.forward);}
  else{RotatePoint.transform.rotation = Quaternion.AngleAxis(42.5f, Vector3.forward);}
}else{                                    //ЛЕВО
  // Negating x measures the angle from the left-pointing direction, so a cursor straight left
  // gives 0 and the same clamp as the right side applies.
  float _angle = Mathf.Atan2(targetDir.y, -targetDir.x) * Mathf.Rad2Deg;
  _rot = _angle;
            
           if(_angle > -42.5 && _angle < 5)
           RotatePoint.transform.rotation = Quaternion.AngleAxis(-_angle, Vector3.forward);
           else if(_angle > 5){RotatePoint.transform.rotation = Quaternion.AngleAxis(-5, Vector3.forward);}
           else{RotatePoint.transform.rotation = Quaternion.AngleAxis(42.5f, Vector3.forward);}
}



// Read before the ammo check, so AttackZone must be set even when the magazine is empty.
Vector3 AttackZone_Pos = AttackZone.transform.position;

if(Game_Stats.Gun_cur_Ammunity > 0)
{
  if(!Game_Stats.DinamicAttack)
  {
      // GetMouseButtonDown is true only on the frame of the press, so holding the button fires
      // once.
      if (Input.GetMouseButtonDown (0)) {

                                     if(mouseX > Screen.width/ 2)
                                     {
                                       Rigidbody2D bulletInst = Instantiate (Bullet, AttackZone_Pos, Quaternion.identity);
                                       bulletInst.GetComponent<Player_Patron_Damage>().playerScale = gameObject.transform;

                                        // Screen-space offset from the muzzle to the cursor. When
                                        // the aim angle was outside the clamped arc, it is
                                        // replaced by a fixed offset: (75,5) above, (75,-85)
                                        // below, with x negated on the left side.
                                        Vector3 mousePos = Input.mousePosition - Camera.main.WorldToScreenPoint(AttackZone_Pos);
                                         if(_rot > -42.5 && _rot < 5)
                                         {}
                                         else if(_rot > 5)
                                         {
                                          mousePos = new Vector3(75,5, mousePos.z);
                                         }
                                         else{
                                          mousePos = new Vector3(75,-85,mousePos.z);
                                         }

                                       // LookAt takes the offset as its target point; the bullet
                                       // is then pushed along its resulting forward axis with a
                                       // small force.
                                       bulletInst.transform.LookAt(mousePos);
                                       var forward = bulletInst.transform.forward;

                                       bulletInst.AddForce(forward * 0.06f);
                                       instantGunLight(AttackZone_Pos);
                                       GetComponent<AudioSource>().PlayOneShot(NowGunSound);
                                     }
                                     else
                                     {
                                       Rigidbody2D bulletInst = Instantiate (Bullet, AttackZone_Pos, Quaternion.identity);
                                       bulletInst.GetComponent<Player_Patron_Damage>().playerScale = gameObject.transform;

                                       Vector3 mousePos = Input.mousePosition - Camera.main.WorldToScreenPoint(AttackZone_Pos);

                                         if(_rot > -42.5 && _rot < 5)
                                         {}
                                         else if(_rot > 5)
                                         {
                                          mousePos = new Vector3(-75,5, mousePos.z);
                                         }
                                         else{
                                          mousePos = new Vector3(-75,-85,mousePos.z);
                                         }

                                       bulletInst.transform.LookAt(mousePos);
                                       var forward = bulletInst.transform.forward;

                                       bulletInst.AddForce(forward * 0.06f);
                                       instantGunLight(AttackZone_Pos);
                                       GetComponent<AudioSource>().PlayOneShot(NowGunSound);
                                     }
                                 // One round per click, taken after the bullet is spawned.
                                 Game_Stats.Gun_cur_Ammunity -=1;
    
    
      }}
      else
      {
        // GetMouseButton stays true while the button is held, so automatic weapons fire on every
        // frame the delay allows.
        if(Input.GetMouseButton(0))
        {
          // The delay is only added on frames that do not fire, so at 60 fps it takes six frames
          // to reach 0.1 and the seventh fires: about one shot per 0.117 s. delayAttack keeps its
          // value between presses, so the first shot of a new hold comes once the remainder is
          // made up.
          if(delayAttack >= 0.09f)
          {
            if(mouseX > Screen.width/ 2)
            {
                                       Rigidbody2D bulletInst = Instantiate (Bullet, AttackZone_Pos, Quaternion.identity);
                                       bulletInst.GetComponent<Player_Patron_Damage>().playerScale = gameObject.transform;

                                       Vector3 mousePos = Input.mousePosition - Camera.main.WorldToScreenPoint(AttackZone_Pos);
                                         if(_rot > -42.5 && _rot < 5)
                                         {}
                                         else if(_rot > 5)
                                         {
                                          mousePos = new Vector3(75,5, mousePos.z);
                                         }
                                         else{
                                          mousePos = new Vector3(75,-85,mousePos.z);
                                         }

                                       bulletInst.transform.LookAt(mousePos);
                                       var forward = bulletInst.transform.forward;

                                       bulletInst.AddForce(forward * 0.06f);
                                       instantGunLight(AttackZone_Pos);
                                       GetComponent<AudioSource>().PlayOneShot(NowGunSound);
                                       delayAttack = 0;
                                       
                }
                else
                {
                                       Rigidbody2D bulletInst = Instantiate (Bullet, AttackZone_Pos, Quaternion.identity);
                                       bulletInst.GetComponent<Player_Patron_Damage>().playerScale = gameObject.transform;

                                       Vector3 mousePos = Input.mousePosition - Camera.main.WorldToScreenPoint(AttackZone_Pos);
                                          if(_rot > -42.5 && _rot < 5)
                                         {}
                                         else if(_rot > 5)
                                         {
                                          mousePos = new Vector3(-75,5, mousePos.z);
                                         }
                                         else{
                                          mousePos = new Vector3(-75,-85,mousePos.z);
                                         }
                                       bulletInst.transform.LookAt(mousePos);
                                       var forward = bulletInst.transform.forward;

                                       bulletInst.AddForce(forward * 0.06f);
                                       instantGunLight(AttackZone_Pos);
                                       GetComponent<AudioSource>().PlayOneShot(NowGunSound);
                                       delayAttack = 0;
                                       
                }

                                 // Each automatic shot also takes one round; the counter can reach
                                 // zero mid-hold, which sends the next frame to the empty branch.
                                 Game_Stats.Gun_cur_Ammunity -=1;
          }else
          {
          delayAttack += Time.deltaTime;
          }
        }
        
      }
}
else
{
  // With no rounds left, a click only plays the Player_isReload clip; the refill itself is timed
  // by Play_Ammunity.
  if (Input.GetMouseButtonDown (0)) {
    GetComponent<AudioSource>().PlayOneShot(SoundObject.GetComponent<Game_Sounds>().Player_isReload);
    }
}
  
	}//------ пуля



/// <summary>
/// Sound is the object holding Game_Sounds. Each weapon flag is tested on its own, so several true
/// flags spawn several weapons, and the last one sets the clip and AttackZone.
/// </summary>
public void PlayNowGunSound(GameObject Sound)
{
  // FindWithTag returns null when nothing carries the GUN tag, and reading .gameObject then
  // throws, so one must exist. Destroy is deferred to the end of the frame.
  Destroy(GameObject.FindWithTag("GUN").gameObject);

  if(Game_Stats.is_FN){

  SetGunSound = Sound.GetComponent<Game_Sounds>().Sound_FN;
  GameObject Instant = Instantiate(Weapon_FN, SetGun.transform.position, SetGun.transform.rotation);
  // Parenting makes the new weapon move and rotate with SetGun.
  Instant.transform.parent = SetGun.transform;
  Game_Stats.DinamicAttack = false;

  MirrorScale(Instant);
  // FindChild looks up a direct child named AttackZone; a prefab without one makes this throw.
  GetComponent<Player_Attack>().AttackZone = Instant.transform.FindChild("AttackZone").gameObject;
  }

  if(Game_Stats.is_Glock){

  SetGunSound = Sound.GetComponent<Game_Sounds>().Sound_Glock;
  GameObject Instant = Instantiate(Weapon_Glock, SetGun.transform.position, SetGun.transform.rotation);
  Instant.transform.parent = SetGun.transform;
  Game_Stats.DinamicAttack = false;
  MirrorScale(Instant);
  GetComponent<Player_Attack>().AttackZone = Instant.transform.FindChild("AttackZone").gameObject;
  }

  if(Game_Stats.is_Storm){

  SetGunSound = Sound.GetComponent<Game_Sounds>().Sound_Storm;
  GameObject Instant = Instantiate(Weapon_Storm, SetGun.transform.position, SetGun.transform.rotation);
  Instant.transform.parent = SetGun.transform;
  Game_Stats.DinamicAttack = false;
  MirrorScale(Instant);
  GetComponent<Player_Attack>().AttackZone = Instant.transform.FindChild("AttackZone").gameObject;
  }

  if(Game_Stats.is_Magnum){

  SetGunSound = Sound.GetComponent<Game_Sounds>().Sound_Magnum;
  GameObject Instant = Instantiate(Weapon_Magnum, SetGun.transform.position, SetGun.transform.rotation);
  Instant.transform.parent = SetGun.transform;
  Game_Stats.DinamicAttack = false;
  MirrorScale(Instant);
  GetComponent<Player_Attack>().AttackZone = Instant.transform.FindChild("AttackZone").gameObject;
  }

  if(Game_Stats.is_DesertEagle){

  SetGunSound = Sound.GetComponent<Game_Sounds>().Sound_DesertEagle;
  GameObject Instant = Instantiate(Weapon_DesertEagle, SetGun.transform.position, SetGun.transform.rotation);
  Instant.transform.parent = SetGun.transform;
  Game_Stats.DinamicAttack = false;
  MirrorScale(Instant);
  GetComponent<Player_Attack>().AttackZone = Instant.transform.FindChild("AttackZone").gameObject;
  }

  if(Game_Stats.is_Uzi){

  SetGunSound = Sound.GetComponent<Game_Sounds>().Sound_Uzi;
  GameObject Instant = Instantiate(Weapon_Uzi, SetGun.transform.position, SetGun.transform.rotation);
  Instant.transform.parent = SetGun.transform;
  Game_Stats.DinamicAttack = true;
  MirrorScale(Instant);
  GetComponent<Player_Attack>().AttackZone = Instant.transform.FindChild("AttackZone").gameObject;
  }

  if(Game_Stats.is_AssaultRifle){

  SetGunSound = Sound.GetComponent<Game_Sounds>().Sound_AssaultRift;
  GameObject Instant = Instantiate(Weapon_AssaultRifl, SetGun.transform.position, SetGun.transform.rotation);
  Instant.transform.parent = SetGun.transform;
  Game_Stats.DinamicAttack = true;
  MirrorScale(Instant);
  GetComponent<Player_Attack>().AttackZone = Instant.transform.FindChild("AttackZone").gameObject;
  }

  if(Game_Stats.is_SteyrAUG){

  SetGunSound = Sound.GetComponent<Game_Sounds>().Sound_SteyrAUG;
  GameObject Instant = Instantiate(Weapon_SteyrAUG, SetGun.transform.position, SetGun.transform.rotation);
  Instant.transform.parent = SetGun.transform;
  Game_Stats.DinamicAttack = true;
  MirrorScale(Instant);
  GetComponent<Player_Attack>().AttackZone = Instant.transform.FindChild("AttackZone").gameObject;
  }

  if(Game_Stats.is_DSR){
    Destroy(GameObject.FindWithTag("GUN").gameObject);
  SetGunSound = Sound.GetComponent<Game_Sounds>().Sound_DSR;
  GameObject Instant = Instantiate(Weapon_DSR, SetGun.transform.position, SetGun.transform.rotation);
  Instant.transform.parent = SetGun.transform;
  Game_Stats.DinamicAttack = false;
  MirrorScale(Instant);
  GetComponent<Player_Attack>().AttackZone = Instant.transform.FindChild("AttackZone").gameObject;
  }
// Runs whatever the flags were, so with no weapon flag set the clip from the previous call stays.
NowGunSound = SetGunSound;

}

/// <summary>
/// Flips the spawned object's x scale when the tagged player's x scale is negative: a player at
/// (-1,1,1) turns a weapon scale of 0.5 into -0.5. The player is found by tag on each call.
/// </summary>
void MirrorScale(GameObject obj)
{
Vector3 player = GameObject.FindGameObjectWithTag("Player").transform.localScale;
if(player.x < 0)
{
  obj.transform.localScale = new Vector3(obj.transform.localScale.x * -1, obj.transform.localScale.y, obj.transform.localScale.z);
}

}

/// <summary>
/// Spawns a GunLight copy at the muzzle and schedules its destruction 0.2 s later.
/// </summary>
void instantGunLight(Vector3 pos)
{
 GameObject Light = Instantiate(GunLight, pos, Quaternion.identity);
  Destroy(Light,0.2f);
}



} ////-------------------class
