/*
 * Builds the whole level in code. Assets makes every prefab once, under an inactive holder that
 * survives loads, and records it by name in prefabs; later prefabs look earlier ones up by name,
 * so the order of creation matters. Level, which Start hands to Engine.Boot, then makes the
 * camera, FX, Sounds, the FPS label and the Game object, fills in their fields while every root is
 * still inactive, and activates the roots last. Rows, lanes and logs carry box colliders whose
 * tops set the height a character stands at.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sybetro;

/// <summary>
/// The level that the engine would load from the scene file, made in code: the camera, the
/// object kept across loads with Core, GameLogic and the interface, FXPrefabs, Sounds, the FPS
/// label, and the prefabs they use. Art and sound are blank placeholders.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Transform of the inactive holder; null until the first Level call, which is how Level knows
	/// whether to build the assets.
	/// </summary>
	static Transform assets;
	/// <summary>
	/// Every prefab by name. Prefab adds its own entries; Land and the lanes are stored by hand,
	/// and the river's inner water lane and lily row are not stored at all.
	/// </summary>
	public static Dictionary<string, GameObject> prefabs;

	public static void Start()
	{
		Engine.Boot(Level);
	}

	/// <summary>
	/// A scene object is made inactive, and wakes once it is filled in, as a loaded scene does.
	/// </summary>
	static GameObject Make(string name, Transform parent, params Type[] types)
	{
		GameObject go = new GameObject(name);
		// Roots start inactive, so nothing wakes while fields are still unset; children start
		// active and follow their root. Prefabs have the inactive holder as parent, so they stay
		// inactive in the hierarchy.
		go.SetActive(parent != null);
		go.transform.parent = parent;
		foreach (Type type in types)
		{
			go.AddComponent(type);
		}
		return go;
	}

	static T Get<T>(GameObject go)
	{
		return go.GetComponent<T>();
	}

	static GameObject Prefab(string name, string tag, params Type[] types)
	{
		GameObject go = Make(name, assets, types);
		go.tag = tag;
		prefabs[name] = go;
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static UILabel Label(string name, Transform parent, string text)
	{
		UILabel label = Make(name, parent, typeof(UILabel)).GetComponent<UILabel>();
		label.text = text;
		return label;
	}

	static ObjetcSpawner.SpawnerData Data(string prefab, bool isGrid)
	{
		ObjetcSpawner.SpawnerData data = new ObjetcSpawner.SpawnerData();
		// Throws KeyNotFoundException if the named prefab has not been made yet, which is what
		// fixes the order of steps in Assets.
		data.Prefab = prefabs[prefab];
		data.isGrid = isGrid;
		return data;
	}

	public static ChancePrefab Chance(GameObject prefab, int chance)
	{
		ChancePrefab data = new ChancePrefab();
		data.prefab = prefab;
		data.chance = chance;
		return data;
	}

	/// <summary>
	/// A row's ground is a box on the layer "Land" whose top is at height 0, water's at -1.
	/// </summary>
	static GameObject Row(string name, string tag, Transform parent, params Type[] types)
	{
		GameObject row = Make(name, parent, types);
		row.tag = tag;
		row.layer = LayerMask.NameToLayer("Land");
		// The box is 3 high, so a centre at -1.5 puts its top at -1.5 + 1.5 = 0 and water's centre
		// at -2.5 puts it at -1; it is 243 wide around x = 36 and 9 deep.
		Box(row, new Vector3(36, tag == "Water" ? -2.5f : -1.5f, 0), new Vector3(243, 3, 9), false);
		// A child renderer is the row's visible ground.
		Make("Ground", row.transform, typeof(Renderer));
		return row;
	}

	static GameObject Land(Transform parent)
	{
		GameObject row = Row("Land", "Untagged", parent, typeof(GridBlock), typeof(ObjetcSpawner), typeof(MoneySpawner));
		Make("Fence", row.transform, typeof(Renderer));
		Make("Fence", row.transform, typeof(Renderer));
		ObjetcSpawner obstacles = Get<ObjetcSpawner>(row);
		obstacles.chance = 0.3f;
		// Rock is marked isGrid and Tree is not; the side list holds only trees.
		obstacles.ObjectsCenter = new ObjetcSpawner.SpawnerData[] { Data("Rock", true), Data("Tree", false) };
		obstacles.ObjectsSide = new ObjetcSpawner.SpawnerData[] { Data("Tree", false) };
		// Coins on this row come from the Gold prefab.
		Get<MoneySpawner>(row).Prefabs = prefabs["Gold"];
		return row;
	}

	static GameObject Lane(string name, string tag, Transform parent, float minSpeed, float maxSpeed, params string[] traffic)
	{
		GameObject row = Row(name, tag, parent, typeof(GridBlock), typeof(TrafficSpawner));
		TrafficSpawner spawner = Get<TrafficSpawner>(row);
		// Names map to prefabs in the order given, so "Log", "Log3" gives [Log, Log3]; a name not
		// yet made throws here.
		spawner.Prefabs = Array.ConvertAll(traffic, t => prefabs[t]);
		// Speed range as (min, max), for example (6, 14) on roads and (40, 60) on rails.
		spawner.speedRand = new Vector2(minSpeed, maxSpeed);
		return row;
	}

	static GameObject Lilies(Transform parent)
	{
		GameObject row = Row("WaterLily", "Water", parent, typeof(GridBlock), typeof(ObjetcSpawner));
		ObjetcSpawner lilies = Get<ObjetcSpawner>(row);
		lilies.chance = 0.5f;
		// Tagged Water like the water lanes, so the row's own box top sits at -1, while the lily
		// pads themselves are ground with tops at 0.
		lilies.centerCell = true;
		lilies.ObjectsCenter = new ObjetcSpawner.SpawnerData[] { Data("Lily", false) };
		lilies.ObjectsCenter[0].randomRotate = false;
		lilies.ObjectsSide = new ObjetcSpawner.SpawnerData[0];
		return row;
	}

	/// <summary>
	/// Logs and lily pads are ground too: a box from the pivot back along -forward, one cell a
	/// unit of size.
	/// </summary>
	static void Log(string name, int size)
	{
		GameObject log = Prefab(name, "Log", typeof(LogObject), typeof(Animator), typeof(MoneySpawner));
		log.layer = LayerMask.NameToLayer("Land");
		// For size 3 and cell size C the centre is at z = -C and the depth is 3C, so the box runs
		// from C/2 in front of the pivot to 2.5C behind it; its top is at 0, one unit above a
		// water row's ground.
		Box(log, new Vector3(0, -0.5f, -(size - 1) * Grid.CELL_SIZE / 2f), new Vector3(7, 1, size * Grid.CELL_SIZE), false);
		Get<LogObject>(log).size = size;
		Get<MoneySpawner>(log).Prefabs = prefabs["Gold"];
	}

	static void Character(string name)
	{
		GameObject player = Prefab(name, "Player", typeof(PlayerMovent), typeof(CheckBordersGame), typeof(PlayerController), typeof(Rigidbody), typeof(Renderer));
		// The character prefabs carry movement, border checks, control and the collider all
		// switched off, so any copy starts with them off.
		Get<PlayerMovent>(player).enabled = false;
		Get<CheckBordersGame>(player).enabled = false;
		Get<PlayerController>(player).enabled = false;
		Box(player, new Vector3(0, 3, 0), new Vector3(6, 6, 6), false).enabled = false;
	}

	static Player Player(string name, SkinType skin, string price, string priceAction)
	{
		Player player = new Player();
		player.name = name;
		player.go = prefabs[name];
		player.skin = skin;
		player.price = price;
		player.priceAction = priceAction;
		// A sale price puts the character on sale, so PlayerItem.Price gives "1.49" for Duck
		// instead of "1.99".
		player.isAction = priceAction != null;
		return player;
	}

	static SpawnerSkin Skin(SkinType type)
	{
		GameObject level = Prefab("Level" + type, "Spawner", typeof(Grid), typeof(GridBlockSpawner));
		// Only the tutorial level gets the Tutorial script, whose Start shows the tutorial panel.
		if (type == SkinType.Tutorial)
		{
			level.AddComponent<Tutorial>();
		}
		GridBlockSpawner spawner = Get<GridBlockSpawner>(level);
		// The rows GridBlockSpawner picks from, each with its chance number; all five must already
		// exist, so Skin runs after them in Assets.
		spawner.Prefabs = new List<ChancePrefab> { Chance(prefabs["Land"], 5), Chance(prefabs["Road"], 3),
			Chance(prefabs["Rail"], 1), Chance(prefabs["River"], 1), Chance(prefabs["Water"], 2) };
		spawner.RoadMarking = prefabs["RoadMarking"];
		for (int i = 0; i < 3; i++)
		{
			// Three land rows as children at z = 0, C and 2C, where C is Grid.CELL_SIZE.
			Land(level.transform).transform.localPosition = new Vector3(0, 0, Grid.CELL_SIZE * i);
		}
		SpawnerSkin skin = new SpawnerSkin();
		skin.type = type;
		skin.Prefab = level;
		return skin;
	}

	/// <summary>
	/// Filled by Assets and handed to each new GameLogic in Game, so later loads reuse the same
	/// level prefabs.
	/// </summary>
	static SpawnerSkin[] skins;

	/// <summary>
	/// The prefabs are assets: made once, under an inactive object kept across loads.
	/// </summary>
	static void Assets()
	{
		GameObject holder = new GameObject("Assets");
		// Deactivated before any prefab is added, so no prefab wakes; DontDestroyOnLoad keeps the
		// holder and its prefabs through level loads.
		holder.SetActive(false);
		UnityEngine.Object.DontDestroyOnLoad(holder);
		assets = holder.transform;
		prefabs = new Dictionary<string, GameObject>();
		foreach (string name in new string[] { "WaterSplashing", "Waterfall", "GoldSplashing", "Pine", "Oak" })
		{
			Prefab(name, "Untagged", typeof(Renderer));
		}
		Prefab("Rock", "Untagged", typeof(Renderer));
		// Tree holds a placeholder child and picks between the Pine and Oak prefabs through
		// RandomSpawnObject.
		GameObject tree = Prefab("Tree", "Untagged", typeof(RandomSpawnObject));
		Make("Placeholder", tree.transform, typeof(Renderer));
		Get<RandomSpawnObject>(tree).Prefabs = new Transform[] { prefabs["Pine"].transform, prefabs["Oak"].transform };
		// Gold, traffic and the anvil get trigger boxes, while rows, logs and characters get solid
		// ones.
		Box(Prefab("Gold", "Gold", typeof(GoldAnimation), typeof(Animator)), new Vector3(0, 2, 0), new Vector3(4, 4, 4), true);
		Box(Prefab("Car", "Untagged", typeof(Traffic), typeof(Renderer)), new Vector3(0, 3, 0), new Vector3(6, 6, 14), true);
		// The train's box is 80 long with its centre 36 behind the pivot, so it spans from 4 ahead
		// to 76 behind.
		Box(Prefab("Train", "Untagged", typeof(Traffic), typeof(Renderer)), new Vector3(0, 3, -36), new Vector3(6, 6, 80), true);
		Box(Prefab("Anvil", "Untagged", typeof(AnvilFall)), new Vector3(0, 3, 0), new Vector3(6, 6, 6), true);
		Log("Log", 2);
		Log("Log3", 3);
		// A lily pad is a one-cell log, made before Lilies needs it.
		Log("Lily", 1);
		prefabs["Land"] = Land(assets);
		prefabs["Road"] = Lane("Road", "Road", assets, 6, 14, "Car");
		// Built exactly like Road, as a separate prefab for GridBlockSpawner.RoadMarking.
		prefabs["RoadMarking"] = Lane("RoadMarking", "Road", assets, 6, 14, "Car");
		prefabs["Rail"] = Lane("Rail", "Road", assets, 40, 60, "Train");
		// Only the rail row also gets the train signal, an Animator and an AudioSource.
		prefabs["Rail"].AddComponent<TrainSignal>();
		prefabs["Rail"].AddComponent<Animator>();
		prefabs["Rail"].AddComponent<AudioSource>();
		prefabs["Water"] = Lane("Water", "Water", assets, 4, 12, "Log", "Log3");
		// The river prefab pairs a water lane at its origin with a lily row one cell ahead; it is
		// stored as "River", while "Water" is the lone lane made just before.
		GameObject river = Prefab("River", "Untagged", typeof(GridBlockRemoved));
		Lane("Water", "Water", river.transform, 4, 12, "Log", "Log3");
		Lilies(river.transform).transform.localPosition = Vector3.forward * Grid.CELL_SIZE;
		foreach (string name in new string[] { "Chicken", "Duck", "Cube" })
		{
			Character(name);
		}
		// Made last, since each skin's spawner looks up the row prefabs made above.
		skins = new SpawnerSkin[] { Skin(SkinType.Tutorial), Skin(SkinType.Block), Skin(SkinType.Boat) };
	}

	static void Level()
	{
		// Assets runs on the first call only; later calls reuse the prefabs already made.
		if (assets == null)
		{
			Assets();
		}
		GameObject cam = Make("Main Camera", null, typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(50, 60, -20);
		cam.transform.rotation = Quaternion.Euler(60, -20, 0);
		// The screenshot camera follows the main camera as its child but starts disabled.
		Make("Screenshot Camera", cam.transform, typeof(Camera)).GetComponent<Camera>().enabled = false;

		FXPrefabs fx = Make("FX", null, typeof(FXPrefabs)).GetComponent<FXPrefabs>();
		fx.WaterSplashing = prefabs["WaterSplashing"].transform;
		fx.Waterfall = prefabs["Waterfall"].transform;
		fx.GoldSplashing = prefabs["GoldSplashing"].transform;

		Sounds sounds = Make("Sounds", null, typeof(Sounds), typeof(AudioSource)).GetComponent<Sounds>();
		// Blank clips of one sample and one channel at 44100 Hz; only their names differ.
		sounds.jumpClip = AudioClip.Create("jump", 1, 1, 44100, false);
		sounds.waterClip = AudioClip.Create("water", 1, 1, 44100, false);
		sounds.impactClip = AudioClip.Create("impact", 1, 1, 44100, false);
		sounds.coinsClip = AudioClip.Create("coins", 1, 1, 44100, false);
		sounds.logClip = AudioClip.Create("log", 1, 1, 44100, false);
		sounds.floatingGrassClip = AudioClip.Create("floatingGrass", 1, 1, 44100, false);

		GameObject fps = Make("FPS", null, typeof(UILabel), typeof(FPS));
		GameObject game = Game();
		// Roots are activated only after every field is set, and in this order, so Sounds is
		// active before Game.
		foreach (GameObject root in new GameObject[] { cam, fx.gameObject, sounds.gameObject, fps, game })
		{
			root.SetActive(true);
		}
	}

	/// <summary>
	/// The object kept across loads: Core, GameLogic and the interface with its panels.
	/// </summary>
	static GameObject Game()
	{
		GameObject game = Make("Game", null, typeof(Ngui), typeof(Core), typeof(GoogleAnalyticsV3), typeof(GameLogic), typeof(UIGame));
		Transform ui = game.transform;
		// Core's analytics component is the one on the same object.
		Get<Core>(game).ga = Get<GoogleAnalyticsV3>(game);
		GameLogic logic = Get<GameLogic>(game);
		// Random is the first list entry, with id 999, counted as bought and with no prefab of its
		// own.
		Player random = new Player();
		random.name = "Random";
		random.id = 999;
		random.isBuy = true;
		// This order is the order of the character list that PlayersList indexes into.
		logic.playersObject = new Player[] { random, Player("Chicken", SkinType.Block, "0.99", null),
			Player("Duck", SkinType.Boat, "1.99", "1.49"), Player("Cube", SkinType.Block, "0.99", null) };
		logic.DeadPrefabs = new GameObject[] { prefabs["Anvil"] };
		logic.skins = skins;

		Ngui ngui = Get<Ngui>(game);
		// Each panel is made under the Game object and stored on Ngui in the same assignment.
		GamePanel gamePanel = ngui.GamePanel = Make("GamePanel", ui, typeof(GamePanel)).GetComponent<GamePanel>();
		gamePanel.ScoreLabel = Label("Score", gamePanel.transform, "");
		gamePanel.TopScoreLabel = Label("Top", gamePanel.transform, "");
		gamePanel.CoinsLabel = Label("Coins", gamePanel.transform, "0");
		gamePanel.PausaBtn = Make("PausaBtn", gamePanel.transform);
		// The pause panel is a label under the Game object, not under the game panel, and starts
		// hidden; PausaClick toggles it.
		gamePanel.PausePanel = Label("Pause", ui, "PAUSE").gameObject;
		gamePanel.PausePanel.SetActive(false);

		ngui.ConsolePanel = Make("ConsolePanel", ui, typeof(ConsolePanel)).GetComponent<ConsolePanel>();
		ngui.ConsolePanel.label = Label("Console", ngui.ConsolePanel.transform, "");

		PlayersPanel players = ngui.PlayersPanel = Make("PlayersPanel", ui, typeof(PlayersPanel), typeof(PlayersList)).GetComponent<PlayersPanel>();
		// One PlayersList, on the players panel's object, serves both the panel and UIGame.grid,
		// which the scroll command sets.
		players.PlayersList = Get<UIGame>(game).grid = Get<PlayersList>(players.gameObject);
		players.BuyBtn = Label("Buy", players.transform, "BUY").gameObject;
		players.PriceLabel = Label("Price", players.BuyBtn.transform, "");
		// Hidden at first, so PlayersPanel.IsBuy reads true until the button is shown.
		players.BuyBtn.SetActive(false);

		SummaryPanel summary = ngui.SummaryPanel = Make("SummaryPanel", ui, typeof(SummaryPanel)).GetComponent<SummaryPanel>();
		summary.CoinsLabel = Label("Collected", summary.transform, "");
		summary.Screenshot = Make("Screenshot", summary.transform, typeof(UITexture)).GetComponent<UITexture>();
		// Play again is only a label here; the again command calls UIGame.PlayAgain directly.
		Label("PlayAgain", summary.transform, "PLAY AGAIN");
		// Hidden until UIGame.ShowSummary; its OnEnable then writes collectedMoney into the
		// Collected label.
		summary.gameObject.SetActive(false);

		ngui.TutorialPanel = Make("TutorialPanel", ui, typeof(TutorialPanel)).GetComponent<TutorialPanel>();
		Label("Hint", ngui.TutorialPanel.transform, "TAP TO JUMP, SWIPE TO TURN");
		// Hidden until a tutorial level's Tutorial.Start shows it.
		ngui.TutorialPanel.gameObject.SetActive(false);
		return game;
	}
}
