// Stand-in for PoolManager (an object pool): a small working pool. A SpawnPool registers under its
// name; Spawn reuses a despawned copy of the prefab or makes a new one under the pool's object.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

public class SpawnPool : MonoBehaviour
{
	public string poolName;
	readonly List<KeyValuePair<Transform, Transform>> made = new List<KeyValuePair<Transform, Transform>>();

	void Awake() { PoolManager.Pools[poolName] = this; }

	public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
	{
		var copy = made.Find(m => m.Key == prefab && !m.Value.gameObject.activeSelf).Value;
		if (copy == null)
		{
			copy = (Transform)Instantiate(prefab);
			copy.parent = transform;
			made.Add(new KeyValuePair<Transform, Transform>(prefab, copy));
		}
		copy.position = position;
		copy.gameObject.SetActive(true);
		return copy;
	}

	public void Despawn(Transform instance) { instance.gameObject.SetActive(false); }

	public bool IsSpawned(Transform instance) { return instance.gameObject.activeSelf && made.Exists(m => m.Value == instance); }
}
