using UnityEngine;

/// <summary>
/// The character list, with the buy button and price of the centred character.
/// </summary>
public class PlayersPanel : MonoBehaviour
{
	public PlayersList PlayersList;
	public GameObject BuyBtn;
	public UILabel PriceLabel;

	/// <summary>
	/// A character not yet bought shows the buy button with its price.
	/// </summary>
	public bool IsBuy
	{
		get
		{
			return !BuyBtn.activeSelf;
		}
		set
		{
			BuyBtn.SetActive(!value);
		}
	}

	public string Price
	{
		set
		{
			PriceLabel.text = value;
		}
	}
}
