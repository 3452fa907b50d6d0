/*
 * Keeps a 9-column, 40-row occupancy map of GridObjects that scrolls forward as rows are removed.
 * Registering, unregistering or removing rows only sets a dirty flag, and the next Update clears
 * the array and reindexes every registered object by its current world position. Static helpers
 * snap points to multiples of CELL_SIZE and cast a short ray down onto the Land layer to read
 * ground height or the object underneath. Awake publishes one instance through inst, and OnDisable
 * clears it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Sybetro
{
	public class Grid : MonoBehaviour
	{
		public static Grid inst { get; private set;}

		public const int CELL_SIZE = 9;
		public const int COLS = 9;
		/// <summary>
		/// Forty rows of COLS cells.
		/// </summary>
		public const int GRID_SIZE = 360;

		/// <summary>
		/// Rays start at this height and reach CHECK_DISTANCE down, so only Land surfaces between y
		/// 3 and -2 are hit.
		/// </summary>
		const float CHECK_HEIGHT = 3f;
		const float CHECK_DISTANCE = 5f;

		List<GridObject> gridObjects;
		GridObject[] grid;

		int offsetRows;
		/// <summary>
		/// Dirty flag that starts true, so the first Update builds the map.
		/// </summary>
		bool canRefresh = true;

		void Awake()
		{
			if(inst != null) 
			{
				Debug.LogError("Grid already exists!");
				return;
			}

			inst = this;


			gridObjects = new List<GridObject>();
			grid = new GridObject[GRID_SIZE];
		}
		
		void Start()
		{
			offsetRows = 0;
			if(GetComponent<AudioSource>() != null) 
				GetComponent<AudioSource>().Play();
		}

		void Update()
		{
			if(canRefresh) {
				canRefresh = false;
				RefreshGrid();
			}
		}

		void OnDisable()
		{
			inst = null;
		}

		public void RegisterObject(GridObject obj)
		{
			canRefresh = true;
			// Dynamic objects go first, so a later entry in the same cell overwrites them during a
			// rebuild.
			if(obj.type == GridObject.Type.Dynamic)
				gridObjects.Insert(0, obj);
			else 
				gridObjects.Add(obj);
		}

		public void UnregisterObject(GridObject obj)
		{
			gridObjects.Remove(obj);
			canRefresh = true;
		}

		public void RemoveRows(int rows)
		{
			offsetRows += rows;
			canRefresh = true;
		}

		public bool IsFree(Vector3 point)
		{
			int index = GetIndexByPosition(point);
			// Points outside the window are reported as not free.
			if(index >= 0 && grid[index] == null)
				return true;
			return false;
		}

		void ClearGrid()
		{
			for(int i = 0; i < GRID_SIZE; i++) 
			{
				grid[i] = null;
			}
		}

		void RefreshGrid()
		{
			ClearGrid();

			for(int i = 0, length = gridObjects.Count; i < length; i++) 
			{
				GridObject obj = gridObjects[i];
				ValidSetPosition(obj.transform.position, obj);
			}
		}

		bool ValidSetPosition(Vector3 pos, GridObject obj)
		{
			int index = GetIndexByPosition(pos);
			if(index == -1)
				return false;

			grid[index] = obj;	
			return true;
		}
		
		public static Vector3 GetValidPos(Vector3 value)
		{
			Vector3 data = value;
			data.x = Mathf.RoundToInt(value.x / CELL_SIZE) * CELL_SIZE;
			data.z = Mathf.RoundToInt(value.z / CELL_SIZE) * CELL_SIZE;
			data.y = GetValidHeight(data);
			return data;
		}

		public static float GetValidHeight(Vector3 pos)
		{
			float result = 0;
			RaycastHit hit;
			if(RaycastPoint(pos, out hit)) 
			{
				// The ray starts at CHECK_HEIGHT, so a hit 3.5 below gives height -0.5, and a miss
				// leaves 0.
				result = CHECK_HEIGHT - hit.distance;
			}

			return result;
		}



		public static bool IsLog(Vector3 pos)
		{
			LogObject logs = GetLog(pos);
			return logs != null;
		}

		public static LogObject GetLog(Vector3 pos)
		{
			Transform log = GetObject(pos);
			if(log != null && log.tag == "Log")
				return log.GetComponent<LogObject>();
			return null;
		}

		public static Transform GetObject(Vector3 point)
		{
			RaycastHit hit;
			if(RaycastPoint(point, out hit)) 
				return hit.transform;
			return null;
		}

		public static bool RaycastPoint(Vector3 point, out RaycastHit hitInfo)
		{
			point.y = CHECK_HEIGHT;
			return Physics.Raycast(point, Vector3.down, out hitInfo, CHECK_DISTANCE, LayerMask.GetMask("Land"));
		}

		int GetIndexByPosition(Vector3 pos)
		{
			// Integer division: with x 20, z 50 and offsetRows 2 this gives col 2, row 3 and index
			// 29.
			int col =   (int)pos.x/CELL_SIZE;
			int row = (int)pos.z/CELL_SIZE - offsetRows;

			if(col < 0 || row < 0 || col >= COLS) 
				return -1;

			int index = col + row * COLS;

			if(index < GRID_SIZE)
				return index;

			return -1;
		}
	}
}
