/*
 * Fills one row once in Awake. Weighted random side objects go on the nine cells left and right of
 * the board, and center objects go on the nine board columns, each snapped to the grid and the
 * ground. Both preset arrays are nulled afterwards, so nothing more is spawned from them.
 */
using UnityEngine;

namespace Sybetro 
{
	public class ObjetcSpawner : MonoBehaviour
	{
		[System.Serializable]
		public class SpawnerData
		{
			public GameObject Prefab;
			public bool isGrid;
			public bool randomRotate = true;

			public int chance = 100;
		}

		public SpawnerData[] ObjectsCenter;
		public SpawnerData[] ObjectsSide;
		public float chance = 0.75f;

		public bool centerCell;

		int chanceCenter;
		int chanceSide;
		
		void Awake()
		{
			chanceCenter = CalcChanceAll(ObjectsCenter);
			chanceSide = CalcChanceAll(ObjectsSide);

			if(chanceSide > 0)
			{
				for(int j = 0; j < Grid.COLS * 3; j++) 
				{
					// Indices 0-8 and 18-26 are sides, and 9-17 are the board and skipped.
					bool isSide = j < Grid.COLS || j > (Grid.COLS * 2 - 1);
					if(!isSide)
						continue;

					// Cells 8 and 18, right next to the board, are always filled.
					if(Random.value < 0.8f || j == 8 || j == 18)
					{
						Transform tr = CreateObject(ObjectsSide, chanceSide);

						Vector3 right = Vector3.left * (Grid.CELL_SIZE * Grid.COLS);
						// Local x is (j - 9) * 9, so j 0 gives -81 and j 26 gives 153.
						right += Vector3.right * (j * Grid.CELL_SIZE);
						tr.localPosition = right;
						tr.position = Grid.GetValidPos(tr.position);
					}
				}
			}

			if(chanceCenter > 0)
			{
				for(int i = 0; i < Grid.COLS; i++) 
				{
					bool isMid = i == Grid.COLS / 2;
					// The middle column 4 is skipped unless centerCell is set, in which case it is
					// always filled.
					if(isMid && !centerCell) 
						continue;

					bool isCenter = false;
					if(isMid && centerCell) 
						isCenter = true;
				
					if(Random.value < chance || isCenter)
					{
						Transform tr = CreateObject(ObjectsCenter, chanceCenter);

						Vector3 right = Vector3.right * (i * Grid.CELL_SIZE);
						
						tr.position = Grid.GetValidPos(transform.position + right);
					}
				}
			}

			//clear presets
			ObjectsCenter = null;
			ObjectsSide = null;
		}

		int CalcChanceAll(SpawnerData[] array)
		{
			int result = 0;

			for(int i = 0, length = array.Length; i < length; i++) 
			{
				result += array[i].chance;
			}

			return result;
		}

		/// <summary>
		/// Weighted pick that returns the first entry whose running sum exceeds val.
		/// </summary>
		SpawnerData GetRandomObject(SpawnerData[] array, int chanceAll)
		{
			int val = Random.Range(0, chanceAll);
			int sum = 0;
			for(int i = 0, length = array.Length; i < length; i++) 
			{
				sum += array[i].chance;
				if(sum > val) 
				{
					return array[i];
				}
			}
			return null;
		}

		Transform CreateObject(SpawnerData[] Objects, int chanceAll)
		{
			SpawnerData data = GetRandomObject(Objects, chanceAll);

			GameObject obj = Instantiate(data.Prefab) as GameObject;
			obj.transform.parent = transform;
			if(data.randomRotate)
			{
				float rot = Random.value * 360;
				// Snaps to a multiple of 90, so 200 becomes 180.
				rot = rot - (rot % 90);
				obj.transform.localRotation = Quaternion.Euler(0, rot, 0);
			}

			if(data.isGrid && obj.GetComponent<GridObject>() == null) 
			{
				// The added GridObject registers through OnEnable, and the grid reads its position
				// only at its next rebuild, after the caller has placed it.
				obj.AddComponent<GridObject>();
			}

			return obj.transform;
		}
	}
}
