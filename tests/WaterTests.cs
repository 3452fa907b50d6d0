/*
 * Lands the player on the seed-24 level's water in three ways. On a lily pad or a log, the player
 * becomes its child and rides it. The log ride ends in death at the board's side without an anvil.
 * Open water sinks the player and ends the run.
 */
using System;
using UnityEngine;
using Sybetro;
using Xunit;

public class WaterTests
{
	const float Lane = 27;

	[Fact]
	public void LandingOnALilyPadRidesIt()
	{
		Game.Start(true, 24);
		Game.Player.transform.position = new Vector3(36, 0, 36);
		Game.Play();
		Assert.Equal("Lily(Clone)", Game.Player.transform.parent.name);
		Assert.Equal("floatingGrass", Game.Sound);
	}

	[Fact]
	public void LandingOnALogRidesItOnACoveredCellUntilTheBoardsSide()
	{
		Game.Start(true, 24);
		LogObject log = null;
		Game.RunUntil(() => (log = Array.Find(UnityEngine.Object.FindObjectsOfType<LogObject>(), l => l.name.StartsWith("Log") && l.transform.position.z == Lane
			&& ToEdge(l.transform) > 9 && ToEdge(l.transform) < 18)) != null, 30);
		// One row short of the lane, at the log's x, so Play's forward hop lands on the log.
		Game.Player.transform.position = new Vector3(log.transform.position.x, 0, Lane - Grid.CELL_SIZE);
		Game.Play();
		Assert.Same(log.transform, Game.Player.transform.parent);
		Assert.Equal("log", Game.Sound);
		Assert.True(log.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Sink"));
		Vector3 onLog = log.transform.InverseTransformPoint(Game.Player.transform.position);
		// Seated on a cell the log covers, at local z 0, -9 or -18, and centred across it.
		Assert.Contains(Mathf.RoundToInt(onLog.z), new int[] { 0, -9, -18 });
		Assert.Equal(0, onLog.x, 3);

		Game.RunUntil(() => !Game.Alive, 5);
		Assert.NotNull(Game.Label("PlayAgain"));
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<AnvilFall>());
	}

	static float ToEdge(Transform log)
	{
		// Distance to the edge ahead of the log: the right edge at 8 cells when it moves right,
		// otherwise the left edge at x 0.
		return log.forward.x > 0 ? Grid.CELL_SIZE * 8 - log.position.x : log.position.x;
	}

	static bool OpenWater(out float x)
	{
		for (x = Grid.CELL_SIZE; x < Grid.CELL_SIZE * 8; x += Grid.CELL_SIZE)
		{
			bool open = true;
			// Five points from 9 left to 9 right of x, 4.5 apart, must all lie over Water-tagged
			// objects, so the whole span around x is open water.
			for (float dx = -9; dx <= 9; dx += 4.5f)
			{
				Transform below = Grid.GetObject(new Vector3(x + dx, 0, Lane));
				open &= below != null && below.tag == "Water";
			}
			if (open)
			{
				return true;
			}
		}
		// On failure, x is left at the first value past the board, and RunUntil keeps retrying on
		// later frames.
		return false;
	}

	[Fact]
	public void LandingInWaterSinksThePlayerTwoCellsAndEndsTheRun()
	{
		Game.Start(true, 24);
		float x = 0;
		Game.RunUntil(() => OpenWater(out x), 30);
		Game.Player.transform.position = new Vector3(x, 0, Lane - Grid.CELL_SIZE);
		Game.Play();
		// Sunk two cells plus one unit below the ground.
		Assert.Equal(-1 - Grid.CELL_SIZE * 2, Game.Player.transform.position.y, 3);
		Assert.False(Game.Alive);
		Assert.Equal("water", Game.Sound);
		Assert.NotEmpty(Game.All<Transform>(t => t.name == "WaterSplashing(Clone)"));
		Assert.NotNull(Game.Label("PlayAgain"));
	}
}
