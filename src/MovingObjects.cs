/*
 * Scrolls the object left at a shared static speed while Controls.ParallaxingTrigger is set. When
 * the static offSet flag is raised, it restyles the upper half of its children according to
 * Score.state: fixed scale and white at state 0, then spin, pulsing scale and random tints at
 * higher states. Spin, pulse and colour easing run as coroutines that loop every frame until the
 * child or its parent goes inactive. offSet is cleared in LateUpdate, so a raised flag affects
 * only the Update calls of that frame. Spawners read the target child positions through
 * GetChildPosition.
 */
using UnityEngine;
using System.Collections;

public class MovingObjects : MonoBehaviour 
{
	/// <summary>
	/// Static, so one value is shared by every instance and is also read by MovingBird and
	/// ObstacleInstantiater. Changing it alters scroll speed and spawn delays together.
	/// </summary>
	public static float speed = 2.6f;
	public Transform[] childPosition;
	/// <summary>
	/// One-frame flag: the LateUpdate of any instance clears it, so only Update calls that run
	/// before then see it as true.
	/// </summary>
	public static bool offSet;

	/// <summary>
	/// Returns the field's own array reference, so callers read the inspector-set transforms
	/// directly.
	/// </summary>
	public Transform[] GetChildPosition()
	{
		return childPosition;
	}
	
	void Start () 
	{
	}

	void OnEnable()
	{
	}

	/// <summary>
	/// Spins the transform at 120 degrees per second from a random start angle of 0 to 359. The
	/// direction is drawn once: values 0–2 give a positive z rate and 3–5 a negative one. The loop
	/// stops when the transform's own GameObject is inactive.
	/// </summary>
	IEnumerator rotating(Transform trans)
	{
		int temp = Random.Range (0, 6);
		trans.eulerAngles = new Vector3 (0,0,Random.Range(0,360));

		while(trans.gameObject.activeSelf)
		{
			if(temp < 3)
			{
				trans.Rotate (0, 0, 120*Time.deltaTime);
			}
			else
			{
				trans.Rotate (0, 0, -120*Time.deltaTime);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Pulses the sprite scale between about 1.3 and 2.5 by a fixed step per frame, since speed is
	/// the deltaTime value passed at start. For example, from 2.0 shrinking by 0.016 per frame, x
	/// drops below 1.3 after about 44 frames and then grows until it passes 2.5. The loop ends once
	/// the parent is inactive.
	/// </summary>
	IEnumerator scalling(Transform trans, float speed)
	{
		int temp = Random.Range (0, 6);
		
		while(trans.parent.gameObject.activeSelf)
		{
			if(temp < 3)
			{
				trans.GetComponent<tk2dSprite> ().scale -= new Vector3(speed, speed, 1.0f);
				if(trans.GetComponent<tk2dSprite>().scale.x < 1.3f)
				{
					temp = 4;
				}
			}
			else
			{
				trans.GetComponent<tk2dSprite> ().scale += new Vector3(speed, speed, 1.0f);
				if(trans.GetComponent<tk2dSprite>().scale.x > 2.5f)
				{
					temp = 2;
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Picks one of six colours with equal chance. Five are built by overwriting all three channels
	/// of Color.red, which keeps its alpha of 1; the sixth is white.
	/// </summary>
	Color CheckColor()
	{
		Color c = new Color ();
		int temp = Random.Range (0, 6);

		if (temp == 0) 
		{
			c = Color.red;
			c.r = 0.8196f;
			c.g = 0.4549f;
			c.b = 0.09196f;
		}
		else if(temp == 1)
		{
			c = Color.red;
			c.r = 0.83529f;
			c.g = 0.721568f;
			c.b = 0.4156f;
		}
		else if(temp == 2)
		{
			c = Color.red;
			c.r = 0.5568f;
			c.g = 0.7863f;
			c.b = 0.4706f;
		}
		else if(temp == 3)
		{
			c = Color.red;
			c.r = 0.0588f;
			c.g = 0.75f;
			c.b = 0.0f;
		}
		else if(temp == 4)
		{
			c = Color.red;
			c.r = 0.98039f;
			c.g = 0.6352f;
			c.b = 0.41568f;
		}
		else if(temp == 5)
		{
			c = Color.white;
		}
		return c;
	}

	/// <summary>
	/// Eases the sprite colour toward a random target by 3 times deltaTime each frame. Once the red
	/// channel is within 0.1 of the target, a new target is drawn, whether or not green and blue
	/// have arrived.
	/// </summary>
	IEnumerator coloring(Transform trans)
	{
		Color myColor = CheckColor ();
		while(trans.parent.gameObject.activeSelf)
		{
			trans.GetComponent<tk2dSprite> ().color = Color.Lerp (trans.GetComponent<tk2dSprite> ().color, myColor, Time.deltaTime*3);
			if(Mathf.Abs(myColor.r - trans.GetComponent<tk2dSprite> ().color.r) < 0.1f)
			{
				myColor = CheckColor ();
			}
			yield return null;
		}
	}

	/// <summary>
	/// Flips mode between 0 and 1 once current has drifted more than 0.5 from original; any nonzero
	/// mode becomes 0. For example, original 1, current 1.6 and mode 0 give 1, while current 1.4
	/// keeps 0.
	/// </summary>
	int changeMode(float original, float current, int mode)
	{
		if (Mathf.Abs (original - current) > 0.5f) 
		{
			if(mode == 0)
			{
				mode = 1;
			}
			else
			{
				mode = 0;
			}
		}
		return mode;
	}

	int setMode()
	{
		return Random.Range (0, 2);
	}

	/// <summary>
	/// Moves temp by one frame's deltaTime: up for mode 0, down for any other mode.
	/// </summary>
	float changing(float temp, int mode)
	{
		if (mode == 0) 
		{
			temp += Time.deltaTime;
		} else 
		{
			temp -= Time.deltaTime;
		}

		return temp;
	}
	// Update is called once per frame
	void Update () 
	{
		// Movement and restyling both stop while Controls.ParallaxingTrigger is false.
		if (Controls.ParallaxingTrigger) {
			transform.Translate (-Vector2.right * speed * Time.deltaTime);
			if(childPosition.Length > 0)
			{
				// Only the upper half of the children is restyled. With 6 children, i runs 0 to 2
				// and touches children 3, 4 and 5; with 5 children it touches 3 and 4. The loop is
				// entered only when childPosition is non-empty.
				for(int i = 0; i < (transform.childCount/2); i++)
				{
					// Every branch requires offSet, so restyling happens only in a frame where the
					// flag was raised. A state outside 0–4 changes nothing.
					if(Score.state == 0 && offSet)
					{
						Color temp = transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color;
						temp = Color.white;
						transform.GetChild ((transform.childCount/2) + i).GetComponent<tk2dSprite> ().scale = new Vector2 (1.3f, 1.3f);
						transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color = temp;
					}
					else if(Score.state == 1 && offSet)
					{
						transform.GetChild ((transform.childCount/2) + i).GetComponent<tk2dSprite> ().scale = new Vector2 (1.3f, 1.3f);
						Color temp = transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color;
						temp = Color.white;
						transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color = temp;
						// From state 1 up, each restyle starts new coroutines on this component
						// for that child, and they keep running until their stop condition holds.
						StartCoroutine(rotating (transform.GetChild ((transform.childCount/2) + i).transform));
					}
					else if(Score.state == 2 && offSet)
					{
						float temp = Random.Range (1.3f, 2.5f);
						transform.GetChild ((transform.childCount/2) + i).GetComponent<tk2dSprite> ().scale = new Vector2 (temp, temp);
						Color color = transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color;
						color = Color.white;
						transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color = color;
						StartCoroutine(rotating (transform.GetChild ((transform.childCount/2) + i).transform));
						// Time.deltaTime here fixes the per-frame scaling step for the life of the
						// coroutine; state 3 uses 1.5 times this and state 4 twice this.
						StartCoroutine(scalling(transform.GetChild ((transform.childCount/2) + i).transform, Time.deltaTime));
					}
					else if(Score.state == 3 && offSet)
					{
						float temp = Random.Range (1.3f, 2.5f);
						transform.GetChild ((transform.childCount/2) + i).GetComponent<tk2dSprite> ().scale = new Vector2 (temp, temp);
						StartCoroutine(rotating (transform.GetChild ((transform.childCount/2) + i).transform));
						StartCoroutine(scalling(transform.GetChild ((transform.childCount/2) + i).transform, Time.deltaTime*1.5f));

						//add random coloring

						Color color = transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color;
						// State 3 sets one of six fixed tints once, with no easing coroutine. This
						// table is separate from the one in CheckColor.
						int t = Random.Range (0, 6);
						if(t == 0)
						{
							color = Color.red;
							color.r = 0.98039f;
							color.g = 0.6352f;
							color.b = 0.41568f;
						}
						else if(t == 1)
						{
							color = Color.red;
							color.r = 0.83529f;
							color.g = 0.721568f;
							color.b = 0.4156f;
						}
						else if(t == 2)
						{
							color = Color.red;
							color.r = 0.5568f;
							color.g = 0.4863f;
							color.b = 0.4706f;
						}
						else if(t == 3)
						{
							color = Color.green;
						}
						else if(t == 4)
						{
							color = Color.red;
							color.r = 0.8196f;
							color.g = 0.4549f;
							color.b = 0.09196f;
						}
						else if(t == 5)
						{
							color = Color.white;
						}

						transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color = color;
					}
					else if(Score.state == 4 && offSet)
					{
						float temp = Random.Range (1.3f, 2.5f);
						transform.GetChild ((transform.childCount/2) + i).GetComponent<tk2dSprite> ().scale = new Vector2 (temp, temp);
						Color color = transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color;

						StartCoroutine(rotating (transform.GetChild ((transform.childCount/2) + i).transform));
						StartCoroutine(scalling(transform.GetChild ((transform.childCount/2) + i).transform, Time.deltaTime*2.0f));

						//add coloring

						
						int t = Random.Range (0, 6);
						if(t == 0)
						{
							color = Color.red;
							color.r = 0.98039f;
							color.g = 0.6352f;
							color.b = 0.41568f;
						}
						else if(t == 1)
						{
							color = Color.red;
							color.r = 0.83529f;
							color.g = 0.721568f;
							color.b = 0.4156f;
						}
						else if(t == 2)
						{
							color = Color.red;
							color.r = 0.5568f;
							color.g = 0.4863f;
							color.b = 0.4706f;
						}
						else if(t == 3)
						{
							color = Color.green;
						}
						else if(t == 4)
						{
							color = Color.red;
							color.r = 0.8196f;
							color.g = 0.4549f;
							color.b = 0.09196f;
						}
						else if(t == 5)
						{
							color = Color.white;
						}
						// StartCoroutine runs coloring up to its first yield right away, so its
						// first easing step uses the old colour. The tint assigned next is the
						// starting point from the following frame on.
						StartCoroutine(coloring(transform.GetChild ((transform.childCount/2) + i).transform));

						transform.GetChild ((transform.childCount/2) + i).transform.gameObject.GetComponent<tk2dSprite> ().color = color;
					}
				}
			}
		}
	}

	void LateUpdate ()
	{
		// Clearing here, after all Update calls, limits a raised offSet to the frame it was raised
		// in.
		offSet = false;
	}
}
