using UnityEngine;

public class ConsolePanel : MonoBehaviour
{
	public UILabel label;

	/// <summary>
	/// Receives the engine's log messages and adds each as a line of the label.
	/// </summary>
	public void HandleLog(string condition, string stackTrace, LogType type)
	{
		label.text += condition + "\n";
	}
}
