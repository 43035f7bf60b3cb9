using UnityEngine;

public class SoundMain : MonoBehaviour {

	public AudioClip audioo;
	// Use this for initialization
	void Awake () {
	}
	
	/// <summary>
	/// This runs on each enable and restarts the clip. DontDestroyOnLoad keeps the music across
	/// scene loads.
	/// </summary>
	void OnEnable() {
		audio.clip = audioo;
		audio.loop=true;
		audio.Play ();
		print ("doneeeeeeeeeeeeeeeee");
		DontDestroyOnLoad (gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
