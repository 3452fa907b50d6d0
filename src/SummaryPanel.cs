using UnityEngine;

/// <summary>
/// Shown at the end of a run: the coins collected in it and a screenshot of the death.
/// </summary>
public class SummaryPanel : MonoBehaviour
{
	public UILabel CoinsLabel;
	public UITexture Screenshot;
	public int collectedMoney = 0;

	public Texture2D ScreenshotTexture
	{
		set
		{
			Screenshot.mainTexture = value;
		}
	}

	void OnEnable()
	{
		CoinsLabel.text = collectedMoney.ToString();
	}
}
