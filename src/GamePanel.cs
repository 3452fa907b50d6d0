using UnityEngine;
using Sybetro;

public class GamePanel : MonoBehaviour
{
	public UILabel ScoreLabel;
	public UILabel TopScoreLabel;
	public UILabel CoinsLabel;
	public GameObject PausaBtn;
	public GameObject PausePanel;

	int coins = 0;

	public int Score
	{
		set
		{
			ScoreLabel.text = value.ToString();
		}
	}

	public string TopScore
	{
		set
		{
			TopScoreLabel.text = value;
		}
	}

	public int Coins
	{
		get
		{
			return coins;
		}
		set
		{
			coins = value;
			CoinsLabel.text = coins.ToString();
		}
	}

	/// <summary>
	/// The pause button: it stops the game's time and shows the pause panel, and pressed again it
	/// resumes.
	/// </summary>
	public void PausaClick()
	{
		bool pause = Time.timeScale > 0;
		Time.timeScale = pause ? 0 : 1;
		PausePanel.SetActive(pause);
	}

	/// <summary>
	/// NGUI's press on the full-screen touch area, handed on to the current player's controller
	/// once it is enabled.
	/// </summary>
	void OnPress(bool isPressed)
	{
		GameObject player = GameLogic.inst.player;
		PlayerController controller = player ? player.GetComponent<PlayerController>() : null;
		if (controller == null || !controller.enabled)
		{
			return;
		}
		if (isPressed)
		{
			controller.OnPress();
		}
		else
		{
			controller.OnRelease();
		}
	}
}
