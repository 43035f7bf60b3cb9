/*
 * Keeps the character store in step with saved purchases. For each of baboon, gorilla and
 * orangutan whose PlayerPrefs purchase flag equals 1, the buy sprite is hidden and the select
 * sprite is shown. The refresh runs when the object is enabled and whenever CallPurchase raises
 * the static event, which Start subscribes to and OnDestroy removes.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
    public tk2dSprite buyBaboon;
    public tk2dSprite buyGorilla;
    public tk2dSprite buyOrangutan;

    public tk2dSprite selectBaboon;
    public tk2dSprite selectGorilla;
    public tk2dSprite selectOrangutan;

    public delegate void CheckPurchase();
    public static event CheckPurchase checkPurchase;
	// Use this for initialization
	void Start () {
        checkPurchase += new CheckPurchase(Purchase);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnEnable()
    {
        Purchase();
    }

    void OnDisable()
    {

    }

    void OnDestroy()
    {
        checkPurchase -= new CheckPurchase(Purchase);
    }

    /// <summary>
    /// Raises the event directly; before any Store has run Start, the event is null and this call
    /// throws.
    /// </summary>
    public static void CallPurchase() {
        checkPurchase();
    }

    void Purchase()
    {
        if (PlayerPrefs.GetInt("purchasedBaboon") == 1) {
            buyBaboon.gameObject.SetActive(false);
            selectBaboon.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("purchasedGorilla") == 1)
        {
            buyGorilla.gameObject.SetActive(false);
            selectGorilla.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("purchasedOrangutan") == 1)
        {
            buyOrangutan.gameObject.SetActive(false);
            selectOrangutan.gameObject.SetActive(true);
        }
    }

}
