using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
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

	[Fact]
	public void HoldingMakesTheMonkeyJump()
	{
		Start(0);
		float ground = Monkey.transform.position.y;
		Run("tap", "hold 0.6");
		Assert.True(Monkey.transform.position.y > ground + 1);
		Run("wait 2");
		Assert.Equal(ground, Monkey.transform.position.y, 1);
	}

	[Fact]
	public void ABananaFillsTheBarAndFliesToTheIcon()
	{
		Start(0);
		Run("tap");
		float bar = Healthbar.barDisplay, speed = MovingObjects.speed;
		var banana = Eat();
		Assert.Equal(1, Score.bananaCounter);
		Assert.Equal("1", Named<tk2dTextMesh>("Bananas").text);
		Assert.Equal(bar + 0.0041666f, Healthbar.barDisplay, 5);
		Assert.Equal(speed + 0.068017f, MovingObjects.speed, 5);
		Assert.Equal(46, banana.spriteId);
		Run("wait 1");
		Assert.False(banana.gameObject.activeSelf);
	}

	[Fact]
	public void AHurtBlinksAndAnEmptyBarLosesTheRun()
	{
		Start(0);
		Run("tap");
		Healthbar.barDisplay = -0.5f;
		Hit();
		Assert.Equal(-0.6f, Healthbar.barDisplay, 5);
		Assert.False(Named<MeshRenderer>("Head").enabled);
		Run("wait 2.1");
		Assert.True(Named<MeshRenderer>("Head").enabled);
		Assert.False(Named<ResultCardBehaviour>("ResultCard").gameObject.activeSelf);
		Healthbar.barDisplay = -0.95f;
		Hit();
		Assert.True(Named<ResultCardBehaviour>("ResultCard").gameObject.activeSelf);
		Assert.False(Controls.ParallaxingTrigger);
	}

	[Fact]
	public void AHighFiveShakesTheTreesAndDropsTheirFruit()
	{
		Start(0);
		Run("tap");
		var coco = Spawn("Trees", Instantiater.instance.objects[2]);
		var hanging = Spawn("Trees", Instantiater.instance.objects[3]);
		coco.position = new Vector3(-5, -3, 0);
		var highFive = Spawn("Obstacles", ObstacleInstantiater.instance.objects[2]).GetChild(0);
		Touch(highFive);
		Assert.Equal("1", Named<tk2dTextMesh>("HighFives").text);
		Assert.True(Named<tk2dTextMesh>("HighFiveText").color.a > 0.5f);
		Assert.True(highFive.GetComponent<tk2dSpriteAnimator>().IsPlaying("HighFive"));
		Assert.True(coco.GetChild(1).GetChild(0).GetComponent<Animation>().IsPlaying("animatingTrunk"));
		Assert.Equal(-10, coco.GetChild(0).GetComponent<Rigidbody2D>().velocity.y, 3);
		Assert.True(hanging.GetChild(0).GetComponent<tk2dSpriteAnimator>().IsPlaying("fall"));
		Assert.True(Named<AudioSource>("HighFiveFall").isPlaying);
	}

	[Fact]
	public void FiveBananasInOneJumpAreACombo()
	{
		Start(0);
		Run("tap");
		Engine.Press();
		Run("wait 0.6");
		for (int i = 0; i < 5; i++) Eat();
		Engine.Release();
		Run("wait 2");
		Assert.Equal("Banana Combo\n5", Named<tk2dTextMesh>("Combo").text);
		Assert.Equal(5, PlayerPrefs.GetInt("combocounterT"));
	}

	[Fact]
	public void TheOrangutanCollectsCoconuts()
	{
		Start(2);
		Run("tap");
		float bar = Healthbar.barDisplay;
		var shell = Spawn("Trees", Instantiater.instance.objects[2]).GetChild(0);
		Touch(shell);
		Assert.Equal("1", Named<tk2dTextMesh>("Coconuts").text);
		Assert.Equal(2, shell.GetComponent<tk2dSprite>().spriteId);
		Assert.Equal(bar + 0.0041666f, Healthbar.barDisplay, 5);
		Run("wait 1");
		Assert.False(shell.gameObject.activeSelf);
	}

	[Fact]
	public void TheBaboonCollectsFruitAndDropsItWhenHurt()
	{
		Start(1);
		Run("tap");
		var tree = Spawn("Trees", Instantiater.instance.objects[0]);
		var fruit = tree.GetChild(tree.childCount - 1).GetComponent<tk2dSprite>();
		fruit.gameObject.SetActive(true);
		fruit.spriteId = 17;
		Touch(fruit.transform);
		Assert.Equal("1", Named<tk2dTextMesh>("Fruit").text);
		Assert.Equal(24, fruit.spriteId);
		while (fruit.gameObject.activeSelf) Run("wait 0.02");
		Assert.True(Vector2.Distance(fruit.transform.position, Named<Transform>("FruitIcon").position) < 0.3f);
		Hit();
		Assert.Equal("0", Named<tk2dTextMesh>("Fruit").text);
		var fallen = Named<FallingFruit>("FallenFruit3");
		Assert.True(fallen.gameObject.activeSelf);
		Assert.Equal(17, fallen.GetComponent<tk2dSprite>().spriteId);
		Run("wait 1.1");
		Assert.False(fallen.gameObject.activeSelf);
	}

	[Fact]
	public void TheGorillaDrumStopsTheWorldThenPullsBananasIn()
	{
		Start(3);
		Run("tap");
		Touch(Spawn("Obstacles", ObstacleGorillaDrum.instance.objectDrum));
		Assert.False(Controls.ParallaxingTrigger);
		Assert.True(Named<Transform>("DrumInstructions").gameObject.activeSelf);
		Assert.True(Named<Transform>("BlurLayer").gameObject.activeSelf);
		int trees = PoolManager.Pools["Trees"].transform.Cast<Transform>().Count(t => t.gameObject.activeSelf);
		Run("wait 8");
		Assert.Equal(trees, PoolManager.Pools["Trees"].transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
		Run("continue");
		Assert.False(Named<Transform>("DrumInstructions").gameObject.activeSelf);
		Assert.True(Controls.ParallaxingTrigger);
		Assert.True(Named<BangingScript>("DrumKit").enabled);
		Run("tap");
		Assert.Equal(0.5f, BangingScript.bangingAmount);
		var banana = Object.FindObjectsOfType<tk2dSprite>().First(s => s.tag == "banana" && s.spriteId != 46);
		banana.transform.position = Monkey.transform.position + new Vector3(2.3f, 0);
		Run("wait 0.3");
		Assert.Equal(46, banana.spriteId);
		Run("hold 1");
		Assert.True(JumpingScript.banging);
	}

	[Fact]
	public void TheTimerAndDistanceCountAndTheRunEndsWhenTimeIsUp()
	{
		Start(0);
		Run("tap", "wait 2");
		Assert.Equal("178.0", Named<tk2dTextMesh>("Timer").text);
		Assert.Equal("2.0 m", Named<tk2dTextMesh>("Distance").text);
		Score.timerCounter = 0.05f;
		Run("wait 0.1");
		Assert.True(Named<ResultCardBehaviour>("ResultCard").gameObject.activeSelf);
		Assert.False(Controls.ParallaxingTrigger);
	}

	[Fact]
	public void AFullBarWinsTheRun()
	{
		Start(0);
		Run("tap", "wait 1");
		Healthbar.barDisplay = -0.002f;
		Eat();
		Assert.Equal(1, PlayerPrefs.GetInt("winT"));
		Assert.Equal(1.02f, PlayerPrefs.GetFloat("besttimercounterT"), 2);
		Assert.True(Named<ResultCardBehaviour>("ResultCard").gameObject.activeSelf);
	}

	[Fact]
	public void TheResultCardCountsUpAndTheBestsAreSaved()
	{
		Start(0);
		Run("tap");
		Eat();
		Eat();
		Healthbar.barDisplay = -0.95f;
		Score.timerCounter = 20;
		Hit();
		Run("wait 1");
		Assert.False(Named<Transform>("ScoreCard").gameObject.activeSelf);
		Run("wait 2");
		float counted = float.Parse(Named<tk2dTextMesh>("ResultRuntime").text.TrimEnd('s'));
		Assert.InRange(counted, 1, 159);
		Assert.Equal("  2", Named<tk2dTextMesh>("ResultBananas").text);
		Assert.False(Named<Transform>("Buttons").gameObject.activeSelf);
		Run("wait 3");
		Assert.Equal("  160.0s", Named<tk2dTextMesh>("ResultRuntime").text);
		Assert.True(Named<Transform>("Buttons").gameObject.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("bananacounterT"));
		Assert.True(PlayerPrefs.GetFloat("metercounterT") > 0);
	}

	[Fact]
	public void TheHighScoresShowTheCharactersBests()
	{
		PlayerPrefs.SetInt("winT", 3);
		PlayerPrefs.SetFloat("metercounterT", 12.5f);
		PlayerPrefs.SetInt("bananacounterT", 40);
		PlayerPrefs.SetFloat("besttimercounterT", 90);
		PlayerPrefs.SetInt("combocounterT", 7);
		PlayerPrefs.SetInt("highfivecounterT", 4);
		Run("menu", "open highscores");
		var shown = new[] { "Wins", "FurthestDistance", "MostBananas", "QuickestFinish", "BiggestCombo", "MostHighFives" };
		Assert.Equal(new[] { "3", "12.5m", "40", "90.0s", "7", "4" }, shown.Select(n => Named<tk2dTextMesh>(n).text));
	}

	[Fact]
	public void TheLeaderboardSignsInOnceAndShowsTheReportedScores()
	{
		LeaderboardManager.reloadedGame = true;
		PlayerPrefs.SetInt("winT", 1000);
		Run("menu", "menu");
		Assert.Single(log.ToString().Split('\n'), l => l.Trim() == "Login Sucess");
		Run("play", "tap");
		Healthbar.barDisplay = -0.002f;
		Eat();
		Run("menu", "leaderboard");
		Assert.Contains("Leaderboard LEADERBOARD_ID_WINS: 1001", log.ToString());
	}

	[Fact]
	public void TheStoreOffersToBuyOrToSelectEachCharacter()
	{
		var characters = new[] { "Baboon", "Orangutan", "Gorilla" };
		foreach (var bought in new[] { "none" }.Concat(characters))
		{
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("purchased" + bought, 1);
			Run("menu", "open store");
			foreach (var character in characters)
			{
				Assert.Equal(character != bought, Named<tk2dSprite>("Buy" + character).gameObject.activeSelf);
				Assert.Equal(character == bought, Named<tk2dSprite>("Select" + character).gameObject.activeSelf);
			}
		}
	}

	[Fact]
	public void TheMainMenuShowsTheCharacterTheLayoutWithoutAdsAndPlaysMusic()
	{
		PlayerPrefs.SetInt("purchasedOrangutan", 1);
		PlayerPrefs.SetInt("purchasedNoAds", 1);
		PlayerPrefs.SetInt("currentCharacter", 2);
		Run("menu");
		Assert.True(Named<tk2dSprite>("OrangutanFace").gameObject.activeInHierarchy);
		Assert.False(Named<tk2dSprite>("MonkeyFace").gameObject.activeSelf);
		Assert.Equal(-4, Named<tk2dSprite>("PlayButton").transform.position.y);
		Assert.Equal(1.2f, Named<Transform>("Head").localScale.x);
		var music = Named<AudioSource>("SoundMain");
		Assert.True(music.isPlaying && music.loop && music.clip == music.GetComponent<SoundMain>().audioo);
	}

	[Fact]
	public void TheWorldIsSpawnedScrolledAndRecycled()
	{
		Start(0);
		var first = Object.FindObjectsOfType<MovingObjects>().OrderBy(m => m.transform.position.x).First();
		int spawned = PoolChildren();
		Run("tap");
		Healthbar.barDisplay = -0.5f;
		Run("wait 12");
		Assert.False(first.gameObject.activeSelf);
		Assert.True(PoolChildren() > spawned + 4);
		Assert.True(Named<MeshRenderer>("Rock").material.mainTextureOffset.x > 0);
	}
}
