/*
 * Fills a stats screen from PlayerPrefs each time it is enabled, choosing values by the stored
 * currentCharacter. Characters 0 to 3 read keys ending in T, B, O and G; the fruit row shows only
 * for 1 and the coconut rows only for 2. A missing currentCharacter reads as 0, and missing
 * records show as 0.
 */
using UnityEngine;

public class HighScores : MonoBehaviour
{
	public tk2dTextMesh wins;
	public tk2dTextMesh furthestDistance;
	public tk2dTextMesh mostBananasCollected;
	public tk2dTextMesh quickestFinishTime;
	public tk2dTextMesh biggestComboCollected;
	public tk2dTextMesh biggestHighFives;
	public tk2dTextMesh biggestCoconut;
    public tk2dTextMesh biggestCoconutText;
	public tk2dTextMesh biggestFruitText;
	public tk2dTextMesh biggestFruit;

	// Use this for initialization
	void Start() 
	{
	}

	void OnEnable()
	{
        // Any value but 1 hides the fruit label and value, including values outside 0 to 3.
        if (PlayerPrefs.GetInt("currentCharacter") != 1)
        {
            biggestFruitText.gameObject.SetActive(false);
            biggestFruit.gameObject.SetActive(false);
        }
        else 
        {
            biggestFruitText.gameObject.SetActive(true);
            biggestFruit.gameObject.SetActive(true);
        }
        // Likewise, coconut rows appear only for 2, so for 0, 1 and 3 the coconut values written
        // below stay hidden.
        if (PlayerPrefs.GetInt("currentCharacter") != 2)
        {
            biggestCoconut.gameObject.SetActive(false);
            biggestCoconutText.gameObject.SetActive(false);
        }
        else 
        {
            biggestCoconut.gameObject.SetActive(true);
            biggestCoconutText.gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt("currentCharacter") == 3)
        {
            biggestCoconutText.gameObject.SetActive(false);
            
        }

        Debug.Log("enabled");
		// Only characters 0 to 3 have a branch; any other value leaves all texts as they were from
		// the last enable or the scene.
		if (PlayerPrefs.GetInt ("currentCharacter") == 0) 
		{
            // Concatenating with an empty string prints the integer, so an unset key shows 0.
            wins.text = "" + PlayerPrefs.GetInt("winT");
            // The custom format keeps one decimal and appends a literal s, so 12.34 shows as
            // 12.3s; distance below uses m the same way.
            quickestFinishTime.text = string.Format("{0:0.0s}", PlayerPrefs.GetFloat("besttimercounterT"));
            furthestDistance.text = string.Format("{0:0.0m}", PlayerPrefs.GetFloat("metercounterT"));
            mostBananasCollected.text = "" + PlayerPrefs.GetInt("bananacounterT");
            biggestComboCollected.text = "" + PlayerPrefs.GetInt("combocounterT");
            biggestHighFives.text = "" + PlayerPrefs.GetInt("highfivecounterT");
            biggestCoconut.text = "" + PlayerPrefs.GetInt("coconutCounterT");
		}
		else if (PlayerPrefs.GetInt ("currentCharacter") == 1) 
		{
            wins.text = "" + PlayerPrefs.GetInt("winB");
            quickestFinishTime.text = string.Format("{0:0.0s}", PlayerPrefs.GetFloat("besttimercounterB"));
            furthestDistance.text = string.Format("{0:0.0m}", PlayerPrefs.GetFloat("metercounterB"));
            mostBananasCollected.text = "" + PlayerPrefs.GetInt("bananacounterB");
            biggestComboCollected.text = "" + PlayerPrefs.GetInt("combocounterB");
            biggestHighFives.text = "" + PlayerPrefs.GetInt("highfivecounterB");
            biggestCoconut.text = "" + PlayerPrefs.GetInt("coconutCounterB");
            // Only character 1 writes the fruit count, matching the only case where its row is
            // visible.
            biggestFruit.text = "" + PlayerPrefs.GetInt("FruitCounterB");
		}
        else if (PlayerPrefs.GetInt("currentCharacter") == 2)
        {
            wins.text = "" + PlayerPrefs.GetInt("winO");
            quickestFinishTime.text = string.Format("{0:0.0s}", PlayerPrefs.GetFloat("besttimercounterO"));
            furthestDistance.text = string.Format("{0:0.0m}", PlayerPrefs.GetFloat("metercounterO"));
            mostBananasCollected.text = "" + PlayerPrefs.GetInt("bananacounterO");
            biggestComboCollected.text = "" + PlayerPrefs.GetInt("combocounterO");
            biggestHighFives.text = "" + PlayerPrefs.GetInt("highfivecounterO");
            biggestCoconut.text = "" + PlayerPrefs.GetInt("coconutCounterO");
        }
        else if (PlayerPrefs.GetInt("currentCharacter") == 3)
        {
            // Character 3 uses the G keys; its coconut value is written while both coconut rows
            // are hidden above.
            wins.text = "" + PlayerPrefs.GetInt("winG");
            quickestFinishTime.text = string.Format("{0:0.0s}", PlayerPrefs.GetFloat("besttimercounterG"));
            furthestDistance.text = string.Format("{0:0.0m}", PlayerPrefs.GetFloat("metercounterG"));
            mostBananasCollected.text = "" + PlayerPrefs.GetInt("bananacounterG");
            biggestComboCollected.text = "" + PlayerPrefs.GetInt("combocounterG");
            biggestHighFives.text = "" + PlayerPrefs.GetInt("highfivecounterG");
            biggestCoconut.text = "" + PlayerPrefs.GetInt("coconutCounterG");
        }
	}

	// Update is called once per frame
	void Update()
	{
	
	}
}
