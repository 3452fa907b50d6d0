/*
 * Plays a seeded portrait run and checks the camera follow offset. The offset grows about 4 per
 * second and drops when a new row is reached. It holds while the tutorial panel shows, and a
 * landscape screen lowers the camera and shrinks its orthographic size.
 */
using UnityEngine;
using Sybetro;
using Xunit;

public class CameraTests
{
	[Fact]
	public void PushGrowsIsPulledBackOnNewRowsAndWaitsForTheTutorial()
	{
		Game.Start(true, 5);
		Game.Play();
		CameraFollow follow = Game.Player.GetComponent<CameraFollow>();
		Assert.Equal(60, Camera.main.transform.position.y);
		Assert.Equal(50, Camera.main.orthographicSize);
		float offset = follow.offset;
		Engine.Run(1);
		Assert.Equal(offset + 4, follow.offset, 1);

		float z = Camera.main.transform.position.z;
		Game.Key(KeyCode.S);
		Assert.True(Camera.main.transform.position.z >= z);
		Game.Key(KeyCode.W);
		Assert.Equal(offset + 8, follow.offset, 1);
		// The S and W hops only return the player to the row Play left them on, so this W reaches
		// a row not reached before and the offset is pulled back instead of grown.
		Game.Key(KeyCode.W);
		Assert.Equal(offset + 5, follow.offset, 1);

		Ngui.inst.TutorialPanel.Visible = true;
		Engine.Run(1);
		Assert.Equal(offset + 5, follow.offset, 1);

		Screen.SetResolution(1920, 1080, true);
		Engine.Step();
		Assert.Equal(42, Camera.main.transform.position.y);
		Assert.Equal(31, Camera.main.orthographicSize);
	}
}
