using UnityEngine;
using GoogleMobileAds.Api;

public class Gamemanager : MonoBehaviour {
	public static Gamemanager instance;
	/// <Main> <c> bananaPosition </c> is the HUD banana icon that a collected banana flies to </Main>
	public static Transform bananaPosition;
	public Transform bananaIcon;
	public GameObject camera_blur_layer;
	public Camera main_cam;
	public GameObject drum_instruction_form;
	public GameObject resultCard;
	public BannerView bannerView;

	void Awake () {
		instance = this;
		bananaPosition = bananaIcon;
		bannerView = new BannerView ();
		TappingScript.tap = false;
		JumpingScript.banging = false;
		Score.reset ();
	}

	/// <Main> <c> CallGameover </c> stops the run and the spawners, saves the character's bests and shows the result card </Main>
	public static void CallGameover () {
		Controls.ParallaxingTrigger = false;
		Instantiater.instance.StopInstantiating ();
		InstanTiaterBanana.instance.StopInstantiating ();
		ObstacleInstantiater.instance.StopInstantiating ();
		InitiateBird.instance.StopInstantiating ();
		ObstacleGorillaDrum.instance.StopInstantiating ();

		string character = "TBOG".Substring (PlayerPrefs.GetInt ("currentCharacter"), 1);
		if (PlayerPrefs.GetFloat ("metercounter" + character) < Score.meterCounter) {
			PlayerPrefs.SetFloat ("metercounter" + character, Score.meterCounter);
		}
		KeepBest ("bananacounter" + character, Score.bananaCounter);
		KeepBest ("highfivecounter" + character, Score.highFiveCounter);
		KeepBest ("coconutCounter" + character, Score.coconutCounter);
		if (character == "B") {
			KeepBest ("FruitCounterB", Score.fruitCounter);
		}
		instance.resultCard.SetActive (true);
	}

	static void KeepBest (string key, int value) {
		if (PlayerPrefs.GetInt (key) < value) {
			PlayerPrefs.SetInt (key, value);
		}
	}

	/// <Main> <c> DrumInstructionsButton </c> closes the drum instructions, restarts the world and starts the drum banging </Main>
	public void DrumInstructionsButton () {
		drum_instruction_form.SetActive (false);
		camera_blur_layer.SetActive (false);
		main_cam.enabled = false;
		JumpingScript.instance.transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = true;
		JumpingScript.instance.transform.GetChild (2).GetComponent<MeshRenderer> ().enabled = true;
		Controls.ParallaxingTrigger = true;
		Instantiater.callInstantiate ();
		InstanTiaterBanana.callInstantiate ();
		ObstacleInstantiater.callInstantiate ();
		InitiateBird.callInstantiate ();
		ObstacleGorillaDrum.callInstantiate ();
		JumpingScript.instance.DrumMovement ();
	}
}
