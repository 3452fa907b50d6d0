/*
 * Checks the character menu, where recentering shows the price and only a character without a
 * price is saved as PlayerID. Also checks that losing window focus pauses the game until the pause
 * button is pressed.
 */
using System;
using UnityEngine;
using Sybetro;
using Xunit;

public class MenuTests
{
	[Fact]
	public void RecenterShowsTheCharacterAndOnlyABoughtOneIsSelected()
	{
		Game.Start();
		GameLogic.inst.Recenter(2);
		Engine.Run(0.2f);
		// Character 2 sits at grid index 3.
		Assert.Equal(3, UIGame.inst.grid.selectedIndex);
		Assert.False(Ngui.inst.PlayersPanel.IsBuy);
		Assert.Equal("1.49", Game.Label("Price"));

		UIGame.inst.grid.selectedIndex = 2;
		GameLogic.inst.Recentered();
		Assert.Equal("0.99", Game.Label("Price"));
		// A priced character is not saved, so PlayerID stays unset.
		Assert.Equal(-1, PlayerPrefs.GetInt("PlayerID", -1));

		UIGame.inst.grid.selectedIndex = 0;
		GameLogic.inst.Recentered();
		Assert.Null(Game.Label("Price"));
		Assert.Equal(999, PlayerPrefs.GetInt("PlayerID", -1));
		UIGame.inst.PlayAgain();
		Engine.Run(0.5f);
		Assert.Equal("Chicken(Clone)", Game.Player.name);
	}

	[Fact]
	public void LosingFocusPausesAndThePauseButtonResumes()
	{
		Game.Start();
		Game.Play();
		Transform car = Array.Find(Game.All<Transform>(t => t.name == "Car(Clone)"), t => t.position.x > 0 && t.position.x < 72);
		Engine.Focus(true);
		Assert.Equal(1, Time.timeScale);
		Engine.Focus(false);
		Vector3 at = car.position;
		Engine.Run(1);
		// With focus lost, the time scale is 0 and the car stays where it was.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("PAUSE", Game.Label("Pause"));
		Assert.True(at == car.position);

		Ngui.inst.GamePanel.PausaClick();
		Engine.Run(0.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Game.Label("Pause"));
		Assert.True(at != car.position);
	}
}
