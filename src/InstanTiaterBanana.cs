/*
 * Spawns pooled objects at the lower point's x with a random height, on the same self-rescheduling
 * timer as the other spawners. It then restyles each spawn's child sprites according to
 * Score.state. CheckState moves the second half of the spawned object's children onto positions
 * from its MovingObjects and resets them. For higher states it starts coroutines on each child
 * that spin it, pulse its size and cycle its colour, with CheckColor supplying the colours. Each
 * coroutine ends once the spawned object is deactivated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InstanTiaterBanana : MonoBehaviour
{
		public delegate void startSpawning ();

		public static event startSpawning startSpawnEvent;
	
		public delegate void stopSpawning ();

		public static event stopSpawning stopSpawnEvent;

		public Transform[] objects;
		public float startSecs;
		public float endSecs;
		public string poolName;
		public Transform initiativeUpSideBananaPoint;
		public Transform initiativeDownSideBananaPoint;
		public static InstanTiaterBanana instance;
	
		void Start ()
		{
				instance = this;	
		
				// Handlers are added here in Start and removed in OnDisable.
				startSpawnEvent += StartInstantiating;
				stopSpawnEvent += StopInstantiating;
		
				// A Vector2 puts this first object at z 0, with x anywhere from 0 up to the lower
				// point's x.
				PoolManager.Pools [poolName].Spawn (objects [Random.Range (0, objects.Length)],
																new Vector2 (Random.Range(0.0f,    initiativeDownSideBananaPoint.position.x), Random.Range (initiativeUpSideBananaPoint.position.y, initiativeDownSideBananaPoint.position.y)),
				                                                 									transform.rotation);				
				
		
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
		
				if (Controls.ParallaxingTrigger) {
			 			 
						Transform obj = PoolManager.Pools [poolName].Spawn (objects [Random.Range (0, objects.Length)],
																					 new Vector2 (initiativeDownSideBananaPoint.position.x,
			                                                          Random.Range (initiativeUpSideBananaPoint.position.y, initiativeDownSideBananaPoint.position.y)),
				                                            																  transform.rotation);
						// Restyling right after Spawn means a reused pooled object gets its
						// children reset and decorated again each time it comes out of the pool.
						CheckState (obj);
						
				}
		
		
		
				if (!Score.StopSpawningTrigger) {
		
						// The delay is drawn between startSecs/speed and endSecs/speed. With 2 and
						// 4 at MovingObjects.speed 2, the next call comes 1 to 2 seconds later, so
						// faster movement means denser spawning.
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
				// The flag lives in Score, so it also stops the other spawners' Instantiation from
				// rescheduling.
				Score.StopSpawningTrigger = true;
		
		}
	
		public static void callInstantiate ()
		{
		
				// Raising the event while no instance is subscribed throws NullReferenceException.
				startSpawnEvent ();
		
		}
	
	


		private IEnumerator rotating (Transform trans)
		{
				// Values 0 to 2 turn one way and 3 to 5 the other, an even split, at 120 degrees
				// per second either way.
				int temp = Random.Range (0, 6);
		
		
				trans.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));
				// The loop ends once the parent object is inactive, which is what stops this
				// coroutine. A child with no parent would throw here.
				while (trans.parent.gameObject.activeSelf) {
				
						if (temp < 3) {
								trans.Rotate (0, 0, 120 * Time.deltaTime);
						} else {
								trans.Rotate (0, 0, -120 * Time.deltaTime);
						}
				
						
						yield return null;
				}
		}

		/// <summary>
		/// Pulses the sprite's x and y scale between about 1.5 and 2.7, changing by speed every
		/// frame. Callers pass Time.deltaTime read once at start, so the step stays fixed. For
		/// example, 0.016 per frame takes 75 frames to go from 2.7 down to 1.5.
		/// </summary>
		private IEnumerator scalling( Transform trans, float speed)
		{
				int temp = Random.Range (0, 6);
				
				while (trans.parent.gameObject.activeSelf) {
				 
						if (temp < 3) {
								trans.GetComponent<tk2dSprite>().scale -=  new Vector3(speed, speed, 1);
								if (trans.GetComponent<tk2dSprite>().scale.x < 1.5f) {
									// Falling below 1.5 switches to growing; rising past 2.7 below
									// switches back to shrinking.
									temp = 4;
						}
						} else {
								trans.GetComponent<tk2dSprite>().scale +=  new Vector3(speed, speed, 1);
					if (trans.GetComponent<tk2dSprite>().scale.x > 2.7f) {
						temp = 2;
				}
						}
			 
						yield return null;
				}	
		}
		
		
		
		/// <summary>
		/// Picks one of six colours with equal chance: five fixed RGB values or white. Starting
		/// from Color.red keeps alpha at 1 while r, g and b are replaced.
		/// </summary>
		private Color CheckColor()
		{
				Color col = new Color ();
			int temp = Random.Range(0, 6);
			if (temp == 0) {
					col =Color.red;
					col.r = 0.8196f;
					col.g = 0.4549f;
					col.b = 0.09196f;
			}else
			if (temp == 1) {
					col =Color.red;
					col.r = 0.83529f;
					col.g = 0.721568f;
					col.b = 0.4156f;
			}else
			if (temp == 2) {
					col =Color.red;
					col.r = 0.5568f;
					col.g = 0.7863f;
					col.b = 0.4706f;
			}else
			if (temp == 3) {
					col =Color.red;
					col.r = 0.0588f;
					col.g = 0.75f;
					col.b = 0f;
				
			}else
			if (temp == 4) {
				col =Color.red;
				col.r = 0.98039f;
				col.g = 0.6352f;
				col.b = 0.41568f;
 				
			}else
			if (temp ==5)
				col = Color.white;


				
				
				return col;
		}
			
			
			/// <summary>
			/// Eases the sprite colour toward a target by deltaTime*3 each frame. Once the red
			/// channels are within 0.1, it picks a new target from CheckColor. Only red is
			/// compared, so green and blue may still differ when the target changes. At deltaTime
			/// 0.016, red 0.5 heading to 0.98 moves about 0.023 that frame.
			/// </summary>
			private IEnumerator coloring ( Transform trans)
			{
			Color col = CheckColor ();
			while (trans.parent.gameObject.activeSelf) {
				trans.GetComponent<tk2dSprite>().color = Color.Lerp (trans.GetComponent<tk2dSprite>().color,
				                                                     col,
				                                                     Time.deltaTime*3);
				
				if(Mathf.Abs( col.r - trans.GetComponent<tk2dSprite>().color.r) <0.1f)
				{
					col = CheckColor();
				}

				yield return null;
			}
		}
		
		
		/// <summary>
		/// Treats the children as two halves. With 6 children, i runs 0 to 2 and restyles children
		/// 3, 4 and 5, moving each onto child[i] from GetChildPosition, which must hold at least
		/// childCount/2 entries. Each one is rotated, set to sprite 1, made opaque white and
		/// activated before the state-specific styling.
		/// </summary>
		public void CheckState (Transform myObject)
		{
				Transform[] child = myObject.GetComponent<MovingObjects>().GetChildPosition ();
				for (int i = 0; i<myObject.childCount/2; i++) { 
			 
						(myObject.GetChild (myObject.childCount / 2 + i)).transform.eulerAngles = new Vector3 (0, 180, 90); 
				 
						Color col = myObject.GetChild (myObject.childCount / 2 + i).transform.gameObject.GetComponent<tk2dSprite>().color;
			 
						col = Color.white; 
				
						col.a = 1.0f;
						
						myObject.GetChild (myObject.childCount / 2 + i).transform.gameObject.GetComponent<tk2dSprite>().spriteId = 1;
				
						myObject.GetChild (myObject.childCount / 2 + i).transform.gameObject.GetComponent<tk2dSprite>().color = col;
				
						myObject.GetChild (myObject.childCount / 2 + i).gameObject.SetActive (true);
				
						myObject.GetChild (myObject.childCount / 2 + i).transform.position = child [i].position;
						// State 0 only sets scale 1.3. State 1 adds spinning. State 2 uses a
						// random scale from 1.3 to 2.5 plus pulsing. State 3 pulses faster and
						// picks a random colour. State 4 pulses faster still and keeps cycling
						// colour. Any other state leaves the scale as it was.
						if (Score.state == 0) {
							 	myObject.GetChild (myObject.childCount / 2 + i).GetComponent<tk2dSprite> ().scale = new Vector2 (1.3f , 1.3f);
						} else if (Score.state == 1) {
								myObject.GetChild (myObject.childCount / 2 + i).GetComponent<tk2dSprite> ().scale = new Vector2 (1.3f , 1.3f);
								StartCoroutine(rotating(myObject.GetChild (myObject.childCount / 2 + i).transform));
						}
						
						else if (Score.state == 2) {
							float temp = Random.Range(1.3f, 2.5f);
							myObject.GetChild (myObject.childCount/2+i).GetComponent<tk2dSprite>().scale =new Vector2(temp, temp);
							StartCoroutine(rotating(myObject.GetChild (myObject.childCount / 2 + i).transform));
							StartCoroutine(scalling(myObject.GetChild (myObject.childCount / 2 + i).transform, Time.deltaTime));
						
						}
						else if (Score.state == 3) {
								StartCoroutine(rotating(myObject.GetChild (myObject.childCount / 2 + i).transform));
								StartCoroutine(scalling(myObject.GetChild (myObject.childCount / 2 + i).transform, Time.deltaTime*1.5f));
							float temp = Random.Range(1.3f, 2.5f);
							myObject.GetChild (myObject.childCount/2+i).GetComponent<tk2dSprite>().scale =new Vector2(temp, temp);
							Color col1 = myObject.GetChild (myObject.childCount / 2 + i).transform.gameObject.GetComponent<tk2dSprite>().color;
							
							myObject.GetChild (myObject.childCount / 2 + i).transform.gameObject.GetComponent<tk2dSprite>().color = col1;
							// The same six-way equal pick as CheckColor, but with its own table,
							// where one entry is plain Color.green.
							int temp1 = Random.Range(0, 6);
							if (temp1 == 0) {
								col1 =Color.red;
								col1.r = 0.98039f;
								col1.g = 0.6352f;
								col1.b = 0.41568f;
							 
							}else
							if (temp1 == 1) {
								col1 =Color.red;
								col1.r = 0.83529f;
								col1.g = 0.721568f;
								col1.b = 0.4156f;
								 
							}else
							if (temp1 == 2) {
								col1 =Color.red;
								col1.r = 0.5568f;
								col1.g = 0.4863f;
								col1.b = 0.4706f;
								 
							}else
							if (temp1 == 3) {
								col1 =Color.green;
								 

								
							}else
							if (temp1 == 4) {
								col1 =Color.red;
								col1.r = 0.3098f;
								col1.g = 0.7921f;
								col1.b = 0.5647f;
								 
							}else
							if (temp1 ==5)
								col1 = Color.white;
							
							
							myObject.GetChild (myObject.childCount / 2 + i).transform.gameObject.GetComponent<tk2dSprite>().color = col1;
						
						}
						else if (Score.state == 4) {
							StartCoroutine(rotating(myObject.GetChild (myObject.childCount / 2 + i).transform));
							
							StartCoroutine(scalling(myObject.GetChild (myObject.childCount / 2 + i).transform, Time.deltaTime*2));
							float temp = Random.Range(1.3f, 2.5f);
							myObject.GetChild (myObject.childCount/2+i).GetComponent<tk2dSprite>().scale =new Vector2(temp, temp);
							Color col1 = myObject.GetChild (myObject.childCount / 2 + i).transform.gameObject.GetComponent<tk2dSprite>().color;
							int temp1 = Random.Range(0, 6);
							if (temp1 == 0) {
								col1 =Color.red;
								col1.r = 0.98039f;
								col1.g = 0.6352f;
								col1.b = 0.41568f;
							 
							}else
							if (temp1 == 1) {
								col1 =Color.red;
								col1.r = 0.83529f;
								col1.g = 0.721568f;
								col1.b = 0.4156f;
								 
							}else
							if (temp1 == 2) {
								col1 =Color.red;
								col1.r = 0.5568f;
								col1.g = 0.4863f;
								col1.b = 0.4706f;
								 
							}else
							if (temp1 == 3) {
								col1 =Color.green;
								 

								
							}else
							if (temp1 == 4) {
								col1 =Color.red;
								col1.r = 0.3098f;
								col1.g = 0.7921f;
								col1.b = 0.5647f;
								 
							}else
							if (temp1 ==5)
								col1 = Color.white;
							
							
							myObject.GetChild (myObject.childCount / 2 + i).transform.gameObject.GetComponent<tk2dSprite>().color = col1;
							// Only state 4 keeps changing colour after spawning.
							StartCoroutine(coloring(myObject.GetChild (myObject.childCount / 2 + i).transform));
						}
				}
		}
}
