using UnityEngine;

public class UIGame : MonoBehaviour
{
	public static UIGame inst
	{
		get;
		private set;
	}

	public PlayersList grid;

	void Awake()
	{
		if (inst == null)
		{
			inst = this;
		}
	}

	public void ShowSummary()
	{
		Ngui.inst.SummaryPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// The summary's play again: hides it and reloads the level, which starts a new run.
	/// </summary>
	public void PlayAgain()
	{
		Ngui.inst.SummaryPanel.gameObject.SetActive(false);
		Application.LoadLevel(Application.loadedLevel);
	}
}
