/*
 * Covers scene start: the language taken from the UI culture, the analytics session, the character
 * order and the saved character's placement, a tutorial hint only until the first play, restarting
 * after a death, and the FPS and console labels.
 */
using System;
using System.Globalization;
using UnityEngine;
using Sybetro;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void FirstLaunchSortsTheCharactersAndPlacesTheSavedOne()
	{
		// The culture is read while the scene starts and is reset right after, so later tests see
		// the invariant culture and English.
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		PlayerPrefs.DeleteAll();
		// PlayerID 2 spawns Duck, the fourth name in the list after Random.
		PlayerPrefs.SetInt("PlayerID", 2);
		Scene.Start();
		Engine.Run(0.5f);
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;

		Assert.Equal("Russian", Localization.language);
		Assert.True(Core.inst.ga.sessionStarted);
		Assert.Equal(new string[] { "Random", "Chicken", "Cube", "Duck" }, Array.ConvertAll(GameLogic.inst.playersObject, p => p.name));
		Assert.Equal("LevelTutorial(Clone)", GameObject.FindGameObjectWithTag("Spawner").name);
		Assert.Equal("Duck(Clone)", Game.Player.name);
		Assert.True(new Vector3(36, 0, 9) == Game.Player.transform.position);
		Assert.Equal(180, Game.Player.transform.eulerAngles.y, 3);
		Assert.Equal("0", Game.Label("Score"));
		Assert.Equal("TOP 0", Game.Label("Top"));
	}

	[Fact]
	public void TutorialShowsOnTheFirstLaunchOnlyAndAJumpHidesIt()
	{
		Game.Start(false);
		Assert.NotNull(Game.Label("Hint"));

		Game.Play();
		Assert.Null(Game.Label("Hint"));

		// A restart keeps PlayerPrefs, so the tutorial counts as seen: the normal level spawns and
		// the hint stays hidden.
		Scene.Start();
		Engine.Run(0.5f);
		Assert.Equal("English", Localization.language);
		Assert.Equal("LevelBlock(Clone)", GameObject.FindGameObjectWithTag("Spawner").name);
		Assert.Null(Game.Label("Hint"));
	}

	[Fact]
	public void PlayAgainStartsANewRunAndKeepsTheBest()
	{
		Game.Start();
		Game.Play();
		Core core = Core.inst;
		// The player cannot survive at this position, so the run ends within half a second.
		Game.Player.transform.position = new Vector3(90, 0, 18);
		Engine.Run(0.5f);
		Assert.False(Game.Alive);
		Assert.Equal("PLAY AGAIN", Game.Label("PlayAgain"));

		UIGame.inst.PlayAgain();
		Engine.Run(0.5f);

		Assert.Same(core, Core.inst);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<Core>());
		Assert.Single(Game.All<Transform>(t => t.tag == "Spawner"));
		Assert.True(Game.Alive);
		Assert.True(new Vector3(4, 0, 1) == Game.Cell);
		Assert.Equal("0", Game.Label("Score"));
		// The ended run's best shows as TOP 1, while the new run's score restarts at 0.
		Assert.Equal("TOP 1", Game.Label("Top"));
		Assert.Null(Game.Label("PlayAgain"));
	}

	[Fact]
	public void FpsLabelCountsFramesAndTheConsoleShowsLogMessages()
	{
		Game.Start();
		Assert.Equal("fps: 30", Game.Label("FPS"));
		Engine.Run(1);
		Assert.Matches("^fps: 3[01]$", Game.Label("FPS"));

		Debug.Log("hello");
		Assert.Equal("hello\n", Game.Label("Console"));
	}
}
