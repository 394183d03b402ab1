/*
 * Mirrors the Game_Stats money and spares counts into two UI text labels on every physics step.
 */
using UnityEngine;
using UnityEngine.UI;
public class Play_Resource : MonoBehaviour {
public GameObject Money;
public GameObject Spares;


	void FixedUpdate () {
    Money.GetComponent<Text>().text = Game_Stats.Money.ToString();
    Spares.GetComponent<Text>().text = Game_Stats.Spares.ToString();
	}
}
