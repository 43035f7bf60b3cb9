using UnityEngine;
/// <Main> <c> TransformingObjects </c> Use to transforming the textures without changing the objects position</Main>

public class TransformingObjects : MonoBehaviour {

    ///<Main> <c> dynamicSpeedChanger</c> priovides scaling to textures only.</Main>
    public static float dynamicSpeedChanger = 1.0f;
    /// <Main> <c> speed </c> represent the speed of the objects
    public float speed;
    
    /// <Main><c> pos </c> represent the texture offset of the object
    private float pos;
   
	// Use this for initialization
	void Start () {
	    
	}

    /// <Main> <c> getSpeed </c> returns the speed of the object</Main>
    public float getSpeed() {
        return speed;
    }

    /// <Main> <c> setSpeed </c> sets the speed of the object with the parameter specified</Main>
    public void setSpeed(float speedA) {
        speed = speedA;
    }
	
    /// <Main> <c> Update </c> Called by unity on every frame</Main>
	void Update () {

        if (Controls.ParallaxingTrigger)
        {
            // The step is per frame and not scaled by Time.deltaTime, so the scroll rate follows
            // the frame rate. For example, speed 0.002 with multiplier 1.5 moves 0.003 per frame.
            pos += speed * dynamicSpeedChanger;
            // Wrapping keeps the offset near 0 to 1. A repeating texture looks the same after a
            // whole-unit shift.
            if (pos > 1.0f)
            {
                pos--;
            }
            // <Main> Apply the texture offset to cause the texture to move</Main>
            renderer.material.mainTextureOffset = new Vector2(pos, 0);

        }
	    
	}
}
