/*
 * Counts down 600 seconds of the final stage. Start sets the static isFinal, which lets
 * Enemy_Create spawn without a cap. Update publishes the remaining seconds in TimerLine and
 * enables Fade_Win when time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalTimer : MonoBehaviour {
    public GameObject FadeWin;
    public static bool isFinal = false;

    private float NewTime;
    private float TimerOut = 10 * 60;
    public static float TimerLine;
	// Use this for initialization
	void Start () {
        isFinal = true;
        NewTime = Time.time + TimerOut;
        TimerLine = TimerOut;
	}
	// Update is called once per frame
	void Update () {
        if (NewTime <= Time.time) FadeWin.GetComponent<Fade_Win>().enabled = true;
        TimerLine = NewTime - Time.time;
    }

}
