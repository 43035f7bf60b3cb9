/*
 * Tests game rules end to end by driving a scene through helpers inherited from Play. Each test
 * starts a run for a character index and issues scripted commands such as taps and waits. It then
 * sets static game state directly, triggers eating, hurting or touching, and checks the resulting
 * static fields, components and saved preferences. The tests share static state on Score,
 * Healthbar, MovingObjects and others, so each one sets the values it depends on after starting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;
using Object = UnityEngine.Object;

public class RuleTests : Play
{
	[Fact]
	public void TheLevelsFollowTheBarUpAndBackDown()
	{
		Start(0);
		Run("tap");
		var background = Named<tk2dSprite>("MainBackground");
		var monkey = Monkey.gameObject;
		// Turning the monkey off and on fires its Unity disable and enable callbacks before the
		// banana is spawned.
		monkey.SetActive(false);
		monkey.SetActive(true);
		Spawn("Bananas", InstanTiaterBanana.instance.objects[0]);
		// Each bar value is expected to pick a level; for state 3 the monkey scale is 0.7 + 0.05 *
		// 3 = 0.85 and the clip is level3.
		foreach (var (bar, state) in new[] { (-0.8f, 1), (-0.6f, 2), (-0.4f, 3), (-0.19f, 4) })
		{
			Healthbar.barDisplay = bar;
			Eat();
			Assert.Equal(state, Score.state);
			if (state == 1)
				Assert.All(Object.FindObjectsOfType<tk2dSprite>().Where(s => s.tag == "banana" && s.spriteId != 46), s => Assert.Equal(1.3f, s.scale.x));
			Assert.Equal(0.7f + 0.05f * state, Monkey.transform.localScale.x, 5);
			Assert.Equal("level" + state, Score.instance.audioSource.clip.name);
		}
		Assert.Equal(Color.red, background.color);
		// A hurt from -0.8 is expected to return to state 0, the base scale 0.7 and a white
		// background.
		Healthbar.barDisplay = -0.8f;
		Hit();
		Assert.Equal(0, Score.state);
		Assert.Equal(0.7f, Monkey.transform.localScale.x, 5);
		Assert.Equal(Color.white, background.color);
	}

	[Fact]
	public void AHurtSlowsTheGameToItsFloorsOnceWhileBlinkingAndLosesBelowMinusOne()
	{
		Start(0);
		Run("tap");
		Healthbar.barDisplay = -0.5f;
		MovingObjects.speed = 3;
		TransformingObjects.dynamicSpeedChanger = 1.2f;
		Hit();
		Hit();
		// Two back-to-back hits lower the bar by only 0.1 in total, so the second hit, landing
		// while blinking, is expected to change nothing.
		Assert.Equal(-0.6f, Healthbar.barDisplay, 5);
		Assert.Equal(2.6f, MovingObjects.speed);
		Assert.Equal(1f, TransformingObjects.dynamicSpeedChanger);
		// Waiting 2.1 seconds lets the blinking end so the next hit counts; the hit from -0.9 sets
		// ParallaxingTrigger and a later hit clears it.
		Run("wait 2.1");
		Healthbar.barDisplay = -0.9f;
		Hit();
		Assert.True(Controls.ParallaxingTrigger);
		Run("wait 2.1");
		Hit();
		Assert.False(Controls.ParallaxingTrigger);
	}

	/// <summary>
	/// Fake platform that keeps the last score reported per leaderboard id and never calls the
	/// callback.
	/// </summary>
	class Board : ISocialPlatform
	{
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public ILocalUser localUser { get { return null; } }
		public void ShowLeaderboardUI() { }
		public void ReportScore(long score, string board, Action<bool> callback) { scores[board] = score; }
	}

	[Fact]
	public void AWinCountsForItsCharacterAndReportsTheMostWinsAndTheBestTime()
	{
		PlayerPrefs.SetInt("winG", 5);
		PlayerPrefs.SetInt("winB", 2);
		PlayerPrefs.SetFloat("besttimercounterB", 500);
		Start(1);
		var board = new Board();
		// Made active so the reports sent on the win land in board.scores.
		Social.Active = board;
		Run("tap");
		Score.timerCounter = 100;
		Healthbar.barDisplay = -0.001f;
		Eat();
		// Only winB, the key for character 1, rises from 2 to 3, yet the reported wins is 5, the
		// larger count from winG; the best time 80 goes to the shared key while besttimercounterB
		// keeps 500.
		Assert.Equal(3, PlayerPrefs.GetInt("winB"));
		Assert.Equal(5, PlayerPrefs.GetInt("winG"));
		Assert.Equal(5, board.scores["LEADERBOARD_ID_WINS"]);
		Assert.Equal(80, board.scores["LEADERBOARD_ID_BEST_TIME"]);
		Assert.Equal(80, PlayerPrefs.GetFloat("besttimerever"), 1);
		Assert.Equal(500, PlayerPrefs.GetFloat("besttimercounterB"));
	}

	[Fact]
	public void AHurtBaboonLosesARoundedUpShareOfItsFruitAndDropsUpToThree()
	{
		// Tuples are held fruit, bar, fruit left and fallen fruit shown; 10 fruit at -0.8 leave 8
		// and show 2, while 7 at -0.6 leave 4 and show 3.
		foreach (var (fruit, bar, left, dropped) in new[] { (3, -0.8f, 2, 1), (10, -0.8f, 8, 2), (7, -0.6f, 4, 3), (1, -0.05f, 0, 1), (0, -0.8f, 0, 0) })
		{
			Start(1);
			Run("tap");
			Score.fruitCounter = fruit;
			Healthbar.barDisplay = bar;
			Hit();
			Assert.Equal(left, Score.fruitCounter);
			// Range(3, 3) yields 3, 4, 5, that is FallenFruit3 to FallenFruit5.
			Assert.Equal(dropped, Enumerable.Range(3, 3).Count(i => Named<FallingFruit>("FallenFruit" + i).gameObject.activeSelf));
		}
	}

	[Fact]
	public void TheMonkeyAndTheRemoverSwapTheFruitSpritesAndTheLettersAreRecorded()
	{
		Start(1);
		Run("tap");
		var fruits = Enumerable.Range(16, 5).Select(id =>
		{
			var tree = Spawn("Trees", Instantiater.instance.objects[0]);
			var fruit = tree.GetChild(tree.childCount - 1).GetComponent<tk2dSprite>();
			fruit.gameObject.SetActive(true);
			fruit.spriteId = id;
			return fruit;
		}).ToList();
		foreach (var fruit in fruits) Touch(fruit.transform);
		// Touching the fruit in order records one letter each and swaps each id to its
		// counterpart, so 18 becomes 21.
		Assert.Equal("cgapw", JumpingScript.fallenSpriteStack);
		Assert.Equal(new[] { 23, 24, 21, 22, 25 }, fruits.Select(f => f.spriteId));
		foreach (var fruit in fruits)
		{
			// Putting each tree's first child on the Remover for one short wait restores the id,
			// deactivates the tree and sets the fruit to the second child's height.
			fruit.transform.parent.GetChild(0).position = Named<Remover>("Remover").transform.position;
			Run("wait 0.02");
		}
		Assert.Equal(new[] { 16, 17, 18, 19, 20 }, fruits.Select(f => f.spriteId));
		Assert.All(fruits, f => Assert.False(f.transform.parent.gameObject.activeSelf));
		Assert.All(fruits, f => Assert.Equal(f.transform.parent.GetChild(1).position.y, f.transform.position.y));
	}

	[Fact]
	public void ACoconutHurtsEveryCharacterButTheOrangutan()
	{
		for (int character = 0; character < 4; character++)
		{
			Start(character);
			Run("tap");
			Healthbar.barDisplay = -0.5f;
			var shell = Spawn("Trees", Instantiater.instance.objects[2]).GetChild(0);
			Touch(shell);
			// Only character 2 gains health and counts the coconut; the others lose 0.1 and the
			// shell gets gravity scale 1.
			Assert.Equal(character == 2 ? -0.4958334f : -0.6f, Healthbar.barDisplay, 5);
			Assert.Equal(character == 2 ? 1 : 0, Score.coconutCounter);
			Assert.Equal(character == 2 ? 0 : 1, shell.GetComponent<Rigidbody2D>().gravityScale);
		}
	}

	[Fact]
	public void ALaterDrumDuringTheMagnetExtendsIt()
	{
		Start(3);
		Run("tap");
		Healthbar.barDisplay = -0.5f;
		Touch(Spawn("Obstacles", ObstacleGorillaDrum.instance.objectDrum));
		// The second drum, touched 10 seconds in, is expected to reset bangingTempTimer to near 0,
		// so banging still holds 6 seconds later.
		Run("continue", "wait 10");
		Touch(Spawn("Obstacles", ObstacleGorillaDrum.instance.objectDrum));
		Assert.True(Controls.ParallaxingTrigger);
		Assert.InRange(JumpingScript.bangingTempTimer, 0, 0.1f);
		Run("wait 6");
		Assert.True(JumpingScript.banging);
	}

	[Fact]
	public void TheHighScoresShowCoconutsAndFruitOnlyForTheirCharacters()
	{
		Run("menu");
		foreach (int character in new[] { 1, 0, 2, 3, 1 })
		{
			PlayerPrefs.SetInt("currentCharacter", character);
			// The index picks a letter from TBOG, so character 1 writes winB, which the Wins text
			// is expected to show.
			PlayerPrefs.SetInt("win" + "TBOG"[character], character + 10);
			Run("open highscores");
			Assert.Equal("" + (character + 10), Named<tk2dTextMesh>("Wins").text);
			Assert.Equal(character == 1, Named<tk2dTextMesh>("MostFruit").gameObject.activeSelf);
			Assert.Equal(character == 1, Named<tk2dTextMesh>("FruitLabel").gameObject.activeSelf);
			Assert.Equal(character == 2, Named<tk2dTextMesh>("MostCoconuts").gameObject.activeSelf);
			Assert.Equal(character == 2, Named<tk2dTextMesh>("CoconutsLabel").gameObject.activeSelf);
		}
	}

	[Fact]
	public void ATapSkipsTheResultCardToItsEnd()
	{
		Start(0);
		Run("tap");
		Eat();
		Healthbar.barDisplay = -0.95f;
		Score.timerCounter = 20;
		Hit();
		// A tap 1.5 seconds into the result card shows all bars and the buttons at once; the
		// coconut bar stays hidden for character 0.
		Run("wait 1.5", "tap", "wait 1");
		Assert.Equal("  160.0s", Named<tk2dTextMesh>("ResultRuntime").text);
		Assert.Equal("  1", Named<tk2dTextMesh>("ResultBananas").text);
		foreach (var bar in new[] { "Distance", "Bananas", "Runtime", "HighFives" })
			Assert.True(Named<Transform>("Result" + bar + "Bar").gameObject.activeSelf);
		Assert.True(Named<Transform>("Buttons").gameObject.activeSelf);
		Assert.False(Named<Transform>("ResultCoconutsBar").gameObject.activeSelf);
	}
}
