/*
 * Runs one lane. It picks a speed unlike the previous lane's, spawns random prefabs at one end on
 * a random interval, moves them straight to the other end and passes them to Spawner.Destroy on
 * arrival. Start prewarms the lane with 50 maximum-length steps so it is already populated. Spawns
 * after that broadcast OnSpawn to this object and its children.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Sybetro 
{
	public class TrafficSpawner : MonoBehaviour 
	{
		public GameObject[] Prefabs;

		public Vector2 speedRand = new Vector2(8, 12);
		public Vector2 timeRand = new Vector2(3, 5);

		float speed;
		float timer;
		float timeSpawn;
		public int boardSize = 3;

		Vector3 start = Vector3.zero;
		Vector3 end = Vector3.zero;
		Vector3 dir = Vector3.one;

		List<Transform> objectsList;

		bool isStarted = false;

		bool isLog = true;

		/// <summary>
		/// Shared by every spawner, so each lane is compared with the one started before it.
		/// </summary>
		static float lastSpeed = 0;
		void Start() 
		{
			objectsList = new List<Transform>();

			// Rerolls until this lane's speed differs from the previous lane's by at least 3. Where
			// the range holds no speed more than 3 from it, the first roll is accepted as is.
			while(true)
			{
				speed = Random.Range(speedRand.x, speedRand.y);
				if(Mathf.Abs(lastSpeed - speed) >= 3 || Mathf.Max(speedRand.y - lastSpeed, lastSpeed - speedRand.x) <= 3)
					break;
			}
			lastSpeed = speed;

			// The interval floor is the time to cross 3.25 cells. Speed 8 gives 9/8*3.25 = 3.66 s,
			// so a range of 3 to 5 becomes 3.66 to 5.
			float timeRandMin = (Grid.CELL_SIZE / speed) * 3.25f;
			if(timeRandMin > timeRand.x) 
				timeRand.x = timeRandMin;
			if(timeRandMin > timeRand.y) 
				timeRand.y = timeRandMin + 1.0f;

			start = transform.position;
			start.x -= boardSize * Grid.CELL_SIZE;
			end = transform.position;
			// The lane runs from three cells left of the board to three cells right of it, x -27
			// to 108 relative.
			end.x += Grid.CELL_SIZE * (Grid.COLS + boardSize);

			if(Random.value > 0.5f)
			{
				Vector3 temp = start;
				start = end;
				end = temp;
			}
			dir = (end - start).normalized;

			timeSpawn = Random.Range(timeRand.x, timeRand.y);
			timer = Random.Range(0.0f, timeSpawn);

			// Only the first prefab's name decides whether every spawned object is handled as a
			// log.
			isLog = Prefabs[0].name.IndexOf("Log") >= 0;

			for(int i = 0; i < 50; i++)
			{
				UpdateTimer(Time.maximumDeltaTime);
				UpdateObjects(Time.maximumDeltaTime);
			}

			isStarted = true;
		}
		
		// Update is called once per frame
		void Update() 
		{
			UpdateTimer(Time.deltaTime);
			UpdateObjects(Time.deltaTime);
		}

		void UpdateTimer(float dt)
		{
			timer += dt;

			if(timer >= timeSpawn)
			{
				Spawn();
				timer = 0;
				timeSpawn = Random.Range(timeRand.x, timeRand.y);
			}
		}

		void UpdateObjects(float dt)
		{
			for(int i = 0, length = objectsList.Count; i < length; i++) 
			{
				Transform tr = objectsList[i];

				float d = speed;
				if(isLog) {
					int indexEnd = tr.GetComponent<LogObject>().size-1;
					Vector3 dirLog = tr.forward;
					if(dirLog.x > 0)
					{
						// Logs outside the board move at 2.5 times the top speed, so a size-2 log
						// moving right is boosted below x 9 or above x 90.
						if(tr.position.x < Grid.CELL_SIZE || tr.position.x > Grid.CELL_SIZE * (Grid.COLS + indexEnd))
							d = speedRand.y * 2.5f;
					}else
					{
						if(tr.position.x < -Grid.CELL_SIZE * indexEnd || tr.position.x > Grid.CELL_SIZE * Grid.COLS)
							d = speedRand.y * 2.5f;
					}
				}

				tr.position += dir * d * dt;

				// An object is removed once the remaining distance is under one step, and the
				// index steps back so the next entry is not skipped.
				if(Vector3.Distance(tr.position, end) < d * dt) 
				{
					ReleaseObject(tr);
					Spawner.Destroy(tr.gameObject);
					objectsList.RemoveAt(i);
					length--;
					i--;
				}
			}
		}

		void ReleaseObject(Transform tr)
		{
			Rigidbody[] rbs = tr.GetComponentsInChildren<Rigidbody>();
			foreach(Rigidbody rb in rbs)
			{
				if(rb.transform != tr)
				{
					Destroy(rb.gameObject);
				}
			}
		}

		void Spawn()
		{
			GameObject obj = Spawner.Spawn(Prefabs[Random.Range(0, Prefabs.Length)]);
			if(obj == null)
				return;

			Transform tr = obj.transform;
			tr.position = start;

			tr.LookAt(end);

			objectsList.Add(tr);

			// Skipped during prewarm.
			if(isStarted)
				BroadcastMessage("OnSpawn", SendMessageOptions.DontRequireReceiver);
		}

		void OnDisable()
		{
			int len = objectsList.Count;
			while(--len >= 0)
			{
				if(objectsList[len] != null)
				{
					Spawner.Destroy(objectsList[len].gameObject);
				}
			}
			objectsList.Clear();
		}
	}
}
