/*
 * Prepares one block row by its name: Land rows get render effects, Water rows get waterfalls, and
 * other rows with three children get fade effects on their two fence children. The block registers
 * with the spawner in Start and destroys itself once the main camera is more than 54 units, or six
 * cells, ahead in z.
 */
using UnityEngine;

namespace Sybetro 
{
	public class GridBlock : MonoBehaviour
	{
		const float GRID_OFFSET = 54f;

		Transform target;
		Transform thisTransform;

		void Awake()
		{
			if(name.IndexOf("Land") >= 0) 
			{
				Transform land = transform.GetChild(0);
				land.gameObject.AddComponent<BlockRenderFX>();
			}

			if(name.IndexOf("Water") >= 0)
			{
				Transform waterfall = Instantiate(FXPrefabs.inst.Waterfall) as Transform;
				waterfall.parent = transform;
				waterfall.rotation = Quaternion.Euler(0, -180, 0);
				// The two waterfalls sit half a cell outside columns 0 and 8, at x -4.5 and 4.5 +
				// 72 = 76.5.
				waterfall.localPosition = new Vector3(-4.5f, -0.4f, 0);
				waterfall = Instantiate(FXPrefabs.inst.Waterfall) as Transform;
				waterfall.parent = transform;
				waterfall.rotation = Quaternion.Euler(0, 0, 0);
				waterfall.localPosition = new Vector3(4.5f + Grid.CELL_SIZE * 8, -0.4f, 0);
			}
			else
			{
				if(transform.childCount == 3)
				{
					for(int i=1;i<3;i++)
					{
						Transform fence=transform.GetChild(i);
						if(fence.GetComponent<FadeRender>()==null)
							fence.gameObject.AddComponent<FadeRender>();
					}
				}
			}
		}

		void Start()
		{
			if(GridBlockSpawner.inst != null)
				GridBlockSpawner.inst.RegisterBlock(this);

			target = Camera.main.transform;
			thisTransform = transform;
		}

		void FixedUpdate()
		{
			if(target.position.z - thisTransform.position.z > GRID_OFFSET) {
				Destroy(gameObject);
			}
		}

		void OnDisable()
		{
			if(GridBlockSpawner.inst != null)
				GridBlockSpawner.inst.UnregisterBlock(this);

			if(Grid.inst != null)
				Grid.inst.RemoveRows(1);
		}
	}
}
