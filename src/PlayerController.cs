/*
 * Turns input into player moves. Arrow and WASD key releases jump one cell. For press and release,
 * a tap under 35 px jumps forward and a longer swipe jumps along its main axis; while held past 35
 * px, the player turns toward the swipe. Coins are counted and handed to the summary on OnDead.
 */
using UnityEngine;

namespace Sybetro
{
	public class PlayerController : MonoBehaviour 
	{
		private PlayerMovent movent;
		private int collectedMoney = 0;
		private bool isDown = false;
		private Vector3 point;
		
		void Awake()
		{
			movent = GetComponent<PlayerMovent>();
		}
		
		void Update()
		{
			if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.W))
			{
				movent.Jump(Vector3.forward * Grid.CELL_SIZE);
			}
			else if (Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.S))
			{
				movent.Jump(Vector3.back * Grid.CELL_SIZE);
			}
			else if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.A))
			{
				movent.Jump(Vector3.left * Grid.CELL_SIZE);
			}
			else if (Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp(KeyCode.D))
			{
				movent.Jump(Vector3.right * Grid.CELL_SIZE);
			}
			else if (isDown)
			{
				Vector3 dif = Input.mousePosition - point;
				if (dif.magnitude > 35)
				{
					if (Mathf.Abs(dif.x) > Mathf.Abs(dif.y))
					{
						dif.y = 0;
					}
					else
					{
						// Screen y maps to world z, so a vertical swipe becomes forward or back
						// and a horizontal one keeps only x.
						dif.z = dif.y;
						dif.y = 0;
						dif.x = 0;
					}
					dif.Normalize();
					
					// Turns only while no action is queued and the facing would change, so a held
					// swipe does not queue repeated turns.
					if (!movent.isFX && dif != Vector3.zero && transform.forward != dif)
					{
						movent.Rotate(dif);
					}
				}
			}
		}
		
		public void OnPress()
		{
			isDown = true;
			point = Input.mousePosition;
			
			// Squashes to 0.75 height while pressed; Jump's own Scale calls restore it.
			movent.Scale(0.75f);
		}
		
		public void OnRelease()
		{
			isDown = false;
			
			Vector3 dif = Input.mousePosition - point;
			if (dif.magnitude < 35)
			{
				dif = Vector3.forward * Grid.CELL_SIZE;
				movent.Jump(dif);
			}
			else
			{
				if (Mathf.Abs(dif.x) > Mathf.Abs(dif.y))
				{
					dif.y = 0;
				}
				else
				{
					dif.z = dif.y;
					dif.y = 0;
					dif.x = 0;
				}
				// E.g. a 100 px swipe up becomes (0,0,1) times CELL_SIZE, one cell forward.
				dif.Normalize();dif *= Grid.CELL_SIZE;
				movent.Jump(dif);
			}

		}
		
		/// <summary>
		/// Receives OnDead, sent by PlayerMovent.Release.
		/// </summary>
		void OnDead()
		{
		   Ngui.inst.SummaryPanel.collectedMoney = collectedMoney;
		}
		
		void OnCollectedMoney()
		{
			collectedMoney++;
			Ngui.inst.GamePanel.Coins ++;
		}
	}
}
