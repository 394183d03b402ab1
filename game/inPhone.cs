/*
 * Runs the in-game phone shop. Each Buy_ method reads a price from the item's own label, checks it
 * against Game_Stats.Money, deducts it and raises a level or count in Game_Stats. It then calls
 * Refresh, which redraws the medkit and beer bars and hides the offer of every gun whose level is
 * at least 1, turning that gun's cupboard sprite white. Open_Info_ methods show one description
 * panel at a time through RestartInfo. Close hides the panels, plays the closing animations and
 * clears two Game_Stats flags. Start must run before any purchase, since it caches the sound
 * source and clip the buy methods use.
 */
using UnityEngine;
using UnityEngine.UI;

public class inPhone : MonoBehaviour 
{
	
	/// <summary>
	/// Shadow, CircleCollider and InPlay are used only by Close, which plays their animations and
	/// re-enables the collider's CircleCollider2D.
	/// </summary>
	public GameObject Shadow;
	public GameObject CircleCollider;
	public GameObject InPlay;
	
	/// <summary>
	/// Shop entries for the guns. Each needs a child Money/Text whose text is the price and a named
	/// Panel_ child for its info. Each entry is deactivated once the gun is owned.
	/// </summary>
	public GameObject Gun_Glock;
	public GameObject Gun_Storm;
	public GameObject Gun_Magnum;
	public GameObject Gun_Desert;
	public GameObject Gun_UZI;
	public GameObject Gun_AssaultRifle;
	public GameObject Gun_SteyrAUG;
	public GameObject Gun_DSR;
	
	/// <summary>
	/// Consumable shop entries. They are read for their Money/Text price and their info panel, but
	/// unlike the gun entries they are never hidden.
	/// </summary>
	public GameObject Medikomend;
	public GameObject Beer;
	
	
	/// <summary>
	/// Image fills showing stock as a fraction of 10, set only by Refresh.
	/// </summary>
	public GameObject LineMedikomend;
	public GameObject LineBeer;
	
	
	/// <summary>
	/// Labels showing the raw medkit and beer counts, written alongside the bars in Refresh.
	/// </summary>
	public GameObject TextMedikomend;
	public GameObject TextBeer;
	
	/// <summary>
	/// Gun sprites in the weapon cupboard. Setting one white marks the gun as owned; both the buy
	/// methods and Refresh apply it.
	/// </summary>
	public GameObject inWC_Gun_Glock;
	public GameObject inWC_Gun_Storm;
	public GameObject inWC_Gun_Magnum;
	public GameObject inWC_Gun_Desert;
	public GameObject inWC_Gun_UZI;
	public GameObject inWC_Gun_AssaultRifle;
	public GameObject inWC_Gun_SteyrAUG;
	public GameObject inWC_Gun_DSR;
	
	/// <summary>
	/// Both are cached once in Start. Every successful purchase plays BuySound through SceneSound's
	/// AudioSource.
	/// </summary>
	private  AudioClip BuySound;
	private  GameObject SceneSound;
	
	// Use this for initialization
	void Start () 
	{
		// FindGameObjectWithTag returns null when no object carries the tag. The scene therefore
		// needs objects tagged SoundObject and OtherSound, or Start throws here.
		BuySound 	= GameObject.FindGameObjectWithTag("SoundObject").GetComponent<Game_Sounds>().Button_Phone;
		SceneSound  = GameObject.FindGameObjectWithTag("OtherSound");
		
		// Refresh here brings the shop display in line with whatever Game_Stats already holds when
		// the scene starts.
		Refresh();
	}
	
	
	
	public void Close()
	{
		// Info panels are hidden first so that none is still open the next time the phone is
		// shown.
		RestartInfo();
		
		gameObject.GetComponent<Animator>().Play("inPhone_Off");
		Shadow.GetComponent<Animator>().Play("Shadow_Off");
		InPlay.GetComponent<Animator>().Play("inPlay_On");
		CircleCollider.GetComponent<CircleCollider2D>().enabled = true;
		
		// These Game_Stats flags are reset to false on close. Nothing in this class sets them to
		// true.
		Game_Stats.IsMovementPlayer = false;
		Refresh();
		Game_Stats.IsNOTAttack = false;
	}
	
	public void Refresh()
	{
		// Stock is drawn as a fraction of 10. The float cast keeps the division from truncating,
		// so 4 medkits give 0.4 rather than 0. The buy methods stop at 10, which keeps the fill at
		// most 1.
		LineMedikomend.GetComponent<Image>().fillAmount = (float)Game_Stats.Medikomends / 10;
		TextMedikomend.GetComponent<Text>().text  		= Game_Stats.Medikomends.ToString();
		
		LineBeer.GetComponent<Image>().fillAmount 		= (float)Game_Stats.Beers / 10;
		TextBeer.GetComponent<Text>().text  			= Game_Stats.Beers.ToString();
		
		// Each check only hides an owned gun's offer and whitens its sprite. Refresh never
		// re-shows an offer, so an entry stays hidden even if its level later reads 0.
		if(Game_Stats.is_Glock_Level >= 1)
		{
			inWC_Gun_Glock.GetComponent<SpriteRenderer>().color = Color.white;
			Gun_Glock.SetActive(false);
		}
		if(Game_Stats.is_Storm_Level >= 1)
		{
			inWC_Gun_Storm.GetComponent<SpriteRenderer>().color = Color.white;
			Gun_Storm.SetActive(false);
		}
		if(Game_Stats.is_Magnum_Level >= 1)
		{
			inWC_Gun_Magnum.GetComponent<SpriteRenderer>().color = Color.white;
			Gun_Magnum.SetActive(false);
		}
		if(Game_Stats.is_DesertEagle_Level >= 1)
		{
			inWC_Gun_Desert.GetComponent<SpriteRenderer>().color = Color.white;
			Gun_Desert.SetActive(false);
		}
		if(Game_Stats.is_Uzi_Level >= 1)
		{
			inWC_Gun_UZI.GetComponent<SpriteRenderer>().color = Color.white;
			Gun_UZI.SetActive(false);
		}
		if(Game_Stats.is_AssaultRifle_Level >= 1)
		{
			inWC_Gun_AssaultRifle.GetComponent<SpriteRenderer>().color = Color.white;
			Gun_AssaultRifle.SetActive(false);
		}
		if(Game_Stats.is_SteyrAUG_Level >= 1)
		{
			inWC_Gun_SteyrAUG.GetComponent<SpriteRenderer>().color = Color.white;
			Gun_SteyrAUG.SetActive(false);
		}
		if(Game_Stats.is_DSR_Level >= 1)
		{
			inWC_Gun_DSR.GetComponent<SpriteRenderer>().color = Color.white;
			Gun_DSR.SetActive(false);
		}
		
		
		
	}
	
	
	
	// Gun_Glock
	public void Buy_Gun_Glock()
	{
		// The price is parsed from the entry's displayed label, so that text must be a plain
		// integer or Convert.ToInt32 throws; changing the label changes the price. With Money 500
		// and a label of 300, the purchase goes through and leaves 200. With Money 200, nothing
		// happens and no sound plays.
		int Cost = System.Convert.ToInt32(Gun_Glock.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			// Buying sets the level to 1 rather than adding to it. The entry is deactivated right
			// after, so this button cannot be pressed a second time.
			Game_Stats.is_Glock_Level = 1;
			
			inWC_Gun_Glock.GetComponent<SpriteRenderer>().color = Color.white;
			
			Gun_Glock.SetActive(false);
			Refresh();
		}
	}
	
	
	// Gun_Storm
	public void Buy_Gun_Storm()
	{
		
		// Same flow as Buy_Gun_Glock, setting is_Storm_Level.
		int Cost = System.Convert.ToInt32(Gun_Storm.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			Game_Stats.is_Storm_Level = 1;
			
			inWC_Gun_Storm.GetComponent<SpriteRenderer>().color = Color.white;
			
			Gun_Storm.SetActive(false);
			Refresh();
		}
	}
	
	
	// Gun_Magnum
	public void Buy_Gun_Magnum()
	{
		
		int Cost = System.Convert.ToInt32(Gun_Magnum.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			Game_Stats.is_Magnum_Level = 1;
			
			inWC_Gun_Magnum.GetComponent<SpriteRenderer>().color = Color.white;
			
			Gun_Magnum.SetActive(false);
			Refresh();
		}
	}
	
	
	
	// Gun_Desert
	public void Buy_Gun_Desert()
	{
		// Same flow as Buy_Gun_Glock; note that this gun's stat is named is_DesertEagle_Level.
		int Cost = System.Convert.ToInt32(Gun_Desert.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			Game_Stats.is_DesertEagle_Level = 1;
			
			inWC_Gun_Desert.GetComponent<SpriteRenderer>().color = Color.white;
			
			Gun_Desert.SetActive(false);
			Refresh();
		}
	}
	
	
	
	// Gun_UZI
	public void Buy_Gun_UZI()
	{
		
		int Cost = System.Convert.ToInt32(Gun_UZI.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			Game_Stats.is_Uzi_Level = 1;
			
			inWC_Gun_UZI.GetComponent<SpriteRenderer>().color = Color.white;
			
			Gun_UZI.SetActive(false);
			Refresh();
		}
	}
	
	
	
	
	// Gun_AssaultRifle
	public void Buy_Gun_AssaultRifle()
	{
		int Cost = System.Convert.ToInt32(Gun_AssaultRifle.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			Game_Stats.is_AssaultRifle_Level = 1;
			
			inWC_Gun_AssaultRifle.GetComponent<SpriteRenderer>().color = Color.white;
			
			Gun_AssaultRifle.SetActive(false);
			Refresh();
		}
	}
	
	
	// Gun_SteyrAUG
	public void Buy_Gun_SteyrAUG()
	{
		int Cost = System.Convert.ToInt32(Gun_SteyrAUG.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			Game_Stats.is_SteyrAUG_Level = 1;
			
			inWC_Gun_SteyrAUG.GetComponent<SpriteRenderer>().color = Color.white;
			
			Gun_SteyrAUG.SetActive(false);
			Refresh();
		}
	}
	
	
	// Gun_DSR
	public void Buy_Gun_DSR()
	{
		// Same flow as Buy_Gun_Glock, setting is_DSR_Level.
		int Cost = System.Convert.ToInt32(Gun_DSR.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			Game_Stats.is_DSR_Level = 1;
			
			inWC_Gun_DSR.GetComponent<SpriteRenderer>().color = Color.white;
			
			Gun_DSR.SetActive(false);
			Refresh();
		}
	}
	
	
	
	
	
	// Medikomend
	public void Buy_Medikomends()
	{
		// Medkits are bought one at a time while the count is below 10, so the purchase that
		// reaches 10 is the last. At 10, a press does nothing and plays no sound.
		int Cost = System.Convert.ToInt32(Medikomend.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost && Game_Stats.Medikomends < 10)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			Game_Stats.Medikomends++;
			
			Refresh();
		}
	}
	
	// Beer
	public void Buy_Beers()
	{
		// Same price parsing and cap of 10 as medkits, applied to Beers.
		int Cost = System.Convert.ToInt32(Beer.transform.FindChild("Money").FindChild("Text").GetComponent<Text>().text);
		
		if(Game_Stats.Money >= Cost && Game_Stats.Beers < 10)
		{
			SceneSound.GetComponent<AudioSource>().PlayOneShot(BuySound);
			
			Game_Stats.Money -= Cost;
			Game_Stats.Beers++;
			
			Refresh();
		}
	}
	
	
	
	
	// Gun_Glock
	public void Open_Info_Glock()
	{
		// Each Open_Info_ method clears every panel first, so at most one info panel is visible at
		// once. The panel is found by its exact child name, which must match the hierarchy.
		RestartInfo();
		Gun_Glock.transform.FindChild("Panel_Glock").gameObject.SetActive(true);
	}
	
	// Gun_Storm
	public void Open_Info_Storm()
	{
		RestartInfo();
		Gun_Storm.transform.FindChild("Panel_Storm").gameObject.SetActive(true);
	}
	
	// Gun_Magnum
	public void Open_Info_Magnum()
	{
		RestartInfo();
		Gun_Magnum.transform.FindChild("Panel_Magnum").gameObject.SetActive(true);
	}
	
	
	// Gun_Desert
	public void Open_Info_Desert()
	{
		RestartInfo();
		Gun_Desert.transform.FindChild("Panel_DesertEagle").gameObject.SetActive(true);
	}
	
	
	// Gun_UZI
	public void Open_Info_UZI()
	{
		RestartInfo();
		Gun_UZI.transform.FindChild("Panel_UZI").gameObject.SetActive(true);
	}
	
	
	
	// Gun_AssaultRifle
	public void Open_Info_AssaultRifle()
	{
		RestartInfo();
		Gun_AssaultRifle.transform.FindChild("Panel_AssaultRifle").gameObject.SetActive(true);
	}
	
	// Gun_SteyrAUG
	public void Open_Info_SteyrAUG()
	{
		RestartInfo();
		Gun_SteyrAUG.transform.FindChild("Panel_SteyrAUG").gameObject.SetActive(true);
	}
	
	// Gun_DSR
	public void Open_Info_DSR()
	{
		RestartInfo();
		Gun_DSR.transform.FindChild("Panel_DSR").gameObject.SetActive(true);
	}
	
	
	
	// Medikomend
	public void Open_Info_Medicines()
	{
		RestartInfo();
		// The consumable panels use their own names, Panel_Medicines and Panel_Beers, which differ
		// from the field names.
		Medikomend.transform.FindChild("Panel_Medicines").gameObject.SetActive(true);
	}
	
	// Beer
	public void Open_Info_Beers()
	{
		RestartInfo();
		Beer.transform.FindChild("Panel_Beers").gameObject.SetActive(true);
	}
	
	
	
	
	
	
	/// <summary>
	/// Hides all ten info panels by name, including those under gun entries that are already
	/// deactivated. If a child name is missing, Find returns null and the SetActive call throws.
	/// </summary>
	void RestartInfo()
	{
		// Gun_Glock
		Gun_Glock.transform.FindChild("Panel_Glock").gameObject.SetActive(false);
			
		// Gun_Storm
		Gun_Storm.transform.FindChild("Panel_Storm").gameObject.SetActive(false);
			
		// Gun_Magnum
		Gun_Magnum.transform.FindChild("Panel_Magnum").gameObject.SetActive(false);
			
		// Gun_Desert
		Gun_Desert.transform.FindChild("Panel_DesertEagle").gameObject.SetActive(false);
			
		// Gun_UZI
		Gun_UZI.transform.FindChild("Panel_UZI").gameObject.SetActive(false);
			
			
		// Gun_AssaultRifle
		Gun_AssaultRifle.transform.FindChild("Panel_AssaultRifle").gameObject.SetActive(false);
			
		// Gun_SteyrAUG
		Gun_SteyrAUG.transform.FindChild("Panel_SteyrAUG").gameObject.SetActive(false);
			
		// Gun_DSR
		Gun_DSR.transform.FindChild("Panel_DSR").gameObject.SetActive(false);
		
		
		// Medikomend
		Medikomend.transform.FindChild("Panel_Medicines").gameObject.SetActive(false);
		
		// Beer
		Beer.transform.FindChild("Panel_Beers").gameObject.SetActive(false);
		
	}
	
	
}
