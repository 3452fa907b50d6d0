/*
 * Checks the player's moves: Play enables the controls and hops a row forward, keys turn, squash
 * and hop one cell, and a taken cell gives a hop in place. Touch taps and swipes hop, while a held
 * drag only turns. The score counts the furthest row, and a higher saved best is kept.
 */
using UnityEngine;
using Sybetro;
using Xunit;

public class MoveTests
{
	[Fact]
	public void PlayEnablesTheControlsAndJumpsForward()
	{
		Game.Start();
		Assert.False(Game.Player.GetComponent<PlayerController>().enabled);
		Game.Play();
		Assert.True(Game.Player.GetComponent<PlayerController>().enabled);
		Assert.True(Game.Player.GetComponent<BoxCollider>().enabled);
		Assert.True(new Vector3(4, 0, 2) == Game.Cell);
	}

	[Fact]
	public void KeysTurnSquashAndJumpOneCellAndScoreTheFurthestRow()
	{
		Game.Start();
		// Set after Start, so the saved best of 5 is shown and is not overwritten by this run's
		// score of 1.
		PlayerPrefs.SetInt("TopScore", 5);
		Game.Play();
		Engine.KeyUp(KeyCode.S);
		Engine.Step();
		Engine.Step();
		// Two frames after the key is released, the player is still squashed and has not hopped
		// yet.
		Assert.True(Game.Player.transform.localScale.y < 1);
		Engine.Run(0.5f);
		Assert.True(new Vector3(4, 0, 1) == Game.Cell);
		Assert.True(Vector3.back == Game.Player.transform.forward);
		Assert.Equal(1, Game.Player.transform.localScale.y, 3);
		Assert.Equal(0, Game.Player.transform.position.y, 3);
		Assert.Equal("jump", Game.Sound);
		Assert.Equal("1", Game.Label("Score"));
		Assert.Equal("TOP 5", Game.Label("Top"));

		Game.Key(KeyCode.UpArrow);
		Assert.True(new Vector3(4, 0, 2) == Game.Cell);
		Assert.Equal(5, PlayerPrefs.GetInt("TopScore", 0));
	}

	[Fact]
	public void AJumpOntoATakenCellHopsInPlace()
	{
		Game.Start();
		Game.Play();
		// Placed at x 27, left of the player on the row Play moved to; the GridObject makes the
		// grid count this cell as taken.
		GameObject rock = (GameObject)Object.Instantiate(Scene.prefabs["Rock"], new Vector3(27, 0, 18), Quaternion.identity);
		rock.AddComponent<GridObject>();
		Engine.Step();
		Game.Key(KeyCode.A);
		Assert.True(new Vector3(4, 0, 2) == Game.Cell);
		Assert.True(Vector3.left == Game.Player.transform.forward);
		Assert.Equal(0, Game.Player.transform.position.y, 3);
	}

	[Fact]
	public void TouchTapsAndSwipesJumpAndADragOnlyTurns()
	{
		Game.Start();
		Game.Play();
		GameObject touchArea = Ngui.inst.GamePanel.gameObject;
		Input.mousePosition = new Vector3(500, 500, 0);
		touchArea.SendMessage("OnPress", true);
		Input.mousePosition = new Vector3(500, 400, 0);
		// While the press is held, a downward drag only turns the player to face back.
		Engine.Run(0.5f);
		Assert.True(Vector3.back == Game.Player.transform.forward);
		Assert.True(new Vector3(4, 0, 2) == Game.Cell);
		touchArea.SendMessage("OnPress", false);
		Engine.Run(0.5f);
		Assert.True(new Vector3(4, 0, 1) == Game.Cell);

		touchArea.SendMessage("OnPress", true);
		// The press starts where the last drag ended, so this release is only 20 by 10 pixels away
		// and counts as a tap, which hops forward.
		Input.mousePosition = new Vector3(520, 410, 0);
		touchArea.SendMessage("OnPress", false);
		Engine.Run(0.5f);
		Assert.True(new Vector3(4, 0, 2) == Game.Cell);
	}
}
