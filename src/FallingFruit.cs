using UnityEngine;
using System.Collections;

public class FallingFruit : MonoBehaviour {

	/// <Main> <c> PlayAnimation </c> shows the last fruit the baboon collected, lets it fall and hides it </Main>
	public void PlayAnimation (int index) {
		string stack = JumpingScript.fallenSpriteStack;
		if (stack.Length > 0) {
			GetComponent<tk2dSprite> ().spriteId = 16 + "cgapw".IndexOf (stack [stack.Length - 1]);
			JumpingScript.fallenSpriteStack = stack.Substring (0, stack.Length - 1);
		}
		StartCoroutine (Falling (index));
	}

	IEnumerator Falling (int index) {
		float startTime = Time.time;
		while (Time.time - startTime < 1f) {
			transform.Translate (new Vector2 ((index - 4) * Time.deltaTime, -3 * Time.deltaTime));
			yield return null;
		}
		gameObject.SetActive (false);
	}
}
