/*
 * Manages the character roster and run setup. Player entries list selectable characters, and
 * SpawnerSkin maps each skin to a level spawner prefab. On the first Awake the roster is numbered
 * and sorted, and the saved selection is loaded. Init runs from Start or from a second GameLogic's
 * Awake, and replaces the player and spawner. Each frame, Update turns the player's z into the
 * score and fits the camera to the screen shape.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Sybetro
{
	public enum SkinType
	{
		Tutorial,
		Block,
		Boat,
		Circle,
		ActionFig,
		Earth,
		Mario,
		Police,
		Vehicle,
		Truck
	}
	
	/// <summary>
	/// One selectable character; id is set at startup from its array index, and skin picks the
	/// level spawner.
	/// </summary>
	[System.Serializable]
	public class Player
	{
		public string name;
		[HideInInspector]
		public int id = 0;
		public GameObject go;
		public bool isBuy;
		public string price;
		public string priceAction;
		public bool isAction;
		public bool isNew;
		public SkinType skin;
	}
	
	[System.Serializable]
	public class SpawnerSkin
	{
		public SkinType type;
		public GameObject Prefab;
	}
	
	public class GameLogic : MonoBehaviour 
	{
		public static GameLogic inst
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Selection id that means a random bought player on each Init.
		/// </summary>
		private const int RANDOM_ID = 999;
		
		public GameObject[] DeadPrefabs;
		
	
		/// <summary>
		/// Starts at -1 so the first assignment of 0 passes the value &gt; _score check and reaches
		/// the UI.
		/// </summary>
		int _score = -1;
		public int score
		{
			get
			{
				return _score;
			}
			set
			{
				// The score only rises, so lower values from stepping back are ignored; a new best
				// is saved under TopScore.
				if (value > _score)
				{
					_score = value;
					int top = PlayerPrefs.GetInt("TopScore", 0);
					if (_score > top)
					{
						top = _score;
						PlayerPrefs.SetInt("TopScore", top);
					}
					Ngui.inst.GamePanel.Score = _score;
					Ngui.inst.GamePanel.TopScore = "TOP " + top.ToString();
	
				}
			}
			
		}
		
		public GameObject player;
		
		public Player[] playersObject;
		public SpawnerSkin[] skins;
		
		public int SelectPalyerId = 1;
		public int oldSelectPlayerId = 0;
		
		void Awake()
		{
			// If an instance already exists, this one does not replace it but calls its Init.
			if (inst != null)
			{
				inst.Init();
			}
			else
			{
				inst = this;

				SelectPalyerId = PlayerPrefs.GetInt("PlayerID", 1);
				// Entry 0 is skipped, so ids start at 1 and each other entry has isBuy reset.
				for (int i=1, c=playersObject.Length; i < c; i++)
				{
					playersObject[i].id = i;
					playersObject[i].isBuy = false;
				}
				// Sorting starts at index 1, so entry 0 stays first and the rest order by skin,
				// then id. Ids are given before sorting, e.g. skins Boat, Block, Boat get ids 1,
				// 2, 3 and sort to (Block,2), (Boat,1), (Boat,3).
				System.Array.Sort(playersObject, 1, playersObject.Length-1, new _SortPlayers());
				
			}
		}

		void Start()
		{
			Init();
		}
		
		public void OnLevelWasLoaded(int level)
		{
			// Resetting to -1 lets the setter accept 0, since it only takes larger values.
			_score = -1;
			score = 0;
		}

		public void Recenter(int id)
		{
			StartCoroutine(WaitRecenter(id));
		}
		
		/// <summary>
		/// Waits 0.1 s before centring the grid, then copies the centred item's bought state and
		/// price to the panel.
		/// </summary>
		IEnumerator WaitRecenter(int id)
		{
			yield return new WaitForSeconds(0.1f);
			UIGame.inst.grid.CenterById(id);
			Ngui.inst.PlayersPanel.IsBuy = Ngui.inst.PlayersPanel.PlayersList.GetItem(UIGame.inst.grid.selectedIndex).IsBuy;
			Ngui.inst.PlayersPanel.Price = Ngui.inst.PlayersPanel.PlayersList.GetItem(UIGame.inst.grid.selectedIndex).Price;
		}
		
		/// <summary>
		/// The centred item becomes the saved selection only when it is bought; otherwise only its
		/// price is shown.
		/// </summary>
		public void Recentered()
		{
			Ngui.inst.PlayersPanel.IsBuy = Ngui.inst.PlayersPanel.PlayersList.GetItem( UIGame.inst.grid.selectedIndex).IsBuy;
			Ngui.inst.PlayersPanel.Price = Ngui.inst.PlayersPanel.PlayersList.GetItem( UIGame.inst.grid.selectedIndex).Price;
			if (Ngui.inst.PlayersPanel.IsBuy)
			{
				SelectPalyerId = Ngui.inst.PlayersPanel.PlayersList.GetItem( UIGame.inst.grid.selectedIndex).Id;
				PlayerPrefs.SetInt("PlayerID", SelectPalyerId);
			}

		}	
		
		public void ResetPlayer()
		{
			if (player != null)
			{
				Destroy(player);
				player = null;
			}
		}
		
		public void EnabledPlayer()
		{
			if (player == null)
			{
				return;
			}
			
			player.GetComponent<PlayerMovent>().enabled = true;
			player.GetComponent<CheckBordersGame>().enabled = true;
			player.GetComponent<BoxCollider>().enabled = true;
			player.GetComponent<PlayerController>().enabled = true;
			// An immediate press and release takes PlayerController's tap path, which jumps one
			// cell forward because the mouse has not moved 35 px.
			player.GetComponent<PlayerController>().OnPress();
			player.GetComponent<PlayerController>().OnRelease();
			
			
			
		}
		
		/// <summary>
		/// Collects the entries whose isBuy matches the argument, skipping the random entry; if
		/// none match it falls back to entry 1.
		/// </summary>
		private Player GetRandomPlayer(bool isBuy)
		{
			List<Player> allPlayers = new List<Player>();
			
			foreach (Player p in playersObject)
			{
				if (p.id == RANDOM_ID)
				{
					continue;
				}
				
				if (isBuy)
				{
					if (p.isBuy)
					{
						allPlayers.Add(p);
					}
				}
				else
				{
					if (!p.isBuy)
					{
						allPlayers.Add(p);
					}
				}
			}
			
			if (allPlayers.Count == 0)
			{
				return playersObject[1];
			}
	
			return allPlayers[Random.Range(0, allPlayers.Count)];
		}
		
		public Player GetPlayerByID(int id)
		{
			foreach (Player p in playersObject)
			{
				if (p.id == id)
				{
					return p;
				}
			}
			
			// Null when no entry has the id.
			return null;
		}
		
		public void Init()
		{
			ResetPlayer();
	
			Player p = null;
			
			if (SelectPalyerId == RANDOM_ID)
			{
				p = GetRandomPlayer(true);
			}
			else
			{
				p = GetPlayerByID(SelectPalyerId);
			}
			
			GameObject spawner = GameObject.FindGameObjectWithTag("Spawner");
			if (spawner != null)
			{
				Destroy(spawner);
			}
			
			// The first run, with Tutorial still 0, uses the tutorial spawner once and then sets
			// the key to 1.
			bool isTutor = PlayerPrefs.GetInt("Tutorial", 0) == 0;
			if (isTutor)
			{
					Instantiate(GetSpawnerPrefab(SkinType.Tutorial));
				PlayerPrefs.SetInt("Tutorial", 1);				
			}
			else
			{
					Instantiate(GetSpawnerPrefab(p.skin));
			}

			player = Instantiate(p.go) as GameObject;
			player.layer = 0;
			// The player spawns four cells along x and one along z, turned to face +z.
			player.transform.position = new Vector3(Grid.CELL_SIZE * 4, 0, Grid.CELL_SIZE);
			player.transform.rotation = Quaternion.Euler(0, 180, 0);

		}
		
		private void RefreshCamera()
		{
			Vector3 pos = Camera.main.transform.position;
			
			// Portrait screens get a higher, wider view (y 60, size 50) than landscape (y 42, size
			// 31).
			if (Screen.height > Screen.width)
			{
				pos.y = 60.0f;
				Camera.main.orthographicSize = 50.0f;
			}
			else
			{
				pos.y = 42;
				Camera.main.orthographicSize = 31.0f;
			}
			
			Camera.main.transform.position = pos;
		}
		
		void Update()
		{
			if (player != null)
			{
				// Whole cells along z minus one, so spawning at one cell gives 0 and z = 3.5 cells
				// gives 2.
				score = (int)(player.transform.position.z / Grid.CELL_SIZE) - 1;
			}
			
			RefreshCamera();
		}
		
		private GameObject GetSpawnerPrefab(SkinType type)
		{
			for (int i=0, c=skins.Length; i < c; i++)
			{
				if (skins[i].type == type)
				{
					return skins[i].Prefab;
				}
			}
			// Null when no skin entry has the type.
			return null;
		}
		
	}
}
