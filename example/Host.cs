// The example: the host's part. It starts in the menu scene and plays the player's touches and the
// scenes' buttons, read from standard input one a line, at a fixed frame time with Random seeded.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public const float FrameTime = 0.02f;
	const string Commands = "commands: play, menu, tap, hold SECONDS, wait SECONDS, open store, open highscores, leaderboard, continue, look";

	public static void Main()
	{
		UnityEngine.Random.seed = 1;
		Run("menu");
		for (string line; (line = Console.ReadLine()) != null;) Run(line.Trim());
	}

	public static void Run(string command)
	{
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds = 0;
		bool timed = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		if (command == "play" || command == "menu")
		{
			Engine.Load(command == "play" ? (Action)Scenes.Game : Scenes.Menu);
			Wait(FrameTime);
		}
		else if (command == "tap")
		{
			Engine.Press();
			Wait(FrameTime);
			Engine.Release();
			Wait(FrameTime);
		}
		else if (timed && words[0] == "hold")
		{
			Engine.Press();
			Wait(seconds);
			Engine.Release();
			Wait(FrameTime);
		}
		else if (timed && words[0] == "wait") Wait(seconds);
		else if (command == "open store" && Scenes.store != null) Open(Scenes.store, Scenes.highScores);
		else if (command == "open highscores" && Scenes.store != null) Open(Scenes.highScores, Scenes.store);
		else if (command == "leaderboard" && Scenes.store != null) LeaderboardManager.instance.ShowLeaderboard();
		else if (command == "continue" && Scenes.store == null && Gamemanager.instance.drum_instruction_form.activeSelf) Gamemanager.instance.DrumInstructionsButton();
		else if (command == "look") Look();
		else Console.WriteLine(Commands);
	}

	static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Max(1, Math.Round(seconds / FrameTime)); i++) Engine.Step(FrameTime);
	}

	static void Open(GameObject screen, GameObject other)
	{
		other.SetActive(false);
		screen.SetActive(false);
		screen.SetActive(true);
	}

	// What is on the screen: each active text mesh that can be seen, and each active sprite.
	static void Look()
	{
		foreach (var text in UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>())
			if (text.color.a > 0) Console.WriteLine(text.gameObject.name + ": " + text.text.Replace("\n", " "));
		foreach (var sprite in UnityEngine.Object.FindObjectsOfType<tk2dSprite>())
			Console.WriteLine(sprite.gameObject.name + " [" + sprite.tag + "] " + sprite.transform.position + (sprite is tk2dClippedSprite clipped ? " clip " + clipped.ClipRect : ""));
	}
}
