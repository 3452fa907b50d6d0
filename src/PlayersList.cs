using UnityEngine;
using Sybetro;

/// <summary>
/// The scrolling list of characters, one item for each of GameLogic.playersObject in its order;
/// selectedIndex is the centred one.
/// </summary>
public class PlayersList : MonoBehaviour
{
	public int selectedIndex = 0;

	public void CenterById(int id)
	{
		Player[] players = GameLogic.inst.playersObject;
		for (int i = 0; i < players.Length; i++)
		{
			if (players[i].id == id)
			{
				selectedIndex = i;
			}
		}
	}

	public PlayerItem GetItem(int index)
	{
		return new PlayerItem(GameLogic.inst.playersObject[index]);
	}
}
