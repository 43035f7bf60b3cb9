/*
 * Draws a bar by clipping a sprite at the shared static offset barDisplay; Start resets that
 * offset, publishes the static instance and draws once.
 */
using UnityEngine;

public class Healthbar : MonoBehaviour
{

    public static bool HighFiveCall;

    public tk2dClippedSprite progressBarFull;
	public static float barDisplay; // current progress
    public static Healthbar instance;


	// Use this for initialization
	void Start () 
	{
        barDisplay = -0.95f;
        instance = this;
		UpdateProgressBar();
	}

    public void UpdateProgressBar()
    {
        // The clip spans x from barDisplay to barDisplay + 1, so the starting -0.95 reaches only
        // to 0.05.
        progressBarFull.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(barDisplay, 0, 1f, 1f);
     
    }
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void animateProgressBar()
    {
        if(!GetComponent<Animation>().isPlaying){
            GetComponent<Animation>().Play("OnScreenHighFive");
        }
    }
}
