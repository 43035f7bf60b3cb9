using UnityEngine;

public class SoundMain : MonoBehaviour {

	public AudioClip audioo;
	// Use this for initialization
	void Awake () {
	}
	
	void OnEnable() {
		audio.PlayOneShot(audioo);
		audio.loop=true;
		print ("doneeeeeeeeeeeeeeeee");
		DontDestroyOnLoad (gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
