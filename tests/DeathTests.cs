/*
 * Ends a run by a car and by an anvil, and checks what each death leaves: the sound, the flattened
 * player, the summary counts and its square screenshot.
 */
using System;
using UnityEngine;
using Sybetro;
using Xunit;

public class DeathTests
{
	[Fact]
	public void ACarFlattensThePlayerAndTheSummaryShowsAScreenshot()
	{
		Game.Start(true, 24);
		float lane = Array.Find(UnityEngine.Object.FindObjectsOfType<GridBlock>(), r => r.name == "Road(Clone)").transform.position.z;
		Transform car = null;
		// The lambda assigns car on every check, so after RunUntil it holds the match: a car in
		// the first road lane found, between x 20 and 52.
		Game.RunUntil(() => (car = Array.Find(Game.All<Transform>(t => t.name == "Car(Clone)"), t => t.position.z == lane
			&& t.position.x > 20 && t.position.x < 52)) != null, 30);
		Game.Play();
		// Twelve units ahead along the car's heading, so the car drives into the player during the
		// next second.
		Game.Player.transform.position = car.position + car.forward * 12;
		Engine.Run(1);
		Assert.False(Game.Alive);
		Assert.Equal("impact", Game.Sound);
		Assert.Equal(0.1f, Game.Player.transform.localScale.y, 3);
		Assert.Equal("0", Game.Label("Collected"));
		Texture shot = Ngui.inst.SummaryPanel.Screenshot.mainTexture;
		Assert.Equal(540, shot.width);
		Assert.Equal(540, shot.height);
		Assert.Null(RenderTexture.active);
		Assert.Null(Camera.main.transform.GetChild(0).GetComponent<Camera>().targetTexture);
	}

	[Fact]
	public void ACoinIsCountedAndTheAnvilDeathSummaryShowsIt()
	{
		Game.Start();
		Game.Play();
		// (36, 0, 9) is the player's start position; Play hops a row forward and the S hop lands
		// back on the coin.
		UnityEngine.Object coin = UnityEngine.Object.Instantiate(Scene.prefabs["Gold"], new Vector3(36, 0, 9), Quaternion.identity);
		Game.Key(KeyCode.S);
		Assert.True(coin == null);
		Assert.Equal("1", Game.Label("Coins"));
		Assert.Equal("coins", Game.Sound);
		Assert.NotEmpty(Game.All<Transform>(t => t.name == "GoldSplashing(Clone)"));

		// With no further input, the run must end within 15 seconds, and an AnvilFall must exist
		// afterwards.
		Game.RunUntil(() => !Game.Alive, 15);
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<AnvilFall>());
		Assert.Equal("1", Game.Label("Collected"));
	}
}
