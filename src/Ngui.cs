using UnityEngine;

/// <summary>
/// The hub of the interface. It sits on the object kept across loads, so the first copy stays.
/// </summary>
public class Ngui : MonoBehaviour
{
	public static Ngui inst
	{
		get;
		private set;
	}

	public GamePanel GamePanel;
	public ConsolePanel ConsolePanel;
	public PlayersPanel PlayersPanel;
	public SummaryPanel SummaryPanel;
	public TutorialPanel TutorialPanel;

	void Awake()
	{
		if (inst == null)
		{
			inst = this;
		}
	}
}
