using System.Linq;
using UnityEngine;
using Xunit;

public class Job01TapTests : Play
{
	[Fact]
	public void ATapStartsTheRun()
	{
		Start(0);
		var thing = Object.FindObjectsOfType<MovingObjects>().OrderBy(m => m.transform.position.x).Last();
		float x = thing.transform.position.x;
		int spawned = PoolChildren();
		Run("tap", "wait 3");
		Assert.True(Controls.ParallaxingTrigger);
		Assert.True(thing.transform.position.x < x - 5);
		Assert.True(PoolChildren() > spawned);
		Assert.Equal("177.0", Named<tk2dTextMesh>("Timer").text);
		Assert.False(Named<Transform>("TapToStart").gameObject.activeInHierarchy);
		Assert.Equal("level0", Score.instance.audioSource.clip.name);
	}
}
