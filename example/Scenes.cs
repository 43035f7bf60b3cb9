// The example: the two scenes that the scripts expect, built in code (there is no Unity here to load
// them), with every field, child and tag that the scripts look up; art and sound are blank
// placeholders. Prefabs are inactive objects of the scene. The world spawns at the right (x 14),
// scrolls left past the monkey (x -6) and is recycled at the left edge (x -14).
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Menu and Game each build one scene for Host to hand to Engine.Load. The helpers at the bottom
/// (Make, Sprite, Text, Box and the rest) set the names, tags, parents and activity of the objects.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Menu sets both and Game clears them. Host reads a non-null store as "the menu is loaded":
	/// open and leaderboard need it, and continue needs it null.
	/// </summary>
	public static GameObject store, highScores;
	/// <summary>
	/// The order is the character index: Game reads PlayerPrefs "currentCharacter" as an index
	/// here, so 0 gives Monkey and any value outside 0 to 3 makes Game throw.
	/// </summary>
	static readonly string[] characters = { "Monkey", "Baboon", "Orangutan", "Gorilla" };

	public static void Menu()
	{
		var faces = Make("MainFace").AddComponent<MainFaceScript>();
		var head = Make("Head", null, 0, 1);
		faces.headMainPosition = head;
		// One face per character sits under Head at its origin, in the same order as characters,
		// so mainFaces[1] is BaboonFace.
		faces.mainFaces = characters.Select(name => Sprite(name + "Face", head, 0, 0).gameObject).ToArray();
		// The WithoutAds objects are bare positions lower than their counterparts (head 0.5
		// against 1, play button -4 against -3, title 3.5 against 4), and head and title are
		// scaled 1.2.
		faces.HeadOriginalPosition = Make("HeadWithoutAds", null, 0, 0.5f);
		faces.HeadOriginalPosition.transform.localScale = new Vector3(1.2f, 1.2f, 1);
		faces.buttonMainPosition = Sprite("PlayButton", null, 0, -3).gameObject;
		faces.buttonOriginalPosition = Make("PlayButtonWithoutAds", null, 0, -4);
		faces.titleMainPosition = Sprite("Title", null, 0, 4).gameObject;
		faces.titleOriginalPosition = Make("TitleWithoutAds", null, 0, 3.5f);
		faces.titleOriginalPosition.transform.localScale = new Vector3(1.2f, 1.2f, 1);

		// The store and high-score screens start inactive, so the scripts added to them are not
		// woken here; Host's Open deactivates the other screen and activates this one.
		store = Make("StoreScreen", null, 0, 0, "Untagged", false);
		var shop = store.AddComponent<Store>();
		// Each buy sprite shares its spot (x -4, 0 or 4) with the select sprite after it, and only
		// the buy sprite starts active.
		shop.buyBaboon = Sprite("BuyBaboon", store, -4, 0);
		shop.selectBaboon = Sprite("SelectBaboon", store, -4, 0, "Untagged", false);
		shop.buyOrangutan = Sprite("BuyOrangutan", store, 0, 0);
		shop.selectOrangutan = Sprite("SelectOrangutan", store, 0, 0, "Untagged", false);
		shop.buyGorilla = Sprite("BuyGorilla", store, 4, 0);
		shop.selectGorilla = Sprite("SelectGorilla", store, 4, 0, "Untagged", false);

		highScores = Make("HighScoresScreen", null, 0, 0, "Untagged", false);
		var scores = highScores.AddComponent<HighScores>();
		// Rows run one unit apart from y 4 down to -3; only the coconut and fruit rows get a
		// label, placed at x -3 beside their value at x 0.
		scores.wins = Text("Wins", highScores, 0, 4);
		scores.furthestDistance = Text("FurthestDistance", highScores, 0, 3);
		scores.mostBananasCollected = Text("MostBananas", highScores, 0, 2);
		scores.quickestFinishTime = Text("QuickestFinish", highScores, 0, 1);
		scores.biggestComboCollected = Text("BiggestCombo", highScores, 0, 0);
		scores.biggestHighFives = Text("MostHighFives", highScores, 0, -1);
		scores.biggestCoconutText = Text("CoconutsLabel", highScores, -3, -2, "Most coconuts");
		scores.biggestCoconut = Text("MostCoconuts", highScores, 0, -2);
		scores.biggestFruitText = Text("FruitLabel", highScores, -3, -3, "Most fruit");
		scores.biggestFruit = Text("MostFruit", highScores, 0, -3);

		// Clips fills each public AudioClip field of SoundMain with a blank clip named after the
		// field.
		var music = Make("SoundMain");
		music.AddComponent<AudioSource>();
		Clips(music.AddComponent<SoundMain>());
		// Host's leaderboard command goes through LeaderboardManager.instance.
		Make("LeaderboardManager").AddComponent<LeaderboardManager>();
	}

	public static void Game()
	{
		// Clearing these tells Host the game scene is loaded: open and leaderboard are refused and
		// continue is allowed.
		store = highScores = null;
		// For example, a stored 2 picks Orangutan, whose five face names are then built for the
		// monkey's head below.
		string character = characters[PlayerPrefs.GetInt("currentCharacter")];
		Sprite("MainBackground", null, 0, 0, "MainBackground");
		foreach (var layer in new[] { "Rock", "BigGrass", "BackSmall", "ForwardSmall" })
		{
			// Each parallax layer is tagged with its own name and gets a renderer and a
			// TransformingObjects with speed 0.001.
			var g = Make(layer, null, 0, 0, layer);
			g.AddComponent<MeshRenderer>();
			g.AddComponent<TransformingObjects>().speed = 0.001f;
		}
		// The solid ground box is 40 by 2, centred at (9, -4), so it covers x -11 to 29 and its
		// top is at y -3, where the monkey's body box rests.
		var ground = Make("Ground", null, 9, -4);
		ground.layer = LayerMask.NameToLayer("ground");
		Box(ground, 40, 2, false);

		var hud = Make("Score");
		var score = hud.AddComponent<Score>();
		score.audioSource = hud.AddComponent<AudioSource>();
		// Six placeholder clips, named level0 to level5.
		score.levelClips = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "level" + i }).ToArray();
		score.Mountain = Make("Mountain");
		score.Mountain.AddComponent<Animation>();
		score.BigBush = Make("BigBush");
		score.BigBush.AddComponent<Animation>();
		// HUD texts start with their shown values: 0.0 m, 180.0 and zero counts.
		score.distanceBar = Text("Distance", hud, -8, 4.5f, "0.0 m");
		score.clock = Make("Clock", hud, -1, 4.5f).AddComponent<tk2dSpriteAnimator>();
		score.timerBar = Text("Timer", hud, 0, 4.5f, "180.0");
		var bananaIcon = Sprite("BananaIcon", hud, 4, 4.5f);
		score.bananaSprite = bananaIcon.gameObject.AddComponent<Animation>();
		score.countBanana = Text("Bananas", hud, 5, 4.5f, "0");
		score.countHighFive = Text("HighFives", hud, 7, 4.5f, "0");
		score.coconutSpriteOrangutan = Sprite("CoconutIcon", hud, 4, 3.5f).transform;
		score.countCoconut = Text("Coconuts", hud, 5, 3.5f, "0");
		score.fruitSprite = Sprite("FruitIcon", hud, 6, 3.5f).transform;
		score.fruitSprite.gameObject.AddComponent<Animation>();
		score.fruitCollected = Text("Fruit", hud, 7, 3.5f, "0");

		var bar = Make("Healthbar", null, -3, 3.5f);
		bar.AddComponent<Animation>();
		// The clipped sprite's ClipRect is what Host's look command prints for the bar.
		bar.AddComponent<Healthbar>().progressBarFull = Make("ProgressBarFull", bar).AddComponent<tk2dClippedSprite>();

		var manager = Make("Gamemanager").AddComponent<Gamemanager>();
		manager.bananaIcon = bananaIcon.transform;
		// Blur layer, blur camera and drum instructions all start off.
		// Gamemanager.DrumInstructionsButton turns them off again, and Host takes continue only
		// while drum_instruction_form is active.
		manager.camera_blur_layer = Sprite("BlurLayer", null, 0, 0, "Untagged", false).gameObject;
		manager.main_cam = Make("BlurCamera").AddComponent<Camera>();
		manager.main_cam.enabled = false;
		manager.drum_instruction_form = Make("DrumInstructions", null, 0, 0, "Untagged", false);
		Text("DrumInstructionsText", manager.drum_instruction_form, 0, 0, "Bang the drum: tap to pull the bananas in");
		// Stays inactive until Gamemanager.CallGameover activates it.
		manager.resultCard = ResultCard();

		var tapping = Make("Tapping");
		tapping.AddComponent<AudioSource>();
		Clips(tapping.AddComponent<TappingScript>());
		// A child of Tapping, so it is shown only while Tapping is active.
		Text("TapToStart", tapping, 0, 0, "Tap to start");

		// The monkey starts at (-6, -2.73) with gravity scale 3. Its children, in order, are
		// GroundEnd, Head, Body and DrumKit.
		var monkey = Make("Monkey", null, -6, -2.73f);
		monkey.AddComponent<Rigidbody2D>().gravityScale = 3;
		monkey.AddComponent<AudioSource>();
		var jumping = monkey.AddComponent<JumpingScript>();
		Clips(jumping);
		// One unit below the monkey's origin, at world y -3.73.
		jumping.groundEnd = Make("GroundEnd", monkey, 0, -1).transform;
		// Head and Body must stay children 1 and 2, each with a MeshRenderer, because
		// Gamemanager.DrumInstructionsButton turns on the renderers of GetChild(1) and
		// GetChild(2). Moving GroundEnd or adding a child before them changes which objects are
		// shown, or makes that call fail on a missing renderer.
		var head = Make("Head", monkey, 0.32f, -0.05f);
		head.AddComponent<MeshRenderer>();
		jumping.mainFace = head.AddComponent<tk2dSprite>();
		// Names such as MonkeyFace0 to MonkeyFace4; the same array serves as both the script's
		// list and the sprite's names.
		jumping.characterFaces = jumping.mainFace.spriteNames = Enumerable.Range(0, 5).Select(i => character + "Face" + i).ToArray();
		var body = Make("Body", monkey);
		body.AddComponent<MeshRenderer>();
		Animated(body);
		// The body box is 1 by 1.4, centred 0.43 above the monkey, so its bottom is at -2.73 +
		// 0.43 - 0.7 = -3.0, the ground's top.
		Box(body, 1, 1.4f, false).center = new Vector2(0.02f, 0.43f);
		// DrumKit starts with its renderer and BangingScript disabled. Enabling the script runs
		// its OnEnable, which sets BangingScript.bangingAmount back to 0.
		var drumKit = Make("DrumKit", monkey, 0.5f, 0, "DrumGorilla");
		drumKit.AddComponent<MeshRenderer>().enabled = false;
		drumKit.AddComponent<BangingScript>().enabled = false;

		// Popups sit at (-2, 2) with alpha 0 and are tagged combo, HF and CoconutText.
		Popup("Combo", "combo").gameObject.AddComponent<Animation>();
		Popup("HighFiveText", "HF").text = "High Five!";
		Popup("CoconutText", "CoconutText").text = "+1 coconut";
		// Six inactive fallen-fruit sprites sit under an object tagged fruitbaboon. Only indices 3
		// to 5 get FallingFruit, so children 0 to 2 are plain sprites.
		var fallen = Make("FallenFruit", null, 0, 0, "fruitbaboon");
		for (int i = 0; i < 6; i++)
		{
			var fruit = Sprite("FallenFruit" + i, fallen, 0, 0, "Untagged", false);
			if (i >= 3) fruit.gameObject.AddComponent<FallingFruit>();
		}
		Make("HighFiveFall", null, 0, 0, "highfiveFall").AddComponent<AudioSource>();

		// The tree pool's holder is tagged parentpool. The name Trees matches the spawner's and a
		// Remover's poolName.
		Make("Trees", null, 0, 0, "parentpool").AddComponent<SpawnPool>().poolName = "Trees";
		var trees = Make("TreeSpawner").AddComponent<Instantiater>();
		trees.poolName = "Trees";
		// Tree and Coco each appear twice in this list.
		trees.objects = new[] { Tree("Tree", null), Tree("Tree", null), Tree("Coco", "CocoShell"), Tree("HangingMonkeyP", "HangingMonkey"), Tree("Coco", "CocoShell") };
		trees.startSecs = 10;
		trees.endSecs = 20;
		// New trees enter at (14, -3), and the three starters stand at x -8, 0 and 8 at the same
		// height.
		trees.initiativePoint = Make("TreeStart", null, 14, -3).transform;
		trees.starterPosition = new[] { -8f, 0f, 8f }.Select(x => Make("TreeStarter", null, x, -3).transform).ToArray();

		Make("Bananas").AddComponent<SpawnPool>().poolName = "Bananas";
		var bananas = Make("BananaSpawner").AddComponent<InstanTiaterBanana>();
		bananas.poolName = "Bananas";
		// BananaLine is flat. BananaArc's height 0.8 - 0.2(i - 2)^2 gives 0, 0.6, 0.8, 0.6 and 0
		// for five bananas 0.8 apart.
		bananas.objects = new[] { Bananas("BananaLine", i => 0), Bananas("BananaArc", i => 0.8f - 0.2f * (i - 2) * (i - 2)) };
		bananas.startSecs = 3;
		bananas.endSecs = 6;
		// Bananas have a top entry point at (14, 1) and a bottom one at (14, -2.3).
		bananas.initiativeUpSideBananaPoint = Make("BananaTop", null, 14, 1).transform;
		bananas.initiativeDownSideBananaPoint = Make("BananaBottom", null, 14, -2.3f).transform;

		Make("Obstacles").AddComponent<SpawnPool>().poolName = "Obstacles";
		var obstacles = Make("ObstacleSpawner").AddComponent<ObstacleInstantiater>();
		obstacles.poolName = "Obstacles";
		// RockGroup is tagged ObstacleRock and has a child sprite named ObstacleRock. EnemyGroup
		// is untagged, with a child named Enemy. The third entry is the high-five monkey.
		obstacles.objects = new[] { Obstacle("RockGroup", "ObstacleRock", "ObstacleRock"), Obstacle("EnemyGroup", "Enemy", "Untagged"), HighFiveGroup() };
		obstacles.startSecs = 8;
		obstacles.endSecs = 16;
		obstacles.initiativePoint = Make("ObstacleStart", null, 14, -2.5f).transform;

		// Drums use the Obstacles pool too.
		var drums = Make("DrumSpawner").AddComponent<ObstacleGorillaDrum>();
		drums.poolName = "Obstacles";
		// Name and part are both Drum, so Obstacle puts the box and the sprite on the root, which
		// is tagged GorillaDrum.
		drums.objectDrum = Obstacle("Drum", "Drum", "GorillaDrum");
		drums.startSecs = 5;
		drums.endSecs = 10;
		drums.initiativeUpSideBananaPoint = Make("DrumTop", null, 14, 0.5f).transform;
		drums.initiativeDownSideBananaPoint = Make("DrumBottom", null, 14, -2).transform;

		Make("Birds").AddComponent<SpawnPool>().poolName = "Birds";
		var birds = Make("BirdSpawner").AddComponent<InitiateBird>();
		birds.poolName = "Birds";
		// The only bird prefab: inactive, tagged Bird, animated, with a 0.8 by 0.5 trigger.
		var bird = Make("Bird", null, 0, 0, "Bird", false);
		Animated(bird);
		bird.AddComponent<MovingBird>();
		Box(bird, 0.8f, 0.5f);
		birds.objects = new[] { bird.transform };
		birds.startSecs = 15;
		birds.endSecs = 30;
		birds.initiativeUpSideBananaPoint = Make("BirdTop", null, 14, 3).transform;
		birds.initiativeDownSideBananaPoint = Make("BirdBottom", null, 14, 0.5f).transform;

		// The Remover's 2 by 40 trigger at x -14 spans x -15 to -13 and y -20 to 20, tall enough
		// to meet the trees' low TreeMain box. It gets one Remover component per pool.
		var remover = Make("Remover", null, -14, 0);
		Box(remover, 2, 40);
		foreach (var pool in new[] { "Trees", "Bananas", "Obstacles", "Birds" }) remover.AddComponent<Remover>().poolName = pool;
	}

	// A tree: its item (coconut or hanging monkey) first, TreeMain, the item's home, the fruit's
	// home and the fruit last. TreeMain's trigger lies under the ground, for the Remover only.
	static Transform Tree(string tag, string itemTag)
	{
		// The root is tagged with its own name (Tree, Coco or HangingMonkeyP) and gets a
		// MovingObjects with no child places.
		var tree = Make(tag, null, 0, 0, tag, false);
		tree.AddComponent<MovingObjects>().childPosition = new Transform[0];
		if (itemTag != null)
		{
			// The item sits 3 above the root with gravity scale 0 and a 0.6 trigger; its home at
			// the same spot is made after TreeMain.
			var item = Make(itemTag, tree, 0, 3, itemTag);
			item.AddComponent<Rigidbody2D>().gravityScale = 0;
			Box(item, 0.6f, 0.6f);
			if (itemTag == "CocoShell")
			{
				item.AddComponent<tk2dSprite>();
				item.AddComponent<Animation>();
			}
			else Animated(item);
		}
		var main = Make("TreeMain", tree, 0, 0, "TreeMain");
		// The box is centred 6 below the root. A tree entering at y -3 has it at y -9, below the
		// ground (y -5 to -3) but within the Remover's y -20 to 20.
		Box(main, 1, 1).center = new Vector2(0, -6);
		Make("Trunk", main).AddComponent<Animation>();
		Sprite("Top", main, 0, 2).gameObject.AddComponent<Animation>();
		if (itemTag != null) Make(itemTag + "Home", tree, 0, 3);
		Make("FruitHome", tree, 0, 1.5f);
		var fruit = Sprite("Fruit", tree, 0, 1.5f, "Fruit", false);
		// Base id 16, the same base that FallingFruit.PlayAnimation adds its offset to.
		fruit.spriteId = 16;
		fruit.gameObject.AddComponent<Animation>();
		Box(fruit.gameObject, 0.6f, 0.6f);
		return tree.transform;
	}

	// A banana group: the first half of the children are the places, the second half the bananas.
	static Transform Bananas(string name, Func<int, float> height)
	{
		var group = Make(name, null, 0, 0, "Untagged", false);
		// The places at x 0, 0.8, 1.6, 2.4 and 3.2 are made before the bananas, so they are
		// children 0 to 4 and the bananas are children 5 to 9.
		group.AddComponent<MovingObjects>().childPosition = Enumerable.Range(0, 5).Select(i => Make("Place", group, i * 0.8f, height(i)).transform).ToArray();
		// Each banana is tagged banana and has a 0.5 trigger at its place.
		for (int i = 0; i < 5; i++) Box(Sprite("Banana", group, i * 0.8f, height(i), "banana").gameObject, 0.5f, 0.5f);
		return group.transform;
	}

	static Transform Obstacle(string name, string part, string tag)
	{
		var obstacle = Make(name, null, 0, 0, tag, false);
		obstacle.AddComponent<MovingObjects>().childPosition = new Transform[0];
		// When part equals name, the box and a sprite go on the root itself. Otherwise a child
		// sprite named part gets the box, and the root has no sprite.
		Box(part == name ? obstacle : Sprite(part, obstacle, 0, 0).gameObject, 0.8f, 0.8f);
		if (part == name) obstacle.AddComponent<tk2dSprite>();
		return obstacle.transform;
	}

	// A high-five monkey, placed at its group's second child.
	static Transform HighFiveGroup()
	{
		var group = Make("HighFiveGroup", null, 0, 0, "Untagged", false);
		var moving = group.AddComponent<MovingObjects>();
		// The monkey is child 0 and the place is child 1, at y 1. The monkey's 0.8 by 1 box is a
		// trigger.
		var monkey = Make("HighFiveMonkey", group, 0, 0, "HighFive");
		Animated(monkey);
		monkey.AddComponent<HifiveMonkeyUpside>().side = "down";
		Box(monkey, 0.8f, 1);
		moving.childPosition = new[] { Sprite("HighFivePlace", group, 0, 1).transform };
		return group.transform;
	}

	static GameObject ResultCard()
	{
		var card = Make("ResultCard", null, 0, 0, "Untagged", false);
		var result = card.AddComponent<ResultCardBehaviour>();
		result.scoreCard = Sprite("ScoreCard", card, 0, 0, "Untagged", false).gameObject;
		result.resultSprite = Sprite("GameOver", card, 0, 3).gameObject.AddComponent<Animation>();
		result.buttons = Make("Buttons", card, 0, -3, "Untagged", false);
		result.buttons.AddComponent<Animation>();
		Sprite("PlayAgain", result.buttons, -1, 0);
		Sprite("MainMenu", result.buttons, 1, 0);
		// Each row is an inactive bar holding its value text at x 2, tagged for lookup; the bar is
		// written out into the result's bar field.
		tk2dTextMesh Row(string name, string tag, float y, out GameObject row)
		{
			row = Make(name + "Bar", card, 0, y, "Untagged", false);
			return Text(name, row, 2, 0, "", tag);
		}
		result.distance = Row("ResultDistance", "distance", 2, out result.distanceBar);
		result.bananacollected = Row("ResultBananas", "bananacollected", 1, out result.bananaBar);
		result.runtime = Row("ResultRuntime", "runtime", 0, out result.runtimeBar);
		result.highfive = Row("ResultHighFives", "scoreHF", -1, out result.highFiveBar);
		result.coconutcollected = Row("ResultCoconuts", "CoconutVal", -2, out result.coconutBar);
		// This row shares y -2 with the coconut row.
		result.fruitCollected = Row("ResultFruit", "FruitBaboon", -2, out result.fruitbar);
		return card;
	}

	/// <summary>
	/// The tag is set first, then the parent, then localPosition. The parent setter keeps the world
	/// position, so setting localPosition last is what makes x and y relative to the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y);
		// Deactivated last, before any script is added. Scripts added later to an inactive object
		// are not woken by AddComponent.
		g.SetActive(active);
		return g;
	}

	static tk2dSprite Sprite(string name, GameObject parent, float x, float y, string tag = "Untagged", bool active = true)
	{
		return Make(name, parent, x, y, tag, active).AddComponent<tk2dSprite>();
	}

	static void Animated(GameObject g)
	{
		g.AddComponent<tk2dSprite>();
		g.AddComponent<tk2dSpriteAnimator>();
	}

	static tk2dTextMesh Text(string name, GameObject parent, float x, float y, string text = "", string tag = "Untagged")
	{
		var mesh = Make(name, parent, x, y, tag).AddComponent<tk2dTextMesh>();
		mesh.text = text;
		return mesh;
	}

	// A popup text, unseen until its HighFiveAnimation fades it in and out.
	static tk2dTextMesh Popup(string name, string tag)
	{
		var mesh = Text(name, null, -2, 2, "", tag);
		// Alpha 0 also keeps the popup out of Host's look output.
		mesh.color = new Color(1, 1, 1, 0);
		mesh.gameObject.AddComponent<HighFiveAnimation>();
		return mesh;
	}

	/// <summary>
	/// Boxes are triggers by default; only the ground and the monkey's body are solid.
	/// </summary>
	static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = true)
	{
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	// Blank placeholder sounds, named after the script's fields.
	static void Clips(MonoBehaviour script)
	{
		// Type.GetFields() returns public fields, so only public fields of type exactly AudioClip
		// are filled. Arrays such as Score's levelClips are set by hand.
		foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(script, new AudioClip { name = field.Name });
	}
}
