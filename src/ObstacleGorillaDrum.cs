/*
 * Spawns drum objects from a named pool on a self-rescheduling timer, each delay drawn from
 * startSecs to endSecs. Each drum appears at the down-side point's x, at a random height between
 * the two points, with z set to -5. Start and stop also write Score.StopSpawningTrigger, which
 * decides whether the timer re-arms.
 */
using UnityEngine;

public class ObstacleGorillaDrum : MonoBehaviour {
	public delegate void startSpawning();
	public delegate void stopSpawning();

	public static event startSpawning startSpawnEvent;
	public static event stopSpawning stopSpawnEvent;

	public Transform objectDrum;
	public string poolName;
	public Transform initiativeUpSideBananaPoint;
	public Transform initiativeDownSideBananaPoint;
	public float startSecs;
	public float endSecs;
	public static ObstacleGorillaDrum instance;

	// Use this for initialization
	void Start () 
	{
		instance = this;
	}

	void OnEnable()
	{
		startSpawnEvent += StartInstantiating;
		stopSpawnEvent += StopInstantiating;
	}

	void OnDisable()
	{
		startSpawnEvent -= StartInstantiating;
		stopSpawnEvent -= StopInstantiating;
	}

	public void StartInstantiating()
	{
		Score.StopSpawningTrigger = false;
		Invoke ("Instantiation", Random.Range (startSecs, endSecs));
	}

	public void StopInstantiating()
	{
		CancelInvoke ("Instantiation");
		Score.StopSpawningTrigger = true;
	}

	public static void callInstantiate()
	{
		// Needs at least one enabled subscriber; raising an event with none throws a
		// NullReferenceException.
		startSpawnEvent ();
	}

	void Instantiation()
	{
		float tempH = Random.Range (initiativeUpSideBananaPoint.position.y, initiativeDownSideBananaPoint.position.y);
		// If parallaxing is off when the timer fires, nothing spawns and nothing is rescheduled,
		// so spawning halts until StartInstantiating runs again.
		if (Controls.ParallaxingTrigger) {
			PoolManager.Pools [poolName].Spawn (objectDrum, new Vector3 (initiativeDownSideBananaPoint.position.x, tempH, -5f), transform.rotation); 
			if (!Score.StopSpawningTrigger) {
				Invoke ("Instantiation", Random.Range (startSecs, endSecs));
			}

		}
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
