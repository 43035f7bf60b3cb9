using System;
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

	protected static void Start(int character)
	{
		PlayerPrefs.SetInt("currentCharacter", character);
		Run("menu", "play");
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
