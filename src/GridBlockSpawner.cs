/*
 * Keeps at least 22 block rows ahead by instantiating weighted random prefabs at lastPos and
 * advancing lastPos one cell per GridBlock they contain. Blocks register and unregister
 * themselves, and each registration resets the row count to the live block count and recomputes
 * lastPos from the farthest block.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Sybetro
{
	[System.Serializable]
	public class ChancePrefab
	{
		public int chance;
		public GameObject prefab;
	}

	public class GridBlockSpawner : MonoBehaviour
	{
		public List<ChancePrefab> Prefabs;

		List<GridBlock> blockList;
		int blockRows;

		/// <summary>
		/// Sum of all weights, computed once in Start.
		/// </summary>
		int chanceMax;

		public Vector3 lastPos = new Vector3(0, 0, Grid.CELL_SIZE * 3);
		public GameObject RoadMarking;
		int minRows = 22;
		string lastSpawnName = string.Empty;

		public static GridBlockSpawner inst
		{
			get;
			private set;
		}
		
		void Start()
		{
			inst = this;

			blockList = new List<GridBlock>();

			chanceMax = 0;
			foreach(ChancePrefab chs in Prefabs) {
				chanceMax += chs.chance;
			}
		}

		void OnDisable()
		{
			inst = null;
		}
		
		public void RegisterBlock(GridBlock block)
		{
			blockList.Add(block);
			blockRows = blockList.Count;
			RecalcBlocks();
		}
		
		public void UnregisterBlock(GridBlock block)
		{
			blockList.Remove(block);
			blockRows = blockList.Count;
		}

		void RecalcBlocks()
		{
			lastPos = Vector3.zero;
			for(int i = 0, length = blockList.Count; i < length; i++) 
			{
				GridBlock block = blockList[i];
				Vector3 pos = block.transform.position;
				if(pos.z > lastPos.z)
					lastPos = pos;
			}
			// One cell past the farthest block, so a block at z 90 gives 99.
			lastPos.z += Grid.CELL_SIZE; 
		}

		void Update()
		{
			while(blockRows < minRows)
			{
				GameObject block = GetRandomBlock();
				block.transform.parent = transform;
				block.transform.position = lastPos;

				GridBlock[] blocks = block.GetComponentsInChildren<GridBlock>(true);
				// Counted now because the new blocks register only in their own Start, after this
				// loop has finished.
				blockRows += blocks.Length;

				lastPos.z += blocks.Length * Grid.CELL_SIZE;
			}
		}

		GameObject GetRandomBlock()
		{
			// Weighted pick: chances 5 and 3 give val in 0..7. The first prefab whose running sum
			// exceeds val is returned.
			int val = Random.Range(0, chanceMax);
			int sum = 0;
			for(int i = 0, length = Prefabs.Count; i < length; i++) 
			{
				ChancePrefab prefab = Prefabs[i];
				sum += prefab.chance;
				if(sum > val) 
				{
					// A second Road pick in a row yields RoadMarking instead. lastSpawnName is
					// then left unchanged, so further Road picks keep yielding it.
					if(RoadMarking != null && prefab.prefab.name.IndexOf("Road") >= 0 && lastSpawnName.IndexOf("Road") >= 0) {
						return Instantiate(RoadMarking) as GameObject;
					}
					lastSpawnName = prefab.prefab.name;
					return Instantiate(prefab.prefab) as GameObject;
				}
			}
			return null;
		}
	}
}
