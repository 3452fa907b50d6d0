/*
 * Shortly after start, with a 10 percent chance, places one pickup on a random cell of this
 * object's log or, without a log, in a random free grid column on this object's row.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Sybetro
{
	public class MoneySpawner : MonoBehaviour
	{
		public GameObject Prefabs;

		public const int CHANCE = 10;
		// Use this for initialization
		void Start()
		{
			Invoke("Spawn", 0.1f);
		}

		void Spawn()
		{
			// val runs from 0 to 99, so only values 0 to 9 spawn.
			int val = Random.Range(0, 100);

			LogObject log = GetComponent<LogObject>();
			if(log)
			{
				if(val < CHANCE)
				{
					GameObject obj = Instantiate(Prefabs) as GameObject;
					obj.transform.parent = transform;

					Vector3 pos = log.GetRandomValidPoint();
					pos.y = Grid.GetValidHeight(pos);
					obj.transform.position = pos;
				}
			}
			else
			{
				if(val < CHANCE)
				{
					List<int> columns = new List<int>();
					for(int i = 0; i < Grid.COLS; i++)
					{
						Vector3 pos = Vector3.right * (i * Grid.CELL_SIZE) + transform.position;
						// Columns that are occupied or outside the grid window are skipped.
						if(Grid.inst.IsFree(pos))
						{
							columns.Add(i);
						}
					}

					if(columns.Count > 0)
					{
						int indexCol = columns[Random.Range(0, columns.Count)];
						Vector3 pos = Vector3.right * (indexCol * Grid.CELL_SIZE) + transform.position;

						GameObject obj = Instantiate(Prefabs) as GameObject;
						obj.transform.parent = transform;
						obj.transform.position = Grid.GetValidPos(pos);
					}
				}
			}
		}
	}
}
