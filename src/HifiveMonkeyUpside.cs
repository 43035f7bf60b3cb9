/*
 * On each enable, plays an entry animation, sets a random height and slides the object up or down
 * by side at 0.5 units per second until a limit, then switches to idle; other side values leave it
 * unmoved.
 */
using UnityEngine;
using System.Collections;

public class HifiveMonkeyUpside : MonoBehaviour
{
    public string side;
	// Use this for initialization
	void Start ()
    {
	}

    void OnEnable() {
        transform.GetComponent<tk2dSpriteAnimator>().Play("upSideEnemy");
        if (side == "up")
        {
            // Gives y between -2.2 and 1.5; a start at 1 or above skips the climb and idles at
            // once.
            transform.position = new Vector3(transform.position.x, Random.Range(1.5f, -2.2f), transform.position.z);
            StartCoroutine(MovingUpward());
        }
        else if (side == "down")
        {
            transform.position = new Vector3(transform.position.x, Random.Range(1f, -0.65f), transform.position.z);
            StartCoroutine(MovingDownward());
        }
    }

    IEnumerator MovingUpward()
    {
        while (transform.position.y < 1)
        {
            transform.Translate(Vector2.up * Time.deltaTime * 0.5f);
            yield return null;       
        }
        transform.GetComponent<tk2dSpriteAnimator>().Play("idle");
    }

    IEnumerator MovingDownward()
    {
        // Stops once y reaches -2.2, so from a start of 1 the descent takes about 6.4 seconds.
        while (transform.position.y > -2.2f)
        {
            transform.Translate(-Vector2.up * Time.deltaTime * 0.5f);
            yield return null;
        }
        transform.GetComponent<tk2dSpriteAnimator>().Play("idle");
    }

	// Update is called once per frame
	void Update () 
    {
	}
}
