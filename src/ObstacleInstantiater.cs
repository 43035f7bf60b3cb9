/*
 * Spawns a random obstacle from a named pool at initiativePoint, once in Start and then on a timer
 * that reschedules itself until Score.StopSpawningTrigger is set. Rock-tagged obstacles get a
 * random uniform scale from 0.55 to 1. The static events and callInstantiate start or stop the
 * timer on each subscribed instance. Subscription happens in Start and is removed in OnDisable.
 */
using UnityEngine;

public class ObstacleInstantiater:MonoBehaviour 
{
	public delegate void startSpawning();
	public delegate void stopSpawning();
	
	public static event startSpawning startSpawnEvent;
	public static event stopSpawning stopSpawnEvent;

	public Transform[] objects;
	public float startSecs;
	public float endSecs;
	public string poolName;
	public Transform initiativePoint;
	public static ObstacleInstantiater instance;

	void Start () 
	{
		instance = this;
		startSpawnEvent += StartInstantiating;
		stopSpawnEvent += StopInstantiating;

		Transform temp = PoolManager.Pools [poolName].Spawn (objects [Random.Range (0, objects.Length)], initiativePoint.position, transform.rotation);

		if (temp.gameObject.tag == "ObstacleRock") {
			float tempo = Random.Range (0.55f, 1f);
			temp.transform.localScale = new Vector2 (tempo, tempo);
		}
	}

	void OnDisable()
	{
		startSpawnEvent -= StartInstantiating;
		stopSpawnEvent -= StopInstantiating;
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
		
	void Instantiation()
	{
		if (Controls.ParallaxingTrigger) {
			Transform temp = PoolManager.Pools [poolName].Spawn (objects [Random.Range (0, objects.Length)], initiativePoint.position, transform.rotation);

			if (temp.gameObject.tag == "ObstacleRock") {
				float tempo = Random.Range (0.55f, 1f);
				temp.transform.localScale = new Vector2 (tempo, tempo);
			}
			Transform[] poses = temp.GetComponent<MovingObjects> ().GetChildPosition ();
			// Moves child i to the i-th position in the spawned object's MovingObjects list, so
			// the object needs at least as many children as listed positions.
			for (int i = 0; i < poses.Length; i++) {
				Debug.Log ("done");
				temp.GetChild (i).transform.position = poses [i].position;
			}
		}
		if(!Score.StopSpawningTrigger)
		{
			// Both bounds of the delay range are divided by the scroll speed, and the upper bound
			// also grows by 2 per Score.state. For example, 5 and 10 s at speed 2.6 and state 1
			// give 1.92 to 5.85 s. Rescheduling happens even when parallaxing is off.
			Invoke ("Instantiation", Random.Range (startSecs/MovingObjects.speed, endSecs/MovingObjects.speed + (2.0f*Score.state)));
		}
	}

	public void StartInstantiating()
	{
		
		Score.StopSpawningTrigger = false;
		Invoke ("Instantiation", Random.Range (startSecs/MovingObjects.speed, endSecs/MovingObjects.speed+ (2.0f*Score.state)));
	}

	public void StopInstantiating()
	{
		
		CancelInvoke ("Instantiation");
		Score.StopSpawningTrigger = true;
	}

	public static void callInstantiate()
	{
		startSpawnEvent ();
	}
}
