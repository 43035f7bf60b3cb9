/*
 * Drives the end-of-run result card. On enable it copies the Score counters, waits two seconds,
 * shows the card, then reveals each stat bar in turn with a number counting up from zero. A
 * coconut row is added for character 2 and a fruit row for character 1. A mouse press sets the
 * static touched flag, which ends the running count-up, skips the remaining ones and writes every
 * final value at once. It also jumps the button and game-over animations ahead. The buttons appear
 * at the end either way.
 */
using UnityEngine;
using System.Collections;

public class ResultCardBehaviour : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it; OnEnable resets it before the reveal starts.
	/// </summary>
	public static bool touched = false;
	public tk2dTextMesh distance;
	public tk2dTextMesh bananacollected;
	public tk2dTextMesh runtime;
	public tk2dTextMesh highfive;
	public tk2dTextMesh coconutcollected;
	public tk2dTextMesh fruitCollected;
	public GameObject buttons;
	public GameObject scoreCard;
	public GameObject distanceBar;
	public GameObject bananaBar;
	public GameObject runtimeBar;
	public GameObject highFiveBar;
	public GameObject coconutBar;
	public GameObject fruitbar;
	float meterCounter;
	float bananaCounter;
	float timerCounter;
	float highFiveCounter;
	float coconutCounter;
	float fruitCounter;
	public Animation resultSprite;
	

	void OnEnable()
	{
		touched = false;
		StartCoroutine (waiting ());
	}

	/// <summary>
	/// counter is a local copy that climbs by 80 per second whatever the stat, so a limit of 400
	/// takes about 5 s. The mesh's tag picks the format; a mesh with none of these tags never
	/// advances, and the loop then ends only on a touch. A limit of 0 still shows 0 for one frame.
	/// </summary>
	IEnumerator WaitTillCounterZero(float counter, float limit, tk2dTextMesh textDisplay)
	{
		while(counter <= limit)
		{
			if(touched)
			{
				break;
			}
			if(textDisplay.tag == "distance")
			{
				// The custom format keeps the two leading spaces and rounds to a whole number
				// while counting. The final value set afterward shows one decimal.
				textDisplay.text = string.Format ("{0:  0m}", counter);
				counter += 80*Time.deltaTime;
			}
			else if(textDisplay.tag == "bananacollected")
			{
				textDisplay.text = string.Format ("{0:  0}", counter);
				counter += 80*Time.deltaTime;
			}
			else if(textDisplay.tag == "runtime")
			{
				textDisplay.text = string.Format ("{0:  0.0s}", counter);
				counter += 80*Time.deltaTime;
			}
			else if(textDisplay.tag == "scoreHF")
			{
				textDisplay.text = string.Format ("{0:  0}", counter);
				counter += 80*Time.deltaTime;
			}
			else if(textDisplay.tag == "CoconutVal")
			{
				textDisplay.text = string.Format ("{0:  0}", counter);
				counter += 80*Time.deltaTime;
			}
			else if(textDisplay.tag == "DrumGorilla")
			{
				textDisplay.text = string.Format ("{0:  0}", counter);
				counter += 80*Time.deltaTime;
			}
			else if(textDisplay.tag == "FruitBaboon")
			{
				textDisplay.text = string.Format ("{0:  0}", counter);
				counter += 80*Time.deltaTime;
			}
			yield return null;
		}
	}

	IEnumerator waiting()
	{
		// The counters are copied before the wait, so the card shows Score as it was on enable.
		// Update also uses these copies.
		meterCounter = Score.meterCounter;
		bananaCounter = Score.bananaCounter;
		timerCounter = Score.timerCounter;
		highFiveCounter = Score.highFiveCounter;
		coconutCounter = Score.coconutCounter;
		fruitCounter = Score.fruitCounter;
		// A press during this wait still lets the card appear, but every count-up is then skipped.
		yield return new WaitForSeconds (2);
		scoreCard.SetActive (true);
		if (!touched) {
			distanceBar.SetActive (true);
			yield return StartCoroutine (WaitTillCounterZero (0f, meterCounter, distance));
			distance.text = string.Format ("{0:  0.0m}", meterCounter);
		}
		if (!touched) {
			bananaBar.SetActive (true);
			yield return StartCoroutine (WaitTillCounterZero (0f, bananaCounter, bananacollected));
			bananacollected.text = string.Format ("{0:  0}", bananaCounter);
		}
		if (!touched) {
			
			runtimeBar.SetActive (true);
			// The runtime row counts up to 180 minus Score.timerCounter; for example, 45 gives
			// 135.0s.
			yield return StartCoroutine (WaitTillCounterZero (0f, 180.0f - timerCounter, runtime));
			runtime.text = "" + string.Format ("{0:  0.0s}", 180.0f - timerCounter);
		}

		if (!touched) {
			highFiveBar.SetActive (true);
			yield return StartCoroutine (WaitTillCounterZero (0f, highFiveCounter, highfive));
			highfive.text = "" + string.Format ("{0:  0}", highFiveCounter);
		}
		if(PlayerPrefs.GetInt ("currentCharacter") == 2){
			if (!touched) {
				
				coconutBar.SetActive (true);
				yield return StartCoroutine (WaitTillCounterZero (0f, coconutCounter, coconutcollected));
				coconutcollected.text = "" + string.Format ("{0:  0}", coconutCounter);
			}
		}
		if(PlayerPrefs.GetInt ("currentCharacter") == 1)
		{
			if (!touched) {
			fruitbar.SetActive (true);
			yield return StartCoroutine (WaitTillCounterZero (0f, fruitCounter, fruitCollected));
			fruitCollected.text = "" + string.Format ("{0:  0}", fruitCounter);
			}
		}
		buttons.SetActive (true);

	}

	// Use this for initialization
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		// A press writes every final value at once, including the coconut and fruit texts whose
		// bars stay hidden for other characters.
		if (Input.GetMouseButtonDown (0)) 
		{
			touched = true;
			bananacollected.text = string.Format ("{0:  0}", bananaCounter);
			distance.text = string.Format ("{0:  0.0m}", meterCounter);
			runtime.text = "" + string.Format ("{0:  0.0s}", 180.0f - timerCounter);
			highfive.text = "" + string.Format ("{0:  0}", highFiveCounter);
			coconutcollected.text = string.Format ("{0:  0}", coconutCounter);
			fruitCollected.text = string.Format ("{0:  0}", fruitCounter);

			distanceBar.SetActive (true);
			bananaBar.SetActive (true);
			runtimeBar.SetActive (true);
			highFiveBar.SetActive (true);

			buttons.SetActive (true);
			// Setting an AnimationState's time jumps the clip to that point instead of waiting for
			// it to play.
			buttons.GetComponent<Animation> () ["resultScreenButton"].time = 1;
			resultSprite["GameOverAnimation"].time = 3.098f;
			if(PlayerPrefs.GetInt ("currentCharacter") == 2)
			{
				coconutBar.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("currentCharacter") == 1)
			{
				fruitbar.SetActive (true);
			}
		}
	}
}
