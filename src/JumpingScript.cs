/*
 * Drives the player character: holding a long press keeps it rising at a fixed speed, a downward
 * linecast detects ground and closes banana combos, and trigger contacts collect bananas, fruit
 * and coconuts, start high fives or drum mode, or deal damage. Collected items get a new sprite id
 * at once, so a second overlap is ignored, and a coroutine then flies them to a score position and
 * deactivates them. Score.state (0–4) sets the character's scale, face, damage share and flight
 * speeds. Static fields such as jump, banging and comboCount hold one value shared by all
 * instances.
 */
using UnityEngine;
using System.Collections;
public class JumpingScript : MonoBehaviour {
	/// <summary>
	/// Upward speed written to the rigidbody on every frame the jump conditions hold, not a
	/// one-time impulse.
	/// </summary>
	private float force =10f;
	/// <summary>
	/// Latch for the jump sound: cleared on the first frame of a jump so the clip plays once per
	/// press, and set again on any frame the conditions fail.
	/// </summary>
	private bool jumped = true;
	/// <summary>
	/// Set by the long-press recognizer while the press lasts; Update also requires tapped and
	/// Controls.ParallaxingTrigger.
	/// </summary>
	public static bool jump;
	public static bool tapped;
	public static bool grounded;
	public Transform groundEnd;
	/// <summary>
	/// Blocks repeat obstacle damage until the player leaves a trigger not tagged banana.
	/// </summary>
	bool alreadyCollided;
	
	public AudioClip jumpingClip;
	public AudioClip eatBanana;
	public AudioClip coconutSound;
	public AudioClip rockHit;
	public AudioClip enemyHit;
	public AudioClip HighFive;
	public AudioClip drumCollected;
	public AudioClip fruitAudio;
	public AudioSource highFiveFall;
	public tk2dSprite mainFace;


	/// <summary>
	/// Bananas collected since the last grounded frame; raycasting resets it whenever the ground
	/// linecast hits, so a combo is counted within one airborne stretch.
	/// </summary>
	public static int comboCount = 0;
	GameObject combo;
	GameObject highfive;
	GameObject coconutText;
	private Transform parentPool;
	public string[] characterFaces;  
	/// <summary>
	/// Lets Score.CallHighFive run once per contact; reset on leaving any trigger not tagged
	/// HighFive.
	/// </summary>
	bool alreadyCollidedHighFive = false;
	/// <summary>
	/// True for the two-second blink after damage; while set, coconut and obstacle hits deal no
	/// damage.
	/// </summary>
	bool hurt = false;
	/// <summary>
	/// True during the drum mode run by Magnet; it suppresses SetFace and, for character 3, the
	/// player's high-five animation.
	/// </summary>
	public static bool banging = false;
	/// <summary>
	/// Elapsed drum-mode time; Magnet ends at 15 seconds, and DrumMovement resets it to 0 to extend
	/// an active run.
	/// </summary>
	public static float bangingTempTimer = 0;
	/// <summary>
	/// Grows by one letter per collected fruit basket, chosen in SetFallenSprite; nothing here
	/// clears it.
	/// </summary>
	public static string fallenSpriteStack = "";
	GameObject FallenFruit;
	public GameObject drum;
	/// <summary>
	/// Set on the first drum contact; later drum contacts go to DrumMovement instead of pausing the
	/// game again.
	/// </summary>
	public static bool drumShower =false;
	public static JumpingScript instance;
	public static event stateBehaviour changeBehave;
	public delegate void stateBehaviour();


	void Awake()
	{
		callRecognizer ();
		// Each tag must exist when this object awakes; FindWithTag returns null otherwise and
		// later uses of the field fail.
		parentPool = GameObject.FindWithTag ("parentpool").transform;
		combo = GameObject.FindGameObjectWithTag ("combo");
		highfive =GameObject.FindWithTag ("HF");
		coconutText = GameObject.FindWithTag ("CoconutText");
		drum = GameObject.FindWithTag ("DrumGorilla");
		FallenFruit = GameObject.FindWithTag("fruitbaboon");
		highFiveFall = GameObject.FindWithTag("highfiveFall").GetComponent<AudioSource>();
	
	}

	// Use this for initialization
	void Start () {
	}

	void OnEnable() {
		// Subscribing only while enabled means callCheckStatus updates just the enabled instances.
		changeBehave += checkStatus;
	}

	void OnDisable() {
		changeBehave -= checkStatus;
	}

	public static void callCheckStatus()
	{
		// Runs checkStatus on every enabled instance; with none subscribed the event is null and
		// this call throws.
		changeBehave ();
	}

	/// <summary>
	/// Maps Score.state 0–4 to scale 0.7 + 0.05 × state and face index state; for example, state 3
	/// gives 0.85 and characterFaces[3]. Any other state value leaves scale and face unchanged.
	/// </summary>
	void checkStatus() { 
		if(Score.state == 0)
		{
			
			transform.localScale = new Vector3(0.7f,0.7f,1f);
			SetFace(0);
		}
		else if(Score.state == 1)
		{
			
			transform.localScale = new Vector3(0.75f,0.75f,1f);
			SetFace(1);
		}
		else if(Score.state == 2)
		{
			
			transform.localScale = new Vector3(0.8f,0.8f,1f);
			SetFace(2);
		}
		else if(Score.state == 3)
		{
			
			transform.localScale = new Vector3(0.85f,0.85f,1f);
			SetFace(3);
		}
		else if(Score.state == 4)
		{
		
			transform.localScale = new Vector3(0.9f,0.9f,1f);
			SetFace(4);
		}
	}
		void SetFace(int index)
		{	
			
			// While drumming, the face stays on characterFaces[4], set by Magnet; Magnet calls
			// checkStatus after drumming to restore the face for the current state.
			if(!banging)
			{
			int id = mainFace.GetSpriteIdByName (characterFaces [index]);
			mainFace.SetSprite (id);
			}
		}

	/// <summary>
	/// A press held 0.4 s with under 2 units of movement sets jump, but only if TappingScript.tap
	/// is set at recognition; ending the gesture always clears jump.
	/// </summary>
	public static void callRecognizer() {
		TKLongPressRecognizer longPrssRecognizer = new TKLongPressRecognizer();
		longPrssRecognizer.allowableMovement = 2f;
		longPrssRecognizer.minimumPressDuration = 0.4f;
		longPrssRecognizer.gestureRecognizedEvent += ( r ) => {			
			if(TappingScript.tap)
			jump=true;
		};
		longPrssRecognizer.gestureCompleteEvent += ( r ) => {
			jump = false;
			
		};
		TouchKit.addGestureRecognizer(longPrssRecognizer);
	}

	
	// Update is called once per frame
	void Update () {
		// Updates grounded and settles any banana combo before the jump check.
		raycasting ();
		
		// All three flags must hold; velocity is overwritten on each such frame, so holding the
		// press keeps the character rising at force units per second.
		if (jump&&tapped &&Controls.ParallaxingTrigger) {
			if(jumped){
			jumped = false;
				GetComponent<AudioSource>().PlayOneShot(jumpingClip);
			}
		
			
			rigidbody2D.velocity = Vector2.up * force;
			}
			else {
			jumped = true;
			}
	}

	/// <summary>
	/// Returns the player's sprite (child 2) to running 0.4 s after a high five, then replays
	/// HighFive on the partner a second later.
	/// </summary>
	IEnumerator HighFiveToRunning(Transform HighFiveMonkey)
	{
		yield return new WaitForSeconds (0.4f);
		gameObject.transform.GetChild(2).GetComponent<tk2dSpriteAnimator>().Play("running");
	
		yield return new WaitForSeconds (1f);
		HighFiveMonkey.GetComponent<tk2dSpriteAnimator>().Play("HighFive");
	}

	
	public void OnTriggerEnter2D(Collider2D col) {
		// While parallaxing is off, for example after the first drum contact, no pickups, hits or
		// drum triggers register.
		if (Controls.ParallaxingTrigger) {

			if (col.gameObject.tag == "CocoShell") {
				// Character 2 collects coconuts; every other character takes damage from them.
				if(PlayerPrefs.GetInt("currentCharacter")!=2)
				{

		
					// Damage sequence: score decrease, a two-second blink, the shell knocked
					// down-right at velocity (10, -10), then BaboonHurt cuts fruit progress.
					if(!hurt)
					{
						Score.callDecrease();
						StartCoroutine(Blinking());
						GetComponent<AudioSource>().PlayOneShot(coconutSound);
						col.GetComponent<Rigidbody2D>().gravityScale = 1f;
						
						col.GetComponent<Rigidbody2D>().velocity = new Vector2(
							1f, -1f) * 10;
						BaboonHurt ();
					}
				}

				 else if(col.gameObject.GetComponent<tk2dSprite>().spriteId !=2)
				{
					
					// Sprite id 2 marks a collected shell, so a second overlap with the same shell
					// is ignored.
					Score.instance.CoconutIncreaser();
					col.gameObject.GetComponent<tk2dSprite>().spriteId = 2;


					coconutText.GetComponent<HighFiveAnimation>().callMethod();
					GetComponent<AudioSource>().PlayOneShot(coconutSound);
					// Flies the shell to Score's orangutan coconut position, then deactivates it.
					StartCoroutine (InvokingCoconut (col.gameObject));
				}


				
			} 
			else if (col.gameObject.tag == "GorillaDrum") {
				Score.instance.PlayGorillaSound();
				// The first contact hides the character's renderers, shows the blur layer and
				// instruction form, stops every spawner and halts parallaxing.
				if(!drumShower)
				{


				drumShower=true;
				instance=this;
				transform.GetChild(1).GetComponent<MeshRenderer>().enabled =false;
				transform.GetChild(2).GetComponent<MeshRenderer>().enabled =false;
				Gamemanager.instance.camera_blur_layer.SetActive(true);
				Gamemanager.instance.main_cam.enabled = true;
				Instantiater.instance.StopInstantiating();
				InstanTiaterBanana.instance.StopInstantiating();
				ObstacleInstantiater.instance.StopInstantiating();
				InitiateBird.instance.StopInstantiating();
				ObstacleGorillaDrum.instance.StopInstantiating();
				Controls.ParallaxingTrigger=false;
					Gamemanager.instance.drum_instruction_form.SetActive(true);
				}

				else{
					// Once drum mode has started, each drum contact starts or extends Magnet.
					DrumMovement();
				}
				// The drum object goes back to the Obstacles pool on every contact.
				PoolManager.Pools["Obstacles"].Despawn(col.gameObject.transform);
			}


			else if (col.gameObject.tag == "banana") {

				// Sprite id 46 marks a collected banana; switching to it at once stops the same
				// banana counting twice while its flight coroutine runs.
				if(col.gameObject.GetComponent<tk2dSprite>().spriteId !=46)
				{
					comboCount ++;
					GetComponent<AudioSource>().PlayOneShot(eatBanana);
					col.gameObject.GetComponent<tk2dSprite>().spriteId = 46;
					col.gameObject.GetComponent<tk2dSprite>().scale =new Vector2(1.8f,1.8f);
					// From state 1, the size varies between 1.8 and 2.2 instead of staying at the
					// fixed 1.8.
					if(Score.state>0)
					{
					
						float randSize = Random.Range(1.8f,2.2f);
						col.gameObject.GetComponent<tk2dSprite>().scale =new Vector2(randSize,randSize);
					}
					// From state 3, the tint is reset to white and alpha is kept.
					if(Score.state>2)
					{
						
						Color col2d = col.gameObject.GetComponent<tk2dSprite>().color;
						col2d.r=1;
						col2d.b=1;
						col2d.g=1;
						
						col.gameObject.GetComponent<tk2dSprite>().color = col2d;
					}

					Score.callIncrease ();
					
					StartCoroutine (Invoking (col.gameObject));
				}
			} else if (col.gameObject.tag == "HighFive") {

				// Skips a partner already playing HighFive, so each partner triggers the effect
				// once.
				if(!col.gameObject.GetComponent<tk2dSpriteAnimator>().IsPlaying("HighFive"))
				{
				
				GetComponent<AudioSource>().PlayOneShot(HighFive);
				highfive.GetComponent<HighFiveAnimation>().callMethod ();



											// Character 3 in drum mode keeps the banging animation
											// instead of high-fiving.
											if(!(PlayerPrefs.GetInt ("currentCharacter") == 3 && banging))
												{
														transform.GetChild(2).GetComponent<tk2dSpriteAnimator>().Play("HighFive");
														StartCoroutine (HighFiveToRunning (col.transform));
									}

								col.gameObject.GetComponent<tk2dSpriteAnimator>().Play("HighFive");
									
									Healthbar.instance.animateProgressBar ();
									
									if (alreadyCollidedHighFive == false) {
										alreadyCollidedHighFive = true;
										Score.CallHighFive ();
									}
									
									// For each active pooled Tree, Coco or HangingMonkeyP object,
									// trunk and HighFive animations play, coconut shells are
									// knocked at (10, -10), and hanging monkeys are knocked at (5,
									// -5) and play their fall animation.
									foreach (Transform child in parentPool) {
										if (child.gameObject.activeSelf == true) {
											if (child.tag == "Tree" || child.tag == "Coco" || child.tag == "HangingMonkeyP") {
												foreach (Transform child2 in child) {
													
													if (child2.tag == "TreeMain") {
														child2.transform.GetChild (0).GetComponent<Animation> ()
															.Play ("animatingTrunk");
								child2.transform.GetChild(1).GetComponent<Animation>().Play("HighFive");
													}
													if (child2.tag == "CocoShell") {
														if (!highFiveFall.isPlaying) {
															// The fall sound plays only if it isn't already
															// playing and the parent sits between local x -14
															// and 0, so many shells falling together give one
															// sound.
															if (child2.parent.localPosition.x > -14 &&
															    child2.parent.localPosition.x < 0) {
																highFiveFall.Play();
															}
														}
															
														
											child2.GetComponent<Rigidbody2D>().velocity = new Vector2(
											1f,
											-1f) * 10;
													}
													if (child2.tag == "HangingMonkey") {
														if (!highFiveFall.isPlaying) {
															if (child2.parent.localPosition.x > -14 &&
															    child2.parent.localPosition.x < 0) {
																highFiveFall.Play();

															}
														}

														child2.GetComponent<Rigidbody2D> ().velocity = new Vector2 (
															1f,
															-1f) * 5;
														child2.GetComponent<tk2dSpriteAnimator>().Play("fall");
													}
													
													
													
												}
											}
										}
										}	
							}
						
				
			} else if(col.gameObject.tag == "Fruit"){
				// The fruit sound plays on any Fruit contact, whether it can be collected or not.
				GetComponent<AudioSource>().PlayOneShot(fruitAudio);

				// Only ids 16 to 20 can be collected; each maps to an id outside that range
				// (16→23, 17→24, 18→21, 19→22, 20→25), so a fruit counts once.
				if(col.gameObject.GetComponent<tk2dSprite>().spriteId ==16 || col.gameObject.GetComponent<tk2dSprite>().spriteId ==17 ||
				   col.gameObject.GetComponent<tk2dSprite>().spriteId ==18 || col.gameObject.GetComponent<tk2dSprite>().spriteId ==19 ||
				   col.gameObject.GetComponent<tk2dSprite>().spriteId ==20)
		
				{
					int fruitBasketCurrentId=0;
					if(col.gameObject.GetComponent<tk2dSprite>().spriteId ==16)
					{
						fruitBasketCurrentId = 16;
					col.gameObject.GetComponent<tk2dSprite>().spriteId =23;
					
					
					}
					else if(col.gameObject.GetComponent<tk2dSprite>().spriteId ==17){
						fruitBasketCurrentId = 17;
						col.gameObject.GetComponent<tk2dSprite>().spriteId =24;
						
					}	
					else if(col.gameObject.GetComponent<tk2dSprite>().spriteId ==19){
						fruitBasketCurrentId = 19;
						col.gameObject.GetComponent<tk2dSprite>().spriteId =22;
						
					}	
					else if(col.gameObject.GetComponent<tk2dSprite>().spriteId ==18){
							fruitBasketCurrentId = 18;
					col.gameObject.GetComponent<tk2dSprite>().spriteId =21;
					
					
				}
				
					else if(col.gameObject.GetComponent<tk2dSprite>().spriteId ==20){
						fruitBasketCurrentId = 20;
						col.gameObject.GetComponent<tk2dSprite>().spriteId =25;
						
						
					}
					// Each fruit adds 0.007 to fruitOffset, which BaboonHurt later scales down.
					Score.fruitOffset+=0.007f;
					Score.instance.FruitIncreaser();
				SetFallenSprite(fruitBasketCurrentId);
				StartCoroutine (InvokingFruit (col.gameObject));
				}
			}
			else  if (!alreadyCollided && !hurt)
				{
					// Any trigger with none of the tags above counts as an obstacle; the two flags
					// let only the first overlap deal damage until the blink ends and the player
					// leaves it.
					Debug.Log("colllll:" + col.gameObject.name);
					if (col.gameObject.name == "ObstacleRock") {
						GetComponent<AudioSource>().PlayOneShot(rockHit);
					} else {
						GetComponent<AudioSource>().PlayOneShot(enemyHit);
					}
					Score.callDecrease ();
					StartCoroutine (Blinking ());
						alreadyCollided = true;
					BaboonHurt();
					
				}
		
	}
	}

	/// <summary>
	/// Outside drum mode, starts a Magnet run; inside it, resets the timer so the run gets a fresh
	/// 15 seconds.
	/// </summary>
	public void DrumMovement()
	{
		if(!banging)
		{
			StartCoroutine(Magnet());
		}
		else{
			bangingTempTimer=0f;
		}
	}
	/// <summary>
	/// Ids outside 16–20 append nothing; the caller only passes ids in that range.
	/// </summary>
	public void SetFallenSprite(int id)
	{


				if (id == 16) {
						fallenSpriteStack += "c";
						
				} else if (id == 17) {
						fallenSpriteStack += "g";
				} else if (id == 18) {
						fallenSpriteStack += "a";
				} else if (id == 19) {
						fallenSpriteStack += "p";
				} else if (id == 20) {
						fallenSpriteStack += "w";
				}

	}


	/// <summary>
	/// Cuts fruitOffset by a share that depends on state (15, 30, 40, 50 or 70 percent) and asks
	/// Score for the matching drop; for example, an offset of 0.02 at state 2 becomes 0.012. Below
	/// 0.006, the offset snaps to 0.
	/// </summary>
	public void BaboonHurt()
	{
		float x = 0;
		if(Score.state ==0)
		{
			
			Score.fruitOffset-=Score.fruitOffset*0.15f;
						x = Score.instance.FruitDecreaser(0.15f);
		}
		else if(Score.state ==1)
						
		{
			Score.fruitOffset-=Score.fruitOffset*0.3f;
						x = Score.instance.FruitDecreaser(0.3f);
		}
		else if(Score.state ==2)
		{
			
			Score.fruitOffset-=Score.fruitOffset*0.4f;
						x = Score.instance.FruitDecreaser(0.4f);
		}
		else if(Score.state ==3)
		{
			
			Score.fruitOffset-=Score.fruitOffset*0.5f;
						x = Score.instance.FruitDecreaser (0.5f);
		}
		else if(Score.state ==4)
		{
			
			Score.fruitOffset-=Score.fruitOffset*0.7f;
						x =Score.instance.FruitDecreaser (0.7f);
		}
		if(Score.fruitOffset<0.006f)
		{
			Score.fruitOffset=0f;
		}
				Debug.Log ("fruitScoreeeee:" + x);
				// Only character 1 scatters fallen fruit: one, two or three pieces for a
				// FruitDecreaser result of 1, 2 or at least 3.
				if (PlayerPrefs.GetInt ("currentCharacter") == 1) {
						if (x == 1) {
							Debug.Log("callledfromhere");
								FallingBehaviour (0);
						} else if (x == 2) {
								FallingBehaviour (0);
								FallingBehaviour (1);
						} else if (x >= 3) {
								FallingBehaviour (0);
								FallingBehaviour (1);
								FallingBehaviour (2);
						}
				}
	}

	void FallingBehaviour (int i)
	{

		// Uses FallenFruit children 3 to 5, each placed at random within 0.5 units of the
		// character on x and y, keeping its own z.
		FallenFruit.transform.GetChild (i + 3).transform.position = new Vector3 (
			Random.Range (transform.position.x - 0.5f, transform.position.x + 0.5f),
			Random.Range (transform.position.y - 0.5f, transform.position.y + 0.5f), 
			
			FallenFruit.transform.GetChild (i + 3).transform.position.z);
						FallenFruit.transform.GetChild (i + 3).gameObject.SetActive (true);
						FallenFruit.transform.GetChild (i + 3).GetComponent<FallingFruit> ().PlayAnimation (i + 3);
				}
	
	
	
	
	public void OnTriggerExit2D(Collider2D collision)
	{
		
		
		// Leaving a banana keeps alreadyCollided set, so passing through bananas doesn't reopen
		// obstacle damage.
		if(collision.gameObject &&collision.gameObject.tag != "banana")
		{
			alreadyCollided = false;
		}

		// Leaving any trigger not tagged HighFive lets the next high-five contact call
		// Score.CallHighFive again.
		if(collision.gameObject.tag != "HighFive")
		{
			alreadyCollidedHighFive = false;
		}
	}
	
	/// <summary>
	/// Random.Range(0, 6) gives 0–5, so the shell spins either way with even odds, at 360 degrees
	/// per second.
	/// </summary>
	IEnumerator InvokingCoconut(GameObject col)
	{
		int timeScale = Random.Range (0, 6);
		// Stops once the shell passes the target's x or comes within 0.2 units, then deactivates
		// it; speed is 18 + state units per second, for example 21 at state 3.
		while (col.gameObject.transform.position.x < Score.instance.GetOrangutonCoconutPosition ().position.x) {
						if (timeScale < 3) {
								
								col.transform.Rotate (0, 0, 120 * Time.deltaTime * 3);
						} else {
								col.transform.Rotate (0, 0, -120 * Time.deltaTime * 3);
						}
						col.gameObject.transform.position = Vector3.MoveTowards (col.gameObject.transform.position, Score.instance.GetOrangutonCoconutPosition ().position, (18 + Score.state) * Time.deltaTime);
						if (Vector2.Distance (col.gameObject.transform.position, Score.instance.GetOrangutonCoconutPosition ().position) < 0.2f) {
								break;
						}
						yield return 0;
				}
				col.SetActive (false);
		}
	
	
	/// <summary>
	/// Same flight as InvokingCoconut, aimed at Score's baboon fruit position.
	/// </summary>
	IEnumerator InvokingFruit(GameObject col)
	{
		int timeScale = Random.Range (0, 6);
		while (col.gameObject.transform.position.x < Score.instance.GetBaboonFruitPosition().position.x) {
			
			if (timeScale < 3) {
				
				col.transform.Rotate (0, 0, 120 * Time.deltaTime * 3);
			} else {
				col.transform.Rotate (0, 0, -120 * Time.deltaTime * 3);
			}
			
			col.gameObject.transform.position = Vector3.MoveTowards (col.gameObject.transform.position,Score.instance.GetBaboonFruitPosition ().position,(18+Score.state)*Time.deltaTime);
			if(Vector2.Distance(col.gameObject.transform.position, Score.instance.GetBaboonFruitPosition().position) < 0.2f)
			{
				break;
			}
			
			yield return 0;
			
		}
		col.SetActive(false);
		}
	
	/// <summary>
	/// Banana flight at 18 + 2 × state units per second (22 at state 2), turning 120 degrees per
	/// second, with a random starting angle from state 2 up.
	/// </summary>
	IEnumerator Invoking(GameObject col)
	{
		int timeScale = Random.Range (0, 6);
		if (Score.state > 1) {
						col.transform.eulerAngles = new Vector3 (0, 0, Random.Range (0, 360));
				}
		

				while (col.gameObject.transform.position.x < Gamemanager.bananaPosition.position.x) {
						// Shrinks the enlarged banana by 1.5 per second until its x scale is at
						// most 1.3.
						if(col.transform.GetComponent<tk2dSprite>().scale.x >1.3f)
						col.transform.GetComponent<tk2dSprite>().scale -=new Vector3(Time.deltaTime*1.5f,Time.deltaTime*1.5f,1);
						if (timeScale < 3) {
				
								col.transform.Rotate (0, 0, 120 * Time.deltaTime);
						} else {
								col.transform.Rotate (0, 0, -120 * Time.deltaTime);
						}

						col.gameObject.transform.position = Vector3.MoveTowards (col.gameObject.transform.position, Gamemanager.bananaPosition.position, (18 + Score.state * 2) * Time.deltaTime);
						if (Vector2.Distance (col.gameObject.transform.position, Gamemanager.bananaPosition.position) < 0.2f) {
								break;
						}

						yield return 0;

				}
		// Blue is set to 0 and alpha to 0.9 before the banana is deactivated.
		Color col2d = col.gameObject.GetComponent<tk2dSprite>().color;
		col2d.b=0;
		col2d.a=0.9f;
		
		col.gameObject.GetComponent<tk2dSprite>().color = col2d;
				col.SetActive (false);
		}
	
	/// <summary>
	/// Drum mode for 15 seconds: sets the drum face, banging animation and pose, and shows the
	/// drum, then each frame pulls uncollected bananas ahead of the character toward it.
	/// </summary>
	IEnumerator Magnet()
	{
		int id = mainFace.GetSpriteIdByName (characterFaces [4]);
		mainFace.SetSprite (id);
		gameObject.transform.GetChild(2).GetComponent<tk2dSpriteAnimator>().Play("banging");
		gameObject.transform.GetChild(2).GetComponent<BoxCollider2D>().center = new Vector2(0.01999998f,0.2f);
		gameObject.transform.GetChild(1).GetComponent<Transform>().localPosition =new Vector3(0.26f,-0.18f,-4);
		gameObject.transform.GetChild(2).GetComponent<Transform>().localScale =new Vector3(1.2f,1.2f,1);
		
		gameObject.transform.GetChild(2).GetComponent<BoxCollider2D>().center = new Vector2(0.01999998f,0.2f);
		banging = true;
			drum.GetComponent<MeshRenderer>().enabled = true;
		drum.GetComponent<BangingScript> ().enabled = true;
			Healthbar.instance.GetComponent<Animation> ().Play ("OnScreenHighFiveLoop");
		bangingTempTimer = 0;
		
		
		while (bangingTempTimer <15) {
			// Radius is 2 + bangingAmount; pull speed is 40 × (1 + 0.05 × bangingAmount − 0.05 ×
			// state), so amount 2 at state 1 gives 42 units per second.
			Collider2D[] col2d = Physics2D.OverlapCircleAll (transform.position,2+BangingScript.bangingAmount);
			bangingTempTimer +=Time.deltaTime;
			if (col2d.Length > 1) {
				int temp = 0;
				while (temp < col2d.Length) {
					if(col2d[temp].gameObject.tag == "banana" && col2d[temp].gameObject.GetComponent<tk2dSprite>().spriteId !=46&& col2d[temp].transform.position.x >transform.position.x)
					{
						Debug.Log(""+40*(1f+BangingScript.bangingAmount*0.05f)*Time.deltaTime);
						col2d[temp].gameObject.transform.position = Vector3.MoveTowards (col2d[temp].gameObject.transform.position,new Vector3(transform.position.x,transform.position.y,-9f), 40*(1f+BangingScript.bangingAmount*0.05f-Score.state*0.05f)*Time.deltaTime);
					}
					
					temp++;
				}    
				
				
				
			}
			yield return null;
		}
		// Restores the face, running animation, child scale, collider and position, hides the drum
		// and resumes Score's sound.
		banging = false;
		checkStatus ();
		gameObject.transform.GetChild(2).GetComponent<tk2dSpriteAnimator>().Play("running");

		gameObject.transform.GetChild(2).GetComponent<Transform>().localScale =new Vector3(1,1,1);
		gameObject.transform.GetChild(2).GetComponent<BoxCollider2D>().center = new Vector2(0.01999998f,0.43f);
		gameObject.transform.GetChild(1).GetComponent<Transform>().localPosition =new Vector3(0.32f,-0.05f,-4);
		Healthbar.instance.GetComponent<Animation> ().Stop ();
		drum.GetComponent<MeshRenderer>().enabled = false;
		drum.GetComponent<BangingScript> ().enabled = false;
		Score.instance.ResumeSound();
		}
	
	/// <summary>
	/// Each loop hides and then shows both renderers for 0.08 s each, about 13 cycles in two
	/// seconds, ending visible; hurt stays true throughout.
	/// </summary>
	IEnumerator Blinking()
	{
		hurt = true;
		float curTime = Time.time;
		while(Time.time - curTime < 2.0f)
		{
			transform.GetChild(1).GetComponent<MeshRenderer>().enabled =false;
			transform.GetChild(2).GetComponent<MeshRenderer>().enabled =false;
			yield return new WaitForSeconds(0.08f);
			transform.GetChild(1).GetComponent<MeshRenderer>().enabled =true;
			transform.GetChild(2).GetComponent<MeshRenderer>().enabled =true;
			yield return new WaitForSeconds(0.08f);
			
			
		}
		hurt = false;
	}
	
	
	/// <summary>
	/// Linecast from the character to groundEnd that hits only the ground layer.
	/// </summary>
	void raycasting() {
				Debug.DrawLine (this.transform.position, groundEnd.position, Color.green);
				grounded = Physics2D.Linecast (this.transform.position, groundEnd.position, 
			1 << LayerMask.NameToLayer ("ground"));
		if(grounded)
		{
			// On landing with five or more bananas, shows the combo text and stores the count as
			// that character's best under its own key.
			if (comboCount >= 5) {
				
				combo.GetComponent<HighFiveAnimation>().callMethod();
				combo.GetComponent<Animation>().Play("comboAnimation");
				
				
				
				combo.GetComponent<tk2dTextMesh> ().text = "Banana Combo"+"\n" + comboCount;
				if(PlayerPrefs.GetInt("currentCharacter")==0 &&PlayerPrefs.GetInt("combocounterT")<comboCount)
				{
					PlayerPrefs.SetInt("combocounterT",comboCount);
				}
				if(PlayerPrefs.GetInt("currentCharacter")==1 &&PlayerPrefs.GetInt("combocounterB")<comboCount)
				{
					PlayerPrefs.SetInt("combocounterB",comboCount);
				}
				if(PlayerPrefs.GetInt("currentCharacter")==2 &&PlayerPrefs.GetInt("combocounterO")<comboCount)
				{
					PlayerPrefs.SetInt("combocounterO",comboCount);
				}
				if(PlayerPrefs.GetInt("currentCharacter")==3 &&PlayerPrefs.GetInt("combocounterG")<comboCount)
				{
					PlayerPrefs.SetInt("combocounterG",comboCount);
				}
				}
			// Reset on every grounded frame, whether or not a combo was shown.
			comboCount = 0;
	
	}
	}

}
