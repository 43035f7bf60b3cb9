using UnityEngine;

public class BangingScript : MonoBehaviour {

	/// <Main> <c> bangingAmount </c> grows with each tap on the drum and widens the banana magnet </Main>
	public static float bangingAmount;

	void OnEnable () {
		bangingAmount = 0;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			bangingAmount += 0.5f;
		}
	}
}
