/*
 * Spawns the main scenery pieces from a pool at one point, on a self-rescheduling timer that
 * avoids repeating the previous prefab. For character 1, each spawn may get a fruit child switched
 * on. Its tree children start or stop animations chosen from Score.state. Start seeds one random
 * piece at each starter position.
 */
using UnityEngine;
public class Instantiater : MonoBehaviour
{
	
		public delegate void startSpawning ();
	
		public static event startSpawning startSpawnEvent;
	
		public delegate void stopSpawning ();
	
		public static event stopSpawning stopSpawnEvent;
	
		public Transform[] objects;
		public float startSecs;
		public float endSecs;
		public string poolName;
		public Transform initiativePoint;
		private int previous;
		public Transform[] starterPosition;
		public static Instantiater instance;
		void Start ()
		{
				instance = this;
				// Indices 0 to 4 are drawn, so objects needs at least five entries.
				for (int i = 0; i<starterPosition.Length; i++) {
						PoolManager.Pools [poolName].Spawn (objects [Random.Range (0, 5)],
																starterPosition [i].position,
																 transform.rotation);
		 
				}
	
		}
	
		void FruitInitiater (Transform myObject)
		{
				if (PlayerPrefs.GetInt ("currentCharacter") != 1) {
						return;	
				}
				// Values run 1 to 4, giving a one-in-four chance, and the fruit sprite id is 16 to
				// 20.
				int temp = Random.Range (1, 5);
				if (temp == 1) {
						myObject.GetChild (myObject.childCount - 1).gameObject.SetActive (true);
						int pos = Random.Range (16, 21);
						myObject.GetChild (myObject.childCount - 1).gameObject.GetComponent<tk2dSprite> ().spriteId = pos;
				} 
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
	
		void Update ()
		{
		}
	
		void Instantiation ()
		{

				// With 10 objects, i is 0 to 6, and a 6 is redrawn from 7 to 9. The last three
				// share the odds of one slot, and index 6 is reached only through the repeat
				// check.
				int i = Random.Range (0, objects.Length-3);
				if (i == objects.Length - 4) {
						int temp = Random.Range (0, 4);	
						i= Random.Range(objects.Length-3, objects.Length);
				 
				}
		
				if (previous == i) {
				
						// Redraws from the whole array until the pick differs from the previous
						// one. Because previous starts at 0, the first spawn is never index 0, and
						// a one-entry array never leaves this loop.
						while (previous == i) {
								i = Random.Range (0, objects.Length);
				
						}
				}
		
		
		 

				previous = i;
				
				Transform obj = PoolManager.Pools [poolName].Spawn (objects [i], 
																initiativePoint.position, 
																transform.rotation);
		
		
		

				FruitInitiater (obj);
		
				foreach (Transform myObject in obj) { 
						
						if (myObject.tag == "TreeMain") {
								if (Score.state > 0) {
										
								
								int temp = Random.Range(0, 5);
								if (temp < 2) {
								// With state 2, names look like animatingTreeClockWise2 followed
								// by 1 to 4. A temp below 2 picks the anticlockwise set two times
								// in five.
								myObject.transform.GetChild(1).animation.Play("animatingTreeAntiClockWise"+Score.state+Random.Range(1, 5));
								}
								else myObject.transform.GetChild(1).animation.Play("animatingTreeClockWise"+Score.state+Random.Range(1, 5));
								myObject.transform.GetChild(0).animation.Play("animatingTreeTrunk"+Score.state);
								
								}
								
								else
								{
										myObject.transform.GetChild(0).animation.Stop();
					myObject.transform.GetChild(1).animation.Stop();
								}
						}
				
						// These checks sit inside the child loop, so they replay for each child of
						// obj. State 0 plays bananaCollection1.
						if (PlayerPrefs.GetInt ("currentCharacter") == 1) {
								string temp = "bananaCollection" + (Score.state+1) ;
								obj.GetChild (obj.childCount - 1).GetComponent<Animation> ().Play (temp);
				
						}
						if (obj.tag == "Coco") {
								string temp = "bananaCollection" + (Score.state+1) ;
								obj.GetChild(0).GetComponent<Animation>().Play(temp);
				
						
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
