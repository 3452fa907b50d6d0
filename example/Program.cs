/*
 * Drives the game from text: Main boots the level that Scene builds, runs half a second of frames,
 * then reads one command per line until input ends or the line is quit. Command turns each command
 * into a simulated press, a key release or a direct call on GameLogic, UIGame or a panel, then
 * advances the engine. Show prints every non-empty label, each texture's size and the player's
 * grid cell after each non-blank line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sybetro;

/// <summary>
/// The start: loads the scene and runs the frame loop, reading the player's commands from the
/// standard input and printing what the player sees after each one.
/// </summary>
public static class Program
{
	/// <summary>
	/// Printed at start and again after any line whose first word Command does not accept.
	/// </summary>
	const string Help = "commands: up down left right (or w a s d), tap, swipe dx dy, drag dx dy, release, play, "
		+ "recenter id, scroll index, blur, focus, pause, again, rotate, wait seconds, quit";

	/// <summary>
	/// Every touch presses here; swipe and drag end at this point plus the given offset.
	/// </summary>
	static readonly Vector3 centre = new Vector3(540, 960, 0);

	/// <summary>
	/// The default branch of Command turns these words into a key release sent to the engine; any
	/// other unknown first word is rejected.
	/// </summary>
	static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
	{
		{ "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow },
		{ "w", KeyCode.W }, { "s", KeyCode.S }, { "a", KeyCode.A }, { "d", KeyCode.D }
	};

	public static void Main()
	{
		Console.WriteLine(Help);
		Scene.Start();
		Engine.Run(0.5f);
		Show();
		string line;
		// A null line means input has ended, so piped input stops as quit does; "  quit " still
		// quits, but "quit now" is passed on to Command, rejected, and prints the help.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// Runs of spaces give no empty words, so a blank line prints nothing and skips Show.
			string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
			{
				Console.WriteLine(Command(words) ? "" : Help);
				Show();
			}
		}
	}

	/// <summary>
	/// NGUI's camera sends OnPress to the touch area under the pointer.
	/// </summary>
	static void Touch(bool pressed, Vector3 at)
	{
		Input.mousePosition = at;
		// The pointer is set before the message so that anything reading Input.mousePosition
		// during the press sees this point.
		Ngui.inst.GamePanel.gameObject.SendMessage("OnPress", pressed);
	}

	static bool Command(string[] words)
	{
		float seconds = 0.5f;
		// Parsed before the switch for every command: with three or more words, words 1 and 2
		// become an x, y offset, so "swipe 100 -50" releases at (640, 910, 0).
		Vector3 offset = words.Length > 2 ? new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0) : Vector3.zero;
		// The first argument truncated toward zero, so "scroll 2.7" selects index 2; 0 when there
		// is no argument.
		int number = words.Length > 1 ? (int)float.Parse(words[1]) : 0;
		switch (words[0])
		{
			case "tap":
			case "swipe":
				// Press and release one engine step apart; tap has no offset, so it releases where
				// it pressed.
				Touch(true, centre);
				Engine.Step();
				Touch(false, centre + offset);
				break;
			case "drag":
				Touch(true, centre);
				// The press stays held and only the pointer moves; release later lets go wherever
				// drag left it.
				Input.mousePosition = centre + offset;
				break;
			case "release":
				Touch(false, Input.mousePosition);
				break;
			case "play":
				GameLogic.inst.EnabledPlayer();
				break;
			case "recenter":
				GameLogic.inst.Recenter(number);
				break;
			case "scroll":
				UIGame.inst.grid.selectedIndex = number;
				// Sets the centred index directly, then calls Recentered so GameLogic acts on the
				// new index.
				GameLogic.inst.Recentered();
				break;
			case "blur":
			case "focus":
				Engine.Focus(words[0] == "focus");
				break;
			case "pause":
				Ngui.inst.GamePanel.PausaClick();
				break;
			case "again":
				UIGame.inst.PlayAgain();
				break;
			case "rotate":
				// Swaps width and height, turning portrait into landscape and back.
				Screen.SetResolution(Screen.height, Screen.width, true);
				break;
			case "wait":
				// Only this command changes how long the engine runs afterwards; every other
				// accepted command runs half a second.
				seconds = float.Parse(words[1]);
				break;
			default:
				if (!keys.ContainsKey(words[0]))
				{
					return false;
				}
				Engine.KeyUp(keys[words[0]]);
				break;
		}
		Engine.Run(seconds);
		return true;
	}

	static void Show()
	{
		List<string> seen = new List<string>();
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			// Empty labels are left out, and newlines become " / " so each label stays on the one
			// printed line.
			if (label.text != "")
			{
				seen.Add(label.name + ": " + label.text.Trim().Replace("\n", " / "));
			}
		}
		foreach (UITexture texture in UnityEngine.Object.FindObjectsOfType<UITexture>())
		{
			if (texture.mainTexture != null)
			{
				seen.Add(texture.name + ": " + texture.mainTexture.width + "x" + texture.mainTexture.height);
			}
		}
		Console.WriteLine(string.Join(" | ", seen));
		GameObject player = GameLogic.inst.player;
		if (player != null)
		{
			Vector3 pos = player.transform.position;
			// Position divided by the cell size and rounded gives the column from x and the row
			// from z; the player counts as dead once it no longer has a PlayerController.
			Console.WriteLine("player: column {0}, row {1}, {2}", Mathf.RoundToInt(pos.x / Grid.CELL_SIZE),
				Mathf.RoundToInt(pos.z / Grid.CELL_SIZE), player.GetComponent<PlayerController>() != null ? "alive" : "dead");
		}
	}
}
