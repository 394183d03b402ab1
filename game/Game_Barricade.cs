/*
 * Keeps one barricade's sprite, health bar and isDead flag matched to the left or right values
 * stored in Game_Stats. The side is chosen by the GameObject name, and any other name makes every
 * method do nothing. Start restores the look from the stored values, UpdateHealth applies damage
 * from Enemy_Attack, and Upgrade raises the maximum after a level change. Enemy_Move reads isDead
 * to switch its target from the barricade to the player.
 */
using UnityEngine;

public class Game_Barricade : MonoBehaviour {
    public Sprite Empty_Barricade;
    public Sprite[] Barricade_Level_Sprite = new Sprite[10];
    public Transform Bar;
    [HideInInspector]
    public bool isDead;
    
    // Use this for initialization
    void Start () {
        if(this.gameObject.name == "Left_Barricade")
        {
            // Levels start at 1 and the sprite array starts at 0, so level 1 uses element 0.
            this.GetComponent<SpriteRenderer>().sprite = Barricade_Level_Sprite[Game_Stats.Barricade_L_Level - 1];
            if (Game_Stats.Barricade_L_cur_Health <= 0)
            {
                this.GetComponent<SpriteRenderer>().sprite = Empty_Barricade;
                isDead = true;
                Bar.transform.localScale = new Vector3(0, Bar.transform.localScale.y, Bar.transform.localScale.z);
            }
            else
            {
                // The bar's x scale is current health divided by maximum health.
                Bar.transform.localScale = new Vector3(Game_Stats.Barricade_L_cur_Health / Game_Stats.Barricade_L_Health, Bar.transform.localScale.y, Bar.transform.localScale.z);
            }
        }
        if (this.gameObject.name == "Right_Barricade")
        {
            this.GetComponent<SpriteRenderer>().sprite = Barricade_Level_Sprite[Game_Stats.Barricade_R_Level - 1];
            if (Game_Stats.Barricade_R_cur_Health <= 0)
            {
                this.GetComponent<SpriteRenderer>().sprite = Empty_Barricade;
                isDead = true;
                Bar.transform.localScale = new Vector3(0, Bar.transform.localScale.y, Bar.transform.localScale.z);
            }
            else
            {
                Bar.transform.localScale = new Vector3(Game_Stats.Barricade_R_cur_Health / Game_Stats.Barricade_R_Health, Bar.transform.localScale.y, Bar.transform.localScale.z);
            }
        }
    }
    public void UpdateHealth(int Damage)
    {
        if (this.gameObject.name == "Left_Barricade")
        {
            // Health is clamped to 0 when the barricade breaks, so later hits leave it at 0.
            Game_Stats.Barricade_L_cur_Health -= Damage;
            if (Game_Stats.Barricade_L_cur_Health <= 0)
            {
                Game_Stats.Barricade_L_cur_Health = 0;
                this.GetComponent<SpriteRenderer>().sprite = Empty_Barricade;
                isDead = true;
                Bar.transform.localScale = new Vector3(0, Bar.transform.localScale.y, Bar.transform.localScale.z);
            }
            else
            {
                Bar.transform.localScale = new Vector3(Game_Stats.Barricade_L_cur_Health / Game_Stats.Barricade_L_Health, Bar.transform.localScale.y, Bar.transform.localScale.z);
            }
        }
        if (this.gameObject.name == "Right_Barricade")
        {
            Game_Stats.Barricade_R_cur_Health -= Damage;
            if (Game_Stats.Barricade_R_cur_Health <= 0)
            {
                Game_Stats.Barricade_R_cur_Health = 0;
                this.GetComponent<SpriteRenderer>().sprite = Empty_Barricade;
                isDead = true;
                Bar.transform.localScale = new Vector3(0, Bar.transform.localScale.y, Bar.transform.localScale.z);
            }
            else
            {
                Bar.transform.localScale = new Vector3(Game_Stats.Barricade_R_cur_Health / Game_Stats.Barricade_R_Health, Bar.transform.localScale.y, Bar.transform.localScale.z);
            }
        }
    }
    public void Upgrade()
    {
        if (this.gameObject.name == "Left_Barricade") 
        {
            this.GetComponent<SpriteRenderer>().sprite = Barricade_Level_Sprite[Game_Stats.Barricade_L_Level - 1];
            // The caller must already have raised Barricade_L_Level; level 3 gives a maximum of
            // 150. Adding 50 keeps a full barricade full, so 100 of 100 becomes 150 of 150, and
            // lifts a broken one from 0 to 50.
            Game_Stats.Barricade_L_Health = Game_Stats.Barricade_L_Level * 50;
            Game_Stats.Barricade_L_cur_Health += 50;
            // Because current health is now above 0, Refresh restores the bar and sprite and
            // clears isDead.
            Refresh();
        }
        if (this.gameObject.name == "Right_Barricade") {
            this.GetComponent<SpriteRenderer>().sprite = Barricade_Level_Sprite[Game_Stats.Barricade_R_Level - 1];
            Game_Stats.Barricade_R_Health = Game_Stats.Barricade_R_Level * 50;
            Game_Stats.Barricade_R_cur_Health += 50;
            Refresh();
        }
    }
    /// <summary>
    /// Acts only when current health is above 0, so it can revive a broken barricade but never
    /// marks one as broken; only UpdateHealth and Start do that.
    /// </summary>
    public void Refresh()
    {
        if (this.gameObject.name == "Left_Barricade" && Game_Stats.Barricade_L_cur_Health > 0)
        {
            Bar.transform.localScale = new Vector3(Game_Stats.Barricade_L_cur_Health / Game_Stats.Barricade_L_Health, Bar.transform.localScale.y, Bar.transform.localScale.z);
            this.GetComponent<SpriteRenderer>().sprite = Barricade_Level_Sprite[Game_Stats.Barricade_L_Level - 1];
            isDead = false;
        }
        if (this.gameObject.name == "Right_Barricade" && Game_Stats.Barricade_R_cur_Health > 0)
        {
            Bar.transform.localScale = new Vector3(Game_Stats.Barricade_R_cur_Health / Game_Stats.Barricade_R_Health, Bar.transform.localScale.y, Bar.transform.localScale.z);
            this.GetComponent<SpriteRenderer>().sprite = Barricade_Level_Sprite[Game_Stats.Barricade_R_Level - 1];
            isDead = false;
        }
    }
}
