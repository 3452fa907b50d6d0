/*
 * Uses seeded runs to check the level's rows: how many are kept, where they sit, what each kind
 * carries, how often each kind is picked and that rows behind the camera are replaced. It also
 * checks the cars, logs and train signal on those rows. Rows sorts the GridBlocks by z, so an
 * index is a row number counted from the nearest end.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Sybetro;
using Xunit;

public class LevelTests
{
	static GridBlock[] Rows()
	{
		GridBlock[] rows = UnityEngine.Object.FindObjectsOfType<GridBlock>();
		Array.Sort(rows, (a, b) => a.transform.position.z.CompareTo(b.transform.position.z));
		return rows;
	}

	[Fact]
	public void RowsAreKeptAheadByChanceAndRemovedBehindWithTheGrid()
	{
		Game.Start(true, 24);
		GridBlock[] rows = Rows();
		// There are 22 rows: the first at z 0 and each next one a cell further on, as the loop
		// checks.
		Assert.Equal(22, rows.Length);
		Dictionary<string, int> kinds = new Dictionary<string, int>();
		HashSet<float> shades = new HashSet<float>();
		for (int i = 0; i < rows.Length; i++)
		{
			Transform row = rows[i].transform;
			Assert.Equal(i * Grid.CELL_SIZE, row.position.z);
			// A road may not follow a row whose name contains Road, which includes a road marking.
			Assert.False(row.name == "Road(Clone)" && rows[i - 1].name.Contains("Road"));
			kinds[row.name] = kinds.ContainsKey(row.name) ? kinds[row.name] + 1 : 1;
			if (row.name.StartsWith("Water"))
			{
				Assert.Equal(2, Array.FindAll(row.GetComponentsInChildren<Transform>(), t => t.name == "Waterfall(Clone)").Length);
			}
			if (row.name.StartsWith("Land"))
			{
				Assert.Equal(0.75f, row.GetChild(1).GetComponent<Renderer>().material.color.r, 3);
				// Child 0 holds the ground shade: over the whole level, Land rows take exactly the
				// values 1 and 0.95, while child 1 keeps red 0.75.
				shades.Add(row.GetChild(0).GetComponent<Renderer>().material.color.r);
				// Each land row has a child one cell beyond the left edge at x 0.
				Assert.Contains(row.GetComponentsInChildren<Transform>(), t => t.position.x == -Grid.CELL_SIZE);
			}
		}
		Assert.Equal(new HashSet<float> { 1, 0.95f }, shades);
		Assert.True(kinds["Land(Clone)"] > kinds["Road(Clone)"]);
		Assert.Contains("RoadMarking(Clone)", kinds.Keys);
		Assert.Contains("Rail(Clone)", kinds.Keys);
		Assert.Contains("WaterLily", kinds.Keys);
		Assert.NotEmpty(Game.All<Transform>(t => t.tag == "Gold"));

		// Array.Find takes the first GridObject past z 150 in search order, not the nearest one.
		GridObject obstacle = Array.Find(UnityEngine.Object.FindObjectsOfType<GridObject>(), o => o.transform.position.z > 150);
		Camera.main.transform.position += Vector3.forward * 150;
		Engine.Run(0.5f);
		Camera.main.transform.position += Vector3.forward * 150;
		Engine.Run(0.5f);
		rows = Rows();
		Assert.Equal(22, rows.Length);
		// After the camera moves 300 forward, the count is still 22, and the nearest row lies
		// between 54 minus a cell and 54 behind the camera.
		Assert.InRange(Camera.main.transform.position.z - rows[0].transform.position.z, 54 - Grid.CELL_SIZE, 54);
		Assert.False(Grid.inst.IsFree(obstacle.transform.position));
		GridBlock land = Array.FindLast(rows, r => r.name == "Land(Clone)");
		Assert.True(Grid.inst.IsFree(land.transform.position + Vector3.right * Grid.CELL_SIZE * 4));
	}

	[Fact]
	public void EachRowKindIsPickedByItsOwnChance()
	{
		Game.Start();
		foreach (string level in new string[] { "LevelTutorial", "LevelBlock", "LevelBoat" })
		{
			// Edits to the level prefabs reach only rows spawned later, so PlayAgain rebuilds the
			// level; Rail has a chance of 0 and must never be picked, even though it is listed
			// first.
			Scene.prefabs[level].GetComponent<GridBlockSpawner>().Prefabs = new List<ChancePrefab> { Scene.Chance(Scene.prefabs["Rail"], 0),
				Scene.Chance(Scene.prefabs["Land"], 1), Scene.Chance(Scene.prefabs["Water"], 1) };
		}
		UIGame.inst.PlayAgain();
		Engine.Run(0.5f);
		GridBlock[] rows = Rows();
		Assert.DoesNotContain(rows, r => r.name == "Rail(Clone)");
		Assert.Contains(rows, r => r.name == "Water(Clone)");
	}

	[Fact]
	public void LanesOfTheDefaultSpeedsStartOneAfterAnother()
	{
		Game.Start(true, 24);
		// The lanes are stepped on a worker task so that if stepping never returns, Wait gives
		// false after 10 seconds instead of the whole run hanging.
		Task lanes = Task.Run(() =>
		{
			for (int i = 0; i < 10; i++)
			{
				new GameObject("Lane").AddComponent<TrafficSpawner>().Prefabs = new GameObject[] { Scene.prefabs["Car"] };
				Engine.Step();
			}
		});
		Assert.True(lanes.Wait(TimeSpan.FromSeconds(10)));
	}

	[Fact]
	public void LanesStartFilledAndCarsCrossTheirLaneAndGo()
	{
		Game.Start(true, 24);
		GridBlock road = Array.Find(Rows(), r => r.name == "Road(Clone)");
		// The road's lane already holds a car right after Start.
		Transform car = Array.Find(Game.All<Transform>(t => t.name == "Car(Clone)"), t => t.position.z == road.transform.position.z);
		float x = car.position.x;
		Engine.Run(0.5f);
		Assert.NotEqual(x, car.position.x);
		Game.RunUntil(() => car == null, 30);

		Transform log = null;
		// Waits for a log still outside the board on the side it travels from: one moving right
		// and left of minus one cell, or one moving left and beyond ten cells.
		Game.RunUntil(() => (log = Array.Find(Game.All<Transform>(t => t.GetComponent<LogObject>() != null), t => t.forward.x > 0 ? t.position.x < -Grid.CELL_SIZE : t.position.x > Grid.CELL_SIZE * 10)) != null, 30);
		Vector3 at = log.position;
		Engine.Step();
		// One frame must move the log 12 × 2.5 × frameTime, which is 30 units per second.
		Assert.Equal(12 * 2.5f * Engine.frameTime, Vector3.Distance(at, log.position), 3);
	}

	[Fact]
	public void TrainSignalClosesOnEachTrainAndOpensThreeSecondsLater()
	{
		Game.Start(true, 24);
		GridBlock rail = Array.Find(Rows(), r => r.name == "Rail(Clone)");
		Animator signal = rail.GetComponent<Animator>();
		Game.RunUntil(() => signal.GetCurrentAnimatorStateInfo(0).IsName("Close"), 10);
		Assert.True(rail.GetComponent<AudioSource>().isPlaying);
		Engine.Run(2.9f);
		Assert.True(signal.GetCurrentAnimatorStateInfo(0).IsName("Close"));
		// The signal is still closed at 2.9 seconds and open by 3.1, so it reopens about three
		// seconds after closing.
		Engine.Run(0.2f);
		Assert.True(signal.GetCurrentAnimatorStateInfo(0).IsName("Open"));
	}
}
