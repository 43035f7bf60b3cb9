/*
 * Shows the character face chosen by the saved "currentCharacter" preference. When the saved
 * "purchasedNoAds" value is 1, it also moves the button, head and title onto their placeholder
 * objects. Start stores the static instance and calls SetMainFace once. SetMainFace is public and
 * can be called again to refresh the face.
 */
using UnityEngine;

public class MainFaceScript : MonoBehaviour {
	public GameObject[] mainFaces;
	public GameObject buttonMainPosition;
	public GameObject buttonOriginalPosition;
	public GameObject titleMainPosition;
	public GameObject titleOriginalPosition;
	public GameObject headMainPosition;
	public GameObject HeadOriginalPosition;
	public static MainFaceScript instance;
	// Use this for initialization
	void Start () {
		instance = this;
		SetMainFace ();
	}

	public void OnEnable()
	{
		// Head and title copy both position and scale from their placeholders; the button copies
		// position only.
		if(PlayerPrefs.GetInt ("purchasedNoAds") == 1)
		{
			buttonMainPosition.transform.position = buttonOriginalPosition.transform.position;
			headMainPosition.transform.position = HeadOriginalPosition.transform.position;
			headMainPosition.transform.localScale = HeadOriginalPosition.transform.localScale;
			titleMainPosition.transform.position = titleOriginalPosition.transform.position;
			titleMainPosition.transform.localScale = titleOriginalPosition.transform.localScale;
		}
	}

	public void SetMainFace()
	{
		// Every face except the saved index is switched off first. For example, with four faces
		// and index 2, faces 0, 1 and 3 go off and face 2 is turned on below. An index with no
		// branch below, such as 4 with four faces, leaves every face off.
		DeActivatingOtherFaces (PlayerPrefs.GetInt("currentCharacter"));
		if (PlayerPrefs.GetInt ("currentCharacter") == 0) 
		{
			mainFaces [0].SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("currentCharacter") == 1) 
		{
			mainFaces [1].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("currentCharacter") == 2) 
		{
			mainFaces [2].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("currentCharacter") == 3) 
		{
			mainFaces [3].SetActive (true);
		}
	}
	void DeActivatingOtherFaces(int number)
	{
		for(int i = 0; i < mainFaces.Length;i++)
		{
			if (i != number) {
				mainFaces [i].SetActive (false);
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
