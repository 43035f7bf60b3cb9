/*
 * Waits for the first click or touch, then starts the level in one step. It turns on parallax,
 * plays a one-shot start sound, triggers the spawners and starts the level music through
 * Score.instance. The static tap flag blocks repeats until it is cleared elsewhere. Two seconds
 * later the object deactivates itself and re-enables its first child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TappingScript : MonoBehaviour {



    /// <Main> <c> tap</c> represents a bool that indicates whether the screen was touched or not</Main>
  public static bool tap = false;

  public AudioClip monkeyStarMusic;

  public Color[] col;
	// Use this for initialization
	void Start () {
        Gamemanager.instance.bannerView.Destroy();
        
	}

    void OnDisable() {
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0)&&tap==false)
        {
            Controls.ParallaxingTrigger = true;
            GetComponent<AudioSource>().PlayOneShot(monkeyStarMusic);
            Instantiater.callInstantiate();
            InstanTiaterBanana.callInstantiate();
            ObstacleInstantiater.callInstantiate();
            InitiateBird.callInstantiate();
            // The drum obstacle spawner runs only for character 3.
            if (PlayerPrefs.GetInt("currentCharacter") == 3)
            {
                ObstacleGorillaDrum.callInstantiate();
            }
            
           
			tap=true;
			JumpingScript.tapped = true;
			Score.instance.PlayInitialClip();
			transform.GetChild (0).gameObject.SetActive (false);

			StartCoroutine (waiting ());
			

        }
	   
	}

   IEnumerator waiting(){
			yield return new WaitForSeconds (2.0f);
			gameObject.SetActive (false);
			transform.GetChild (0).gameObject.SetActive (true);
	}
}
