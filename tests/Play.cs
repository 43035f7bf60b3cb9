using System;
using Object = UnityEngine.Object;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty prefs and a seeded Random and plays through the example's host.
public abstract class Play
{
	protected readonly StringWriter log = new StringWriter();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 1;
		Console.SetOut(log);
	}

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands) Host.Run(command);
	}

	// The characters behind the purchase are bought by the test's own call.
	protected static void Start(int character)
	{
		PlayerPrefs.SetInt(new[] { "none", "purchasedBaboon", "purchasedOrangutan", "purchasedGorilla" }[character], 1);
		PlayerPrefs.SetInt("currentCharacter", character);
		Run("menu", "play");
	}

	protected static JumpingScript Monkey { get { return Object.FindObjectsOfType<JumpingScript>()[0]; } }

	protected static Transform Spawn(string pool, Transform prefab)
	{
		return PoolManager.Pools[pool].Spawn(prefab, new Vector3(10, 0, 0), new Quaternion());
	}

	// Moves a thing onto the monkey's body and plays a frame.
	protected static void Touch(Transform thing)
	{
		thing.position = Monkey.transform.GetChild(2).position + new Vector3(0, 0.6f);
		Run("wait 0.02");
	}

	protected static tk2dSprite Eat()
	{
		var banana = Object.FindObjectsOfType<tk2dSprite>().First(s => s.tag == "banana" && s.spriteId != 46);
		Touch(banana.transform);
		return banana;
	}

	// A rock hits the monkey, then goes.
	protected static void Hit()
	{
		var rock = Spawn("Obstacles", ObstacleInstantiater.instance.objects[0]);
		Touch(rock.GetChild(0));
		PoolManager.Pools["Obstacles"].Despawn(rock);
		Run("wait 0.02");
	}

	// The object of that name, an active one first.
	protected static T Named<T>(string name) where T : Component
	{
		return Resources.FindObjectsOfTypeAll<T>().Where(c => c.gameObject.name == name).OrderBy(c => !c.gameObject.activeInHierarchy).First();
	}

	protected static int PoolChildren()
	{
		return new[] { "Trees", "Bananas", "Obstacles", "Birds" }.Sum(p => PoolManager.Pools[p].transform.childCount);
	}
}
