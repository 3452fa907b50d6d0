/*
 * Drives the game for the tests: Start resets PlayerPrefs, the seed and the screen so that runs
 * repeat, then Play, Key, RunUntil or Engine calls advance time, and Player, Cell, Alive, Sound,
 * Label and All read the outcome. Tests run one at a time because they share the static Engine
 * state and one PlayerPrefs store.
 */
using System;
using System.IO;
using UnityEngine;
using Sybetro;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the start's scene, with the saved preferences in a folder of the tests.
/// </summary>
static class Game
{
	static Game()
	{
		// A static constructor runs before any member of Game is used, so no test touches
		// PlayerPrefs before the folder is redirected.
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "game-tests"));
	}

	public static void Start(bool tutorialSeen = true, int seed = 1)
	{
		PlayerPrefs.DeleteAll();
		if (tutorialSeen)
		{
			PlayerPrefs.SetInt("Tutorial", 1);
		}
		UnityEngine.Random.InitState(seed);
		Screen.SetResolution(1080, 1920, true);
		Scene.Start();
		Engine.Run(0.5f);
	}

	public static void Play()
	{
		GameLogic.inst.EnabledPlayer();
		Engine.Run(0.5f);
	}

	public static void Key(KeyCode key)
	{
		Engine.KeyUp(key);
		Engine.Run(0.5f);
	}

	public static GameObject Player
	{
		get { return GameLogic.inst.player; }
	}

	public static Vector3 Cell
	{
		get
		{
			Vector3 p = Player.transform.position;
			// Rounds each axis to the nearest cell and drops the height; with a cell size of 9,
			// for instance, (36, 0, 9) gives (4, 0, 1).
			return new Vector3(Mathf.RoundToInt(p.x / Grid.CELL_SIZE), 0, Mathf.RoundToInt(p.z / Grid.CELL_SIZE));
		}
	}

	public static bool Alive
	{
		// A dead player keeps its GameObject but loses its PlayerController.
		get { return Player.GetComponent<PlayerController>() != null; }
	}

	public static string Sound
	{
		get { return Sounds.inst.GetComponent<AudioSource>().clip.name; }
	}

	/// <summary>
	/// The text of the visible label of that name, or null where none shows.
	/// </summary>
	public static string Label(string name)
	{
		UILabel label = Array.Find(UnityEngine.Object.FindObjectsOfType<UILabel>(), l => l.name == name);
		return label == null ? null : label.text;
	}

	public static T[] All<T>(Predicate<T> match) where T : UnityEngine.Object
	{
		return Array.FindAll(UnityEngine.Object.FindObjectsOfType<T>(), match);
	}

	public static void RunUntil(Func<bool> done, float seconds)
	{
		// Game time advances by frameTime per Step. done is checked once more after the loop, so a
		// lambda that stores its match keeps the last one found.
		for (float t = 0; t < seconds && !done(); t += Engine.frameTime)
		{
			Engine.Step();
		}
		Assert.True(done());
	}
}
