/*
 * Spawns pooled objects at a spawn point on a timer that reschedules itself, in clusters of one to
 * three. Start places one object ahead of the point. StartInstantiating, reached through
 * callInstantiate and the static start event, begins a chain of delayed Instantiation calls until
 * StopInstantiating cancels it. The stop flag lives in Score and is shared with the other
 * spawners.
 */
using UnityEngine;

public class InitiateBird : MonoBehaviour
{
		public delegate void startSpawning ();

		public static event startSpawning startSpawnEvent;
	
		public delegate void stopSpawning ();

		public static event stopSpawning stopSpawnEvent;

		public Transform[] objects;
		public string poolName;
		public Transform initiativeUpSideBananaPoint;
		public Transform initiativeDownSideBananaPoint;
		
		public float startSecs;
		public float endSecs;

		public static InitiateBird instance;
	
		void Start ()
		{
				instance = this;
				// Random.Range(20, 30) on ints gives 20 to 29, so this first object starts that
				// far past the spawn point's x, at a height between the two points.
				PoolManager.Pools [poolName].Spawn (objects [Random.Range (0, objects.Length)],
															new Vector3 (initiativeDownSideBananaPoint.position.x + Random.Range (20, 30), Random.Range (initiativeUpSideBananaPoint.position.y, initiativeDownSideBananaPoint.position.y), -5),
																transform.rotation);
		 
		}

		void Update ()
		{

		}
	
		void OnEnable ()
		{

				startSpawnEvent += StartInstantiating;
				stopSpawnEvent += StopInstantiating;
				
		}
		
		void OnDisable ()
		{

				startSpawnEvent -= StartInstantiating;
				stopSpawnEvent -= StopInstantiating;
		
		}
	
		void Instantiation ()
		{
		
				// i is -1, 0 or 1, and the loop runs from i up to 1. -1 gives three objects at
				// (x+1, y-1), (x, y) and (x+1, y+1); 0 gives the middle and upper ones; 1 gives
				// only the upper one.
				int i = Random.Range (-1, 2);
				float upSideInitialY = Random.Range (initiativeUpSideBananaPoint.position.y, initiativeDownSideBananaPoint.position.y);
				if (Controls.ParallaxingTrigger) {
						for (; i < 2; i++) {
								if (i == 0) {
										PoolManager.Pools [poolName].Spawn (objects [Random.Range (0, objects.Length)],
																								 new Vector3 (initiativeDownSideBananaPoint.position.x, upSideInitialY, -5),
																								transform.rotation);
		
								} else {
										PoolManager.Pools [poolName].Spawn (objects [Random.Range (0, objects.Length)],
																					 new Vector3 (initiativeDownSideBananaPoint.position.x + 1, upSideInitialY + i, -5),
																					transform.rotation);
								}

						}
				}

				if (!Score.StopSpawningTrigger) {
						
						Invoke ("Instantiation", Random.Range (startSecs / MovingObjects.speed, endSecs / MovingObjects.speed));
		
				}
		}
	
		public void StartInstantiating ()
		{
		
				Score.StopSpawningTrigger = false;
				Invoke ("Instantiation", Random.Range (startSecs / MovingObjects.speed, endSecs / MovingObjects.speed));
		}
	
		public void StopInstantiating ()
		{
				
				CancelInvoke ("Instantiation");
				Score.StopSpawningTrigger = true;
		
		}
	
		public static void callInstantiate ()
		{
		
				startSpawnEvent ();
		
		}
	
}
