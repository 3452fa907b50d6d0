using Sybetro;

/// <summary>
/// One character of the list as the players panel shows it.
/// </summary>
public class PlayerItem
{
	private Player player;

	public PlayerItem(Player player)
	{
		this.player = player;
	}

	public bool IsBuy
	{
		get
		{
			return player.isBuy;
		}
	}

	/// <summary>
	/// The sale price while the character is on sale.
	/// </summary>
	public string Price
	{
		get
		{
			return player.isAction ? player.priceAction : player.price;
		}
	}

	public int Id
	{
		get
		{
			return player.id;
		}
	}
}
