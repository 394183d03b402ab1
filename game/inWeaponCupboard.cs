/*
 * Runs the weapon cupboard screen, where the player picks which owned gun to carry. Refresh shows
 * each gun whose level in Game_Stats is at least 1 and writes its damage, capacity and reload
 * values, computed from the gun's level and the shared Parametr_Damage and Parametr_Speed. Each
 * Select_ method clears every gun flag through RestartActiveGun, which also plays the select
 * sound. It then sets the chosen flag and calls Play_Ammunity.RefreshGun on SetRefreshGun. Close
 * plays the closing animations and resets two Game_Stats flags, as inPhone.Close does.
 */
using UnityEngine;
using UnityEngine.UI;

public class inWeaponCupboard : MonoBehaviour 
{
	public GameObject Shadow;
	public GameObject CircleCollider;
	public GameObject InPlay;
	
	/// <summary>
	/// Cupboard entries, each needing children Damage/Text, Capacity/Text and Reload/Text for
	/// Refresh to fill in. Gun_FN is handled like the others here, but inPhone has no Buy method
	/// for it.
	/// </summary>
	public GameObject Gun_FN;
	public GameObject Gun_Glock;
	public GameObject Gun_Storm;
	public GameObject Gun_Magnum;
	public GameObject Gun_Desert;
	public GameObject Gun_UZI;
	public GameObject Gun_AssaultRifle;
	public GameObject Gun_SteyrAUG;
	public GameObject Gun_DSR;
	
	/// <summary>
	/// SelectSound holds the Player_Reload clip, played through SceneSound on every selection.
	/// </summary>
	private AudioClip SelectSound;
	private GameObject SceneSound;
	
	/// <summary>
	/// Object carrying the Play_Ammunity component that every Select_ method calls after changing
	/// the active gun.
	/// </summary>
	public GameObject SetRefreshGun;
	
	// Use this for initialization
	void Start () 
	{
		// Like inPhone.Start, this needs objects tagged SoundObject and OtherSound, or the lookups
		// return null and Start throws.
		SelectSound = GameObject.FindGameObjectWithTag("SoundObject").GetComponent<Game_Sounds>().Player_Reload;
		SceneSound  = GameObject.FindGameObjectWithTag("OtherSound");

		
		Refresh();
	}
	
	
	
	public void Close()
	{
		// Unlike inPhone.Close, no info panels are hidden here; only the animations, the collider
		// and the two Game_Stats flags change.
		gameObject.GetComponent<Animator>().Play("inWeapon cupboard_Off");
		Shadow.GetComponent<Animator>().Play("Shadow_Off");
		InPlay.GetComponent<Animator>().Play("inPlay_On");
		CircleCollider.GetComponent<CircleCollider2D>().enabled = true;
		
		Game_Stats.IsMovementPlayer = false;
		Refresh();
		Game_Stats.IsNOTAttack = false;
	}
	

	
	/// <summary>
	/// Refresh only activates entries and never deactivates one. A gun that was shown keeps its
	/// entry and last written values even if its level later reads 0.
	/// </summary>
	public void Refresh()
	{
		// Gun_FN
		if(Game_Stats.is_FN_Level >= 1)
		{
			// FN damage is Parametr_Damage + 1 + level, and capacity is 10 plus 2 per level. With
			// Parametr_Damage 0 at level 1, it shows 2 and 12.
			Gun_FN.transform.FindChild("Damage").FindChild("Text").GetComponent<Text>().text 	= (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_FN_Level).ToString();
			Gun_FN.transform.FindChild("Capacity").FindChild("Text").GetComponent<Text>().text 	= (10 + Game_Stats.is_FN_Level * 2).ToString();
			// Reload falls by 1 per level and per point of Parametr_Speed, and the shown value is
			// at least 1. Level 3 with speed 6 gives -1, which displays as 1.
			int Reload = 8 - Game_Stats.is_FN_Level - Game_Stats.Parametr_Speed;
			if(Reload <= 0)
				Gun_FN.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= "1";
			else
				Gun_FN.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= Reload.ToString();
			
			Gun_FN.SetActive(true);
		}
		
		
		
		
		
		
		// Gun_Glock
		if(Game_Stats.is_Glock_Level >= 1)
		{
			// Glock at level 1 with both parameters at 0 shows damage 2, capacity 13 and reload 6.
			Gun_Glock.transform.FindChild("Damage").FindChild("Text").GetComponent<Text>().text 	= (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_Glock_Level).ToString();
			Gun_Glock.transform.FindChild("Capacity").FindChild("Text").GetComponent<Text>().text 	= (10 + Game_Stats.is_Glock_Level * 3).ToString();
			int Reload = 7 - Game_Stats.is_Glock_Level  - Game_Stats.Parametr_Speed;
			if(Reload <= 0)
				Gun_Glock.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= "1";
			else
				Gun_Glock.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= Reload.ToString();
			
			Gun_Glock.SetActive(true);
		}
			
		// Gun_Storm
		if(Game_Stats.is_Storm_Level >= 1)
		{
			Gun_Storm.transform.FindChild("Damage").FindChild("Text").GetComponent<Text>().text 	= (Game_Stats.Parametr_Damage + 2 + Game_Stats.is_Storm_Level).ToString();
			Gun_Storm.transform.FindChild("Capacity").FindChild("Text").GetComponent<Text>().text 	= (10 + Game_Stats.is_Storm_Level * 4).ToString();
			int Reload = 6 - Game_Stats.is_Storm_Level  - Game_Stats.Parametr_Speed;
			if(Reload <= 0)
				Gun_Storm.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= "1";
			else
				Gun_Storm.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= Reload.ToString();
			
			Gun_Storm.SetActive(true);
		}
			
		// Gun_Magnum
		if(Game_Stats.is_Magnum_Level >= 1)
		{
			Gun_Magnum.transform.FindChild("Damage").FindChild("Text").GetComponent<Text>().text 	= (Game_Stats.Parametr_Damage + 3 + Game_Stats.is_Magnum_Level).ToString();
			Gun_Magnum.transform.FindChild("Capacity").FindChild("Text").GetComponent<Text>().text 	= (4 + Game_Stats.is_Magnum_Level).ToString();
			// For Magnum, Desert Eagle, UZI, SteyrAUG and DSR, the level is added to the reload
			// value, so upgrading them raises it. Magnum at level 2 with speed 1 shows 3.
			int Reload = 2 + Game_Stats.is_Magnum_Level - Game_Stats.Parametr_Speed;
			if(Reload <= 0)
				Gun_Magnum.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= "1";
			else
				Gun_Magnum.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= Reload.ToString();
			
			Gun_Magnum.SetActive(true);
		}
			
			
			
		// Gun_Desert
		if(Game_Stats.is_DesertEagle_Level >= 1)
		{
			Gun_Desert.transform.FindChild("Damage").FindChild("Text").GetComponent<Text>().text 	= (Game_Stats.Parametr_Damage + 4 + Game_Stats.is_DesertEagle_Level).ToString();
			Gun_Desert.transform.FindChild("Capacity").FindChild("Text").GetComponent<Text>().text 	= (5 + Game_Stats.is_DesertEagle_Level * 2).ToString();
			int Reload = 3 + Game_Stats.is_DesertEagle_Level - Game_Stats.Parametr_Speed;
			if(Reload <= 0)
				Gun_Desert.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= "1";
			else
				Gun_Desert.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= Reload.ToString();
			
			Gun_Desert.SetActive(true);
		}
			
			
		// Gun_UZI
		if(Game_Stats.is_Uzi_Level >= 1)
		{
			Gun_UZI.transform.FindChild("Damage").FindChild("Text").GetComponent<Text>().text 	= (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_Uzi_Level).ToString();
			Gun_UZI.transform.FindChild("Capacity").FindChild("Text").GetComponent<Text>().text 	= (15 + Game_Stats.is_Uzi_Level * 5).ToString();
			int Reload = 4 + Game_Stats.is_Uzi_Level  - Game_Stats.Parametr_Speed;
			if(Reload <= 0)
				Gun_UZI.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= "1";
			else
				Gun_UZI.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= Reload.ToString();
			
			Gun_UZI.SetActive(true);
		}
			
			
			
		// Gun_AssaultRifle
		if(Game_Stats.is_AssaultRifle_Level >= 1)
		{
			Gun_AssaultRifle.transform.FindChild("Damage").FindChild("Text").GetComponent<Text>().text 	= (Game_Stats.Parametr_Damage + 1 + Game_Stats.is_AssaultRifle_Level).ToString();
			// Assault rifle capacity grows by 10 per level, so level 1 shows 20 and level 2 shows
			// 30.
			Gun_AssaultRifle.transform.FindChild("Capacity").FindChild("Text").GetComponent<Text>().text 	= (10 + Game_Stats.is_AssaultRifle_Level * 10).ToString();
			int Reload = 10 - Game_Stats.is_AssaultRifle_Level  - Game_Stats.Parametr_Speed;
			if(Reload <= 0)
				Gun_AssaultRifle.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= "1";
			else
				Gun_AssaultRifle.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= Reload.ToString();
			
			Gun_AssaultRifle.SetActive(true);
		}
			
			
			
		// Gun_SteyrAUG
		if(Game_Stats.is_SteyrAUG_Level >= 1)
		{
			// SteyrAUG gains 2 damage per level instead of 1.
			Gun_SteyrAUG.transform.FindChild("Damage").FindChild("Text").GetComponent<Text>().text 		= (Game_Stats.Parametr_Damage + 2 + Game_Stats.is_SteyrAUG_Level * 2).ToString();
			Gun_SteyrAUG.transform.FindChild("Capacity").FindChild("Text").GetComponent<Text>().text 	= (15 + Game_Stats.is_SteyrAUG_Level * 5).ToString();
			int Reload = 5 + Game_Stats.is_SteyrAUG_Level  - Game_Stats.Parametr_Speed;
			if(Reload <= 0)
				Gun_SteyrAUG.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= "1";
			else
				Gun_SteyrAUG.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= Reload.ToString();
			
			Gun_SteyrAUG.SetActive(true);
		}
			
			
		// Gun_DSR
		if(Game_Stats.is_DSR_Level >= 1)
		{
			// DSR at level 2 with Parametr_Damage 1 and speed 0 shows damage 16, capacity 8 and
			// reload 14. Its capacity has no base term, so it is 4 per level.
			Gun_DSR.transform.FindChild("Damage").FindChild("Text").GetComponent<Text>().text 	= (Game_Stats.Parametr_Damage + 5 + Game_Stats.is_DSR_Level * 5).ToString();
			Gun_DSR.transform.FindChild("Capacity").FindChild("Text").GetComponent<Text>().text 	= (Game_Stats.is_DSR_Level * 4).ToString();
			int Reload = 10 + Game_Stats.is_DSR_Level * 2 - Game_Stats.Parametr_Speed;
			if(Reload <= 0)
				Gun_DSR.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= "1";
			else
				Gun_DSR.transform.FindChild("Reload").FindChild("Text").GetComponent<Text>().text 	= Reload.ToString();
			
			Gun_DSR.SetActive(true);
		}
	}
	
	
		
	// Gun_FN
	public void Select_FN()
	{
		// RestartActiveGun runs first, so after this call exactly one of the nine is_ flags is
		// true.
		RestartActiveGun();
		Game_Stats.is_FN = true;
		
		// RefreshGun is called after the flag is set, so it runs with the new selection already in
		// Game_Stats.
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun(); // Обновление патрона
	}
	
	
	
	
	// Gun_Glock
	public void Select_Glock()
	{
		RestartActiveGun();
		Game_Stats.is_Glock = true;
		
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun(); // Обновление патрона
	}
	
	
	
	// Gun_Storm
	public void Select_Storm()
	{
		RestartActiveGun();
		Game_Stats.is_Storm = true;
		
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun(); // Обновление патрона
	}
	
	
	// Gun_Magnum
	public void Select_Magnum()
	{
		RestartActiveGun();
		Game_Stats.is_Magnum = true;
		
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun(); // Обновление патрона
	}
	
	
	
	// Gun_Desert
	public void Select_DesertEagle()
	{
		RestartActiveGun();
		Game_Stats.is_DesertEagle = true;
		
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun(); // Обновление патрона
	}
	
	
	
	// Gun_UZI
	public void Select_Uzi()
	{
		RestartActiveGun();
		Game_Stats.is_Uzi = true;
		
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun(); // Обновление патрона
	}
	
	
	
	
	
	// Gun_AssaultRifle
	public void Select_AssaultRifle()
	{
		RestartActiveGun();
		Game_Stats.is_AssaultRifle = true;
		
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun(); // Обновление патрона
	}
	
	
	
	// Gun_SteyrAUG
	public void Select_SteyrAUG()
	{
		RestartActiveGun();
		Game_Stats.is_SteyrAUG = true;
		
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun(); // Обновление патрона
	}
	
	
	// Gun_DSR
	public void Select_DSR()
	{
		RestartActiveGun();
		Game_Stats.is_DSR = true;
		
		// As in every Select_ method, clearing comes first and RefreshGun comes last.
		SetRefreshGun.GetComponent<Play_Ammunity>().RefreshGun(); // Обновление патрона
	}
	
	
	
	
	
	
	/// <summary>
	/// Clears all nine selection flags and plays the select sound. Each Select_ method relies on
	/// this to keep a single gun active, so any new gun flag must also be cleared here.
	/// </summary>
	void RestartActiveGun()
	{
		Game_Stats.is_FN = false;
		
		Game_Stats.is_Glock = false;
		Game_Stats.is_Storm = false;
		Game_Stats.is_Magnum = false;
		Game_Stats.is_DesertEagle = false;
		Game_Stats.is_Uzi = false;
		
		Game_Stats.is_AssaultRifle = false;
		Game_Stats.is_SteyrAUG = false;
		Game_Stats.is_DSR = false;
		
		SceneSound.GetComponent<AudioSource>().PlayOneShot(SelectSound);
		
	}
	
	
}
