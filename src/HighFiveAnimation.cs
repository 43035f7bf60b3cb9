/*
 * Runs two fade-out effects: each resets full opacity and unit scale, then every frame lowers
 * alpha and grows scale by the frame time until invisible; the sprite version also deactivates its
 * object at the end.
 */
using UnityEngine;
using System.Collections;

public class HighFiveAnimation : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
    
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void callMethod() 
    {
        StartCoroutine(changeColor());
    }

    public void callMethod2() {
        StartCoroutine(changeColor2());
    }

    public IEnumerator changeColor()
    {
        Color co = GetComponent<tk2dTextMesh>().color;
       
        co.a = 1f;
        transform.localScale = new Vector3(1f, 1f);
        while (co.a > 0f) {
            // At 1 alpha per second the fade lasts about one second, ending near scale 2.
            co.a -= 1 * Time.deltaTime;
            GetComponent<tk2dTextMesh>().color = co;
            transform.localScale += new Vector3(Time.deltaTime, Time.deltaTime);
            yield return null;
        }
    }

    public IEnumerator changeColor2() {
        Color co = GetComponent<tk2dSprite>().color;

        co.a = 1f;
        transform.localScale = new Vector3(1f, 1f);
        while (co.a > 0f) {
            // Four times faster: about 0.25 seconds, ending near scale 1.25.
            co.a -= 4 * Time.deltaTime;
            GetComponent<tk2dSprite>().color = co;
            transform.localScale += new Vector3(Time.deltaTime, Time.deltaTime);
            yield return null;
        }
        transform.gameObject.SetActive(false);
    }
}
