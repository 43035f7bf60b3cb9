using UnityEngine;

public class MovingBird : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Controls.ParallaxingTrigger) {
			// The lower the state, the faster the bird moves. Each step below 5 adds 10% of the
			// base speed. For example, state 0 gives 2.6 + 2.6*0.5 = 3.9 units per second.
			transform.Translate(-(Vector2.right * (MovingObjects.speed + MovingObjects.speed*0.1f*(5 - Score.state))) * Time.deltaTime);
		}
	}
}
