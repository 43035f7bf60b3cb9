/*
 * Returns objects to a pool when they enter this trigger, first resetting parts of certain
 * obstacle groups. The work depends on the tag of the hit collider's parent. For "Coco",
 * "HangingMonkeyP" and "Tree", the last child moves onto the second-to-last child's position and
 * has its sprite id remapped. "Coco" and "HangingMonkeyP" also put child 0 back at child 2's
 * position with gravity off, and the monkey replays "treeEnemy". Then the parent is despawned if
 * the pool tracks it; otherwise the collider's own object is.
 */
using UnityEngine;

public class Remover : MonoBehaviour {
	public string poolName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter2D(Collider2D col)
	{
		// The collider must have a parent, since these tag reads sit outside the try block. Only
		// the five listed sprite ids are swapped for others; any other id is left as it is.
		if (col.transform.parent.tag == "Coco" || col.transform.parent.tag == "HangingMonkeyP" || col.transform.parent.tag == "Tree") 
		{
			col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).transform.position = col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 2).transform.position;
			if (col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId == 23) {
				col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId = 16;
			} else if (col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId == 24) {
				col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId = 17;
			} else if (col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId == 22) {
				col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId = 19;
			} else if (col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId == 21) {
				col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId = 18;
			} else if (col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId == 25) {
				col.gameObject.transform.parent.GetChild (col.gameObject.transform.parent.childCount - 1).GetComponent<tk2dSprite> ().spriteId = 20;
			}
		}
		if (col.transform.parent.tag == "Coco") 
		{
			col.gameObject.transform.parent.GetChild (0).transform.position = col.transform.parent.GetChild (2).transform.position;
			// Gravity scale 0 keeps child 0 at the reset spot instead of letting it fall.
			col.transform.parent.GetChild (0).GetComponent<Rigidbody2D>().gravityScale = 0;
		}
		if(col.transform.parent.tag == "HangingMonkeyP")
		{
			col.gameObject.transform.parent.GetChild (0).GetComponent<tk2dSpriteAnimator> ().Play ("treeEnemy");
			col.gameObject.transform.parent.GetChild (0).transform.position = col.transform.parent.GetChild (2).transform.position;
			col.transform.parent.GetChild (0).GetComponent<Rigidbody2D>().gravityScale = 0;
		}
		// Any exception from the pool lookup or despawn calls is caught and only logged.
		try
		{
			// The parent is tried first so a pooled group goes back whole. The collider's own
			// object is despawned only if its parent is not spawned from this pool.
			if(PoolManager.Pools[poolName].IsSpawned(col.gameObject.transform.parent.transform))
			{
				PoolManager.Pools[poolName].Despawn (col.gameObject.transform.parent.transform);
			}
			else if(PoolManager.Pools[poolName].IsSpawned(col.gameObject.transform))
			{
				PoolManager.Pools[poolName].Despawn (col.gameObject.transform);
			}
		}
		catch
		{
			Debug.Log ("error found");
		}
	}
}
