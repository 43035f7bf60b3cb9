/*
 * Runs the in-level score and difficulty loop. Each frame while the level runs it counts the timer
 * down and the distance up. Static events raised through callIncrease, callDecrease and
 * CallHighFive reach the Score that subscribed in Start. Pickups raise Healthbar.barDisplay and
 * speed up MovingObjects, TransformingObjects and the distance rate, while hits lower them, and
 * checkState maps the bar to one of five tiers that switch music, animations and colours. A bar
 * reaching 0 saves a win and best times before game over; falling under -1.0 ends the run, and
 * reset restores the shared statics.
 */
using UnityEngine;
using System.Linq;

///<Main> It hold all autherities on Scoring system and control the attributes of the instantiated objects </Main>

public class Score : MonoBehaviour {


    ///<Main> <c>distanceBar<c/> represents the distance bar to show the pawn's distance achieved from start</Main>
    public tk2dTextMesh distanceBar;

    ///<Main> <c>timerBar</c> represents the timer control </Main>
    public tk2dTextMesh timerBar;
    ///<Main> <c>countBanana</c> displays the number of bananas collected </Main>
    public tk2dTextMesh countBanana;
    /// <Main> <c>bananaCounter<c/> holds the number of banana the player collected        </Main>
    public static int bananaCounter;
    /// <Main><c>highFiveCounter<c/> counts the high fives   </Main>
    public static int highFiveCounter;

    
    /// <summary>
    /// Assigned in Start, so it is null until a Score has started; TappingScript uses it to start
    /// the level music.
    /// </summary>
    public static Score instance;
    public Animation bananaSprite;

    /// <Main><c>meterCounter<c/> counts the meter distance   </Main>
    public static float meterCounter;

    /// <Main><c>timerCounter<c/> counts the time left in the level</Main>
    public static float timerCounter = 180.0f;
    /// <Main><c>speedIncreaserOffset<c/> determines the speed at which the distance grows </Main>
    public static float speedIncreaserOffset = 1.0f;
    /// <summary>
    /// Current tier, 0 to 4, set by checkState from the bar value; ResumeSound also uses it to pick
    /// the looping clip.
    /// </summary>
    public static int state = 0;
    public static bool StopSpawningTrigger = false;
    /// <summary>
    /// Clips 0 to 4 are the tier loops and clip 5 is the drum clip played by PlayGorillaSound, so
    /// at least six are needed.
    /// </summary>
    public AudioClip[] levelClips;
    public AudioSource audioSource;

    public tk2dTextMesh countHighFive;
    /// <summary>
    /// checkState plays clockanimation0 to clockanimation4 on this animator to match the tier.
    /// </summary>
    public tk2dSpriteAnimator clock;
    
      public Transform coconutSpriteOrangutan;

       public tk2dTextMesh countCoconut;

       public static int coconutCounter;

      /// <summary>
      /// Scales the extra gains ScoreIncreaser adds for character 1; at 0 that character gains the
      /// same as the others.
      /// </summary>
      public static float fruitOffset=0;

      public tk2dTextMesh fruitCollected;
      public Transform fruitSprite;

    /// Holds the number of items collected rather than banana
      public static int fruitCounter;

      public delegate void bananaIncreaser();
      /// <Main> <c> increaseBanana </c> reffers to event when the banana collecetd is increased</Main>
      public static event bananaIncreaser increaseBanana;
      public static event bananaIncreaser decreaseBanana;
      public static event highFiveIncreaser increaseHighFive;

      /// <summary>
      /// Mountain and BigBush each hold an Animation whose clips are named Mountain or
      /// BigBushAnimation followed by a tier number, played from checkState.
      /// </summary>
      public GameObject Mountain;
      public GameObject BigBush;
     
      public delegate void bananaDecreaser();
     
      public delegate void highFiveIncreaser();
      
      /// <Main> <c>Start</c> is touched before the first frame triggered Update </Main>
    void Start()
    {
        instance = this;
        audioSource.loop = true;

        // Seeds the saved timer with 180 only when the key is absent, so an existing value is
        // kept.
        if (!PlayerPrefs.HasKey("timercounter"))
        {
            PlayerPrefs.SetFloat("timercounter", 180.0f);
        }

       
        // Static events outlive this object, so these subscriptions are paired with the removals
        // in OnDestroy; a new delegate over the same method and target compares equal, which lets
        // the removal find the handler.
        increaseHighFive += new highFiveIncreaser(HighFiveIncreaser);
        increaseBanana += new bananaIncreaser(ScoreIncreaser);
        decreaseBanana += new bananaIncreaser(ScoreDecreaser);
         
    }

    public void PlayInitialClip() { 
        audioSource.clip = levelClips[0];
        audioSource.Play();
    }

    public void animatingHifiveScore() {
    }

    
    void OnEnable()
    {
    }

    void OnDestroy()
    {
        increaseHighFive -= new highFiveIncreaser(HighFiveIncreaser);
        increaseBanana -= new bananaIncreaser(ScoreIncreaser);
        decreaseBanana -= new bananaIncreaser(ScoreDecreaser);
    }

    /// <Main> <c>Update</c> is triggered on every frame. It increases the meter count and decreases the timer count. </Main>
    void Update()
    {
        // Runs only after the first tap has started the level and while parallax is on, so the
        // clock and distance stay frozen before the start and whenever ParallaxingTrigger is off.
        if(TappingScript.tap==true && Controls.ParallaxingTrigger==true)
        {
            // Checked before subtracting, so game over is requested on the frame after the timer
            // reaches zero, and again on each later frame this block still runs.
            if (timerCounter <= 0)
            {
                Gamemanager.CallGameover();
            }

            //Countdown timer
            timerCounter -= Time.deltaTime;
            // Distance grows by elapsed seconds times the rate: at offset 1.5 a 0.02 s frame adds
            // 0.03 m.
            meterCounter += Time.deltaTime * speedIncreaserOffset;
            // Both labels show one decimal, so 179.96 shows as 180.0; the literal " m" in the
            // distance format is copied through, giving text like "12.3 m".
            timerBar.text = string.Format("{0:0.0}", timerCounter);
            distanceBar.text = string.Format("{0:0.0 m}", meterCounter);
        }

    }

    /// <Main> <c> callIncrease</c> Calls banana Increaser function.</Main>
    public static void callIncrease()
    {
        // Raises the static event; with no live subscriber the event is null and Invoke throws, so
        // call it only while a started Score exists. The same holds for callDecrease and
        // CallHighFive.
        increaseBanana.Invoke();
    }

    /// <Main> <c> callDecrease</c> Calls banana Decreaser function.</Main>
    public static void callDecrease(){
        decreaseBanana.Invoke();
    }
    /// <Main> <c> ScoreDecreaser</c> Decreases the health bar and slows down the game.</Main>
    void ScoreDecreaser() {
        // Each hit takes 0.1 off the bar; from the reset value of -0.95 a single hit gives -1.05,
        // below the game-over limit checked further down.
        float scoreReducer = 0.1f;
        float healthbarReducer = 1.6324341f;
        float speedReducer = 0.4800077f;
        float scoreReduceOffset = 0.43632698f;

        //<Main> Bananadisplay is acactually the healthbar here in this section of code. </Main>
        
        Healthbar.barDisplay -= scoreReducer;
        Healthbar.instance.UpdateProgressBar();
        // Object speed drops by about 1.63 but is held at the 2.6 floor, the same value reset
        // uses.
        MovingObjects.speed -= healthbarReducer;
        
        if (MovingObjects.speed < 2.6f)
        {
            MovingObjects.speed = 2.6f;
        }

        // The texture scroll multiplier is held at 1.0 at least, its reset value.
        TransformingObjects.dynamicSpeedChanger -= speedReducer;

        if (TransformingObjects.dynamicSpeedChanger < 1.0f)
        {
            TransformingObjects.dynamicSpeedChanger = 1.0f;
        }

        speedIncreaserOffset -= scoreReduceOffset;

        // The tier is updated before the game-over check, so the visuals follow the lowered bar; a
        // value under -1.0 matches no tier, leaving state unchanged.
        checkState();

        // A loss ends the run without calling SetScore, so no win or best time is saved.
        if (Healthbar.barDisplay < -1.0f)
        {
            Gamemanager.CallGameover();
        }

    }

    /// <Main> <c> callHighFive </c> calls the high five increaser function</Main>
    public static void CallHighFive() {
        increaseHighFive.Invoke();
    }
    /// <Main> <c> highFiveIncreaser </c> Increases the highfive counter and updates its display </Main>
    void HighFiveIncreaser() {
        highFiveCounter++;
        // Concatenating with string.Empty turns the int into its label text.
        countHighFive.text = highFiveCounter + string.Empty;
    }

    /// <Main> <c> ScoreIncreaser</c> Increases the banana score, the health bar and the game speed.</Main>
    void ScoreIncreaser()
    {
       
        // checkState runs before the bar is raised below, so it sees the value from before this
        // pickup; a pickup that crosses a band boundary switches tier only on the next pickup,
        // coconut or hit.
        checkState();
        bananaCounter++;
        Healthbar.instance.UpdateProgressBar();
        countBanana.text = bananaCounter + string.Empty;

        //<Main> Bananadisplay is acactually the healthbar here in this section of code. </Main>
        


        float scoreIncreaser = 0.0041666f;
        float healthbarIncreaser = 0.068017f;
        float speedIncreaser = 0.02f;
        float scoreIncreaserOffset = 0.01818f;

        // Character 1 adds fruitOffset-scaled bonuses to each base gain; with fruitOffset 0.1 the
        // bar rises by 0.0041666 + 0.0061258, about 0.0103, per banana instead of 0.0041666.
        if (PlayerPrefs.GetInt("currentCharacter")==1)
        {
            Healthbar.barDisplay += scoreIncreaser + 0.061258215f * fruitOffset;


            //<Main> Increases the animation speed smoothly </Main>
            TransformingObjects.dynamicSpeedChanger += speedIncreaser + 0.29404414f * fruitOffset;
           

            //<Main> Increases the dynamic speed of the objects instantiated </Main>
            MovingObjects.speed += healthbarIncreaser + fruitOffset;
            

            //<Main> Increases the speed at which the distance grows </Main>
            speedIncreaserOffset += scoreIncreaserOffset + 0.26728612f * fruitOffset;
        }
        else
        {

            // With the base gain, the bar needs about 229 pickups from -0.95 to reach 0.
            Healthbar.barDisplay += scoreIncreaser;


            //<Main> Increases the animation speed smoothly </Main>
            TransformingObjects.dynamicSpeedChanger += speedIncreaser;


            //<Main> Increases the dynamic speed of the objects instantiated </Main>
            MovingObjects.speed += healthbarIncreaser;

            //<Main> Increases the speed at which the distance grows </Main>
            speedIncreaserOffset += scoreIncreaserOffset;
        }

		// Reaching 0 counts as a win: SetScore saves it before the game is ended.
		if (Healthbar.barDisplay >= 0.0f)
        {
            SetScore();
			Gamemanager.CallGameover();
		}
    }

    public void SetScore()
    {

        // currentCharacter 0 to 3 picks the win key suffix T, B, O or G; any other value saves no
        // win count.
        if (PlayerPrefs.GetInt("currentCharacter") == 0) {
            if (PlayerPrefs.HasKey("winT"))
            {
                PlayerPrefs.SetInt("winT", PlayerPrefs.GetInt("winT") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("winT", 1);
            }
        }
        else if(PlayerPrefs.GetInt("currentCharacter")==1)
        {
            if (PlayerPrefs.HasKey("winB"))
            {
                PlayerPrefs.SetInt("winB", PlayerPrefs.GetInt("winB") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("winB", 1);
            }
        }
        else if (PlayerPrefs.GetInt("currentCharacter") == 2)
        {
            if (PlayerPrefs.HasKey("winO"))
            {
                PlayerPrefs.SetInt("winO", PlayerPrefs.GetInt("winO") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("winO", 1);
            }
        }
        else if (PlayerPrefs.GetInt("currentCharacter") == 3)
        {
            if (PlayerPrefs.HasKey("winG"))
            {
                PlayerPrefs.SetInt("winG", PlayerPrefs.GetInt("winG") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("winG", 1);
            }
        }



        // Missing keys read as 0. The loop keeps the largest of the four win counts, and that
        // value, not the current character's count, goes to the wins leaderboard; if all are 0, 0
        // is sent.
        int[] values = { PlayerPrefs.GetInt("winT"), PlayerPrefs.GetInt("winB"), PlayerPrefs.GetInt("winO"), PlayerPrefs.GetInt("winG") };
        //Find index of greatest value
        int greatest = 0;
        int index = -1;
        for (int i = 0; i < values.Length; i++)
        {
            int value = values[i];
            if (value > greatest)
            {
                greatest = value;
                index = i;
            }
        }
        LeaderboardManager.instance.updateScore(greatest, "LEADERBOARD_ID_WINS");
        // Elapsed time is 180 minus the time left: with 42.5 s left the run took 137.5 s, which
        // replaces the saved best only if larger. A missing key reads as 0, so the first win is
        // saved.
        if (PlayerPrefs.GetFloat("besttimerever") < (180.0f - timerCounter))
        {
            PlayerPrefs.SetFloat("besttimerever", (180.0f - timerCounter));
        }
       
		// The float best is cast to long, dropping the fraction: 137.5 is reported as 137.
		LeaderboardManager.instance.updateScore ((long)PlayerPrefs.GetFloat ("besttimerever"), "LEADERBOARD_ID_BEST_TIME");
        // The same comparison against a per-character best, keyed by the same T, B, O and G
        // suffixes as the win counts.
        if (PlayerPrefs.GetInt("currentCharacter") == 0)
        {
            if (PlayerPrefs.GetFloat("besttimercounterT") < (180.0f - timerCounter))
            {
                PlayerPrefs.SetFloat("besttimercounterT", (180.0f - timerCounter));
            }
        }
        else if (PlayerPrefs.GetInt("currentCharacter") == 1)
        {
            if (PlayerPrefs.GetFloat("besttimercounterB") < (180.0f - timerCounter))
            {
                PlayerPrefs.SetFloat("besttimercounterB", (180.0f - timerCounter));
            }
        }
        else if (PlayerPrefs.GetInt("currentCharacter") == 2)
        {
            if (PlayerPrefs.GetFloat("besttimercounterO") < (180.0f - timerCounter))
            {
                PlayerPrefs.SetFloat("besttimercounterO", (180.0f - timerCounter));
            }
        }
        else if (PlayerPrefs.GetInt("currentCharacter") == 3)
        {
            if (PlayerPrefs.GetFloat("besttimercounterG") < (180.0f - timerCounter))
            {
                PlayerPrefs.SetFloat("besttimercounterG", (180.0f - timerCounter));
            }
        }
    }

    /// <summary>
    /// Applies the same fixed gains as the non-character-1 branch of ScoreIncreaser, counts
    /// coconuts instead of bananas, and ends the run as a win once the bar reaches 0.
    /// </summary>
    public void CoconutIncreaser() {
		checkState ();
		coconutCounter++;
        countCoconut.text = coconutCounter + string.Empty;
        Healthbar.barDisplay += 0.0041666f;
        TransformingObjects.dynamicSpeedChanger += 0.02f;
        MovingObjects.speed += 0.068017f;
        speedIncreaserOffset += 0.01818f;
       if (Healthbar.barDisplay >= 0.0f)
        {
            SetScore();
            Gamemanager.CallGameover();
        }
    }
    public void FruitIncreaser()
    {
        // Only the fruit count and its label change; the bar and speeds stay as they are.
        fruitCounter++;
        fruitCollected.text = fruitCounter + string.Empty;
        
    }
    public int FruitDecreaser(float rate) {
        // Removes a fraction of the fruits, rounded up: 7 fruits at rate 0.25 gives Ceil(1.75) =
        // 2, leaving 5. The count is floored at 0, but the full rounded amount is returned, so 3
        // fruits at rate 1.5 returns 5 and leaves 0.
        float reduceAmount = Mathf.Ceil(fruitCounter * rate);
        fruitCounter -= (int)reduceAmount;
        
        if (fruitCounter < 0)
        {
            fruitCounter = 0;
        }
        fruitCollected.text = fruitCounter + string.Empty;
        return (int)reduceAmount;
        
    }

    public void PlayGorillaSound() {
        Debug.Log("gorilla druum");
        // Swaps the tier loop for clip 5; ResumeSound later brings back the loop for the current
        // state.
        audioSource.clip = levelClips[5];
        audioSource.Play();
    }
    public void ResumeSound() {

        audioSource.Stop();
        // States 0 to 4 map to levelClips with the same index; any other value restarts whichever
        // clip is already set.
        if (state == 0)
        {
            audioSource.clip = levelClips[0];
        }
        else if (state == 1)
        {
            audioSource.clip = levelClips[1];
        }
        else if (state == 2)
        {
            audioSource.clip = levelClips[2];
        }
        else if (state == 3)
        {
            audioSource.clip = levelClips[3];
        }
        else if (state == 4)
        {
            audioSource.clip = levelClips[4];
        }
       
        audioSource.Play();
        audioSource.loop = true;
        
    }
    /// <summary>
    /// Bands on the bar: from -1.0 up to -0.8 is tier 0, then 0.2-wide bands up to tier 3 below
    /// -0.2, and above -0.2 is tier 4. The state checks let each branch run only when the tier
    /// changes, not on every call. A value of exactly -0.2, or under -1.0, matches no band and
    /// leaves state as it was.
    /// </summary>
    void checkState() {

        

        // Tier 0 returns the background to white and turns MovingObjects.offSet off.
        if (Healthbar.barDisplay < -0.8f && Healthbar.barDisplay >= -1.0f && state != 0)
        {
            clock.Play("clockanimation0");
            bananaSprite.Play("bananaCollection1");
            fruitSprite.gameObject.GetComponent<Animation>().Play("bananaCollection1");
            // Music switches only while JumpingScript.banging is false, so a drum clip already
            // playing is left alone; every tier follows this rule.
            if (JumpingScript.banging == false)
            {
                audioSource.Stop();
                audioSource.clip = levelClips[0];
                audioSource.Play(0);
                audioSource.loop = true;
            }
            state = 0;
            BigBush.GetComponent<Animation>().Play("BigBushAnimation"+state);
            Mountain.GetComponent<Animation>().Play("Mountain" + state);
            MovingObjects.offSet = false;
            JumpingScript.callCheckStatus();
            GameObject.FindWithTag("MainBackground").GetComponent<tk2dSprite>().color = Color.white;
          
        }
        else if ( Healthbar.barDisplay < -0.6f && Healthbar.barDisplay >= -0.8f  && state != 1)
        {
            BigBush.GetComponent<Animation>().Play("BigBushAnimation" + state);
            Mountain.GetComponent<Animation>().Play("Mountain" + state);
            clock.Play("clockanimation1");
            bananaSprite.Play("bananaCollection2");
            fruitSprite.gameObject.GetComponent<Animation>().Play("bananaCollection2");

            if (JumpingScript.banging == false)
            {
                audioSource.Stop();
                audioSource.clip = levelClips[1];
                audioSource.Play();
                audioSource.loop = true;
            }
            state = 1;
            JumpingScript.callCheckStatus();
            MovingObjects.offSet = true;
            // Tier 1 tints the main background and sets the Rock object to white; FindWithTag
            // returns a single object, so any other object with that tag keeps its colour.
            Color currentColor = GameObject.FindWithTag("MainBackground").GetComponent<tk2dSprite>().color;
            currentColor.r = 0.7215f;
            currentColor.g = 0.9174f;
            currentColor.b = 0.8117f;
            GameObject.FindWithTag("MainBackground").GetComponent<tk2dSprite>().color = currentColor;
            GameObject.FindWithTag("Rock").renderer.material.color = Color.white;
            
        }
        else if (Healthbar.barDisplay < -0.4f && Healthbar.barDisplay >= -0.6f  && state != 2)
        {
            
            BigBush.GetComponent<Animation>().Play("BigBushAnimation" + state);
            Mountain.GetComponent<Animation>().Play("Mountain" + state);
            
            clock.Play("clockanimation2");
           
            bananaSprite.Play("bananaCollection3");
            fruitSprite.gameObject.GetComponent<Animation>().Play("bananaCollection3");
            if (JumpingScript.banging == false)
            {
                audioSource.Stop();
                audioSource.clip = levelClips[2];
                audioSource.Play();
                audioSource.loop = true;
            }
            state = 2;
            JumpingScript.callCheckStatus();
          
            
            
            // Tier 2 gives the rock the background tint and sets the grass and small layers to
            // white, undoing tier 4's red when the bar falls back. MovingObjects.offSet is left as
            // the previous tier set it.
            Color currentColor = GameObject.FindWithTag("MainBackground").GetComponent<tk2dSprite>().color;
            currentColor.r = 1.0f;
            currentColor.g = 0.6666f;
            currentColor.b = 0.6274f;
            GameObject.FindWithTag("MainBackground").GetComponent<tk2dSprite>().color = currentColor;
            GameObject.FindWithTag("Rock").renderer.material.color = currentColor;
            GameObject.FindWithTag("BigGrass").renderer.material.color = Color.white;
            GameObject.FindWithTag("BackSmall").renderer.material.color = Color.white;
            GameObject.FindWithTag("ForwardSmall").renderer.material.color = Color.white;
           
        }
        else if (Healthbar.barDisplay < -0.2f && Healthbar.barDisplay >= -0.4f && state != 3)
        {
            BigBush.GetComponent<Animation>().Play("BigBushAnimation" + state);
            Mountain.GetComponent<Animation>().Play("Mountain" + state);
            clock.Play("clockanimation3");
            bananaSprite.Play("bananaCollection4");
            fruitSprite.gameObject.GetComponent<Animation>().Play("bananaCollection4");
           
            
            if (JumpingScript.banging == false)
            {
                audioSource.Stop();
                audioSource.clip = levelClips[3];
                audioSource.Play();
                audioSource.loop = true;
            }
            state = 3;
            JumpingScript.callCheckStatus();
            MovingObjects.offSet = true;
            
            
            Color currentColor = GameObject.FindWithTag("MainBackground").GetComponent<tk2dSprite>().color;
            currentColor.r = 0.8313f;
            currentColor.g = 0.392f;
            currentColor.b = 0.3137f;
            GameObject.FindWithTag("MainBackground").GetComponent<tk2dSprite>().color = currentColor;
            GameObject.FindWithTag("Rock").renderer.material.color = currentColor;
            GameObject.FindWithTag("BigGrass").renderer.material.color = Color.white;
            GameObject.FindWithTag("BackSmall").renderer.material.color = Color.white;
            GameObject.FindWithTag("ForwardSmall").renderer.material.color = Color.white;
          


        }
        else if (Healthbar.barDisplay > -0.2f && state != 4 )
        {
            BigBush.GetComponent<Animation>().Play("BigBushAnimation" + state);
            Mountain.GetComponent<Animation>().Play("Mountain" + state);
            clock.Play("clockanimation4");
            bananaSprite.Play("bananaCollection5");
            fruitSprite.gameObject.GetComponent<Animation>().Play("bananaCollection5");
            if (JumpingScript.banging == false)
            {
                audioSource.Stop();
                audioSource.clip = levelClips[4];
                audioSource.Play();
                audioSource.loop = true;
            }
            state = 4;
            
            
            JumpingScript.callCheckStatus();
            Color currentColor = GameObject.FindWithTag("MainBackground").GetComponent<tk2dSprite>().color;
            
            // Tier 4 paints the background and all four tagged layers pure red.
            currentColor = Color.red;
            GameObject.FindWithTag("MainBackground").GetComponent<tk2dSprite>().color = currentColor;
            GameObject.FindWithTag("Rock").renderer.material.color = currentColor;
            GameObject.FindWithTag("BigGrass").renderer.material.color = currentColor;
            GameObject.FindWithTag("BackSmall").renderer.material.color = currentColor;
            GameObject.FindWithTag("ForwardSmall").renderer.material.color = currentColor;
            MovingObjects.offSet = true;
           
        }
        
      

    }
    /// <Main> <c> GetOrangutonCoconutPosition </c> returns the position of the Orangutan</Main>
    public Transform GetOrangutonCoconutPosition() {
        return coconutSpriteOrangutan.transform;
    }
    /// <Main> <c> GetBaboonFruitPosition </c> returns the position of the fruit sprite</Main>
    public Transform GetBaboonFruitPosition()
    {
        return fruitSprite.transform;
    }

    /// <Main> <c> reset </c> resets the game variables to their initial values </Main>
    public static void reset() {
        
        // Static fields keep their values across scene loads, so this must run before a new run.
        // The bar returns to -0.95, inside tier 0, and state 0 already matches it, so checkState
        // changes nothing until the bar leaves that band.
        JumpingScript.drumShower = false;
        coconutCounter = 0;
        highFiveCounter = 0;
        JumpingScript.tapped = false;
        meterCounter = 0.0f;
        bananaCounter = 0;
        timerCounter = 180.0f;
        fruitCounter = 0;
        JumpingScript.fallenSpriteStack = string.Empty;
        Healthbar.barDisplay = -0.95f;
        MovingObjects.speed = 2.6f;
        speedIncreaserOffset = 1.0f;
        TransformingObjects.dynamicSpeedChanger = 1.0f;

        Controls.ParallaxingTrigger = false;
        state = 0;
        

    }
   
}
