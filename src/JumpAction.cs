/*
 * Jump step for the player: it moves from the start cell to the next cell along dir in an arc,
 * landing on a log if one is found there. On completion it tells the camera about forward progress
 * and attaches to a log, sinks in water, or drops the anvil if death was flagged mid-jump.
 */
using UnityEngine;

namespace Sybetro
{
	public class JumpAction : CharAction 
	{
		public Vector3 start = Vector3.zero;
		public Vector3 end   = Vector3.zero;
		public Vector3 dir  = Vector3.forward;
		
		private float endYOffset = 0;
		public float up = 4.0f;
		private LogObject log;
		public bool isDead = false;
		
		public JumpAction(Transform target, float time, Vector3 dir):base(target, time)
		{
			this.dir = dir;
			// With isNest false, PlayerMovent.Update stops at this action, so actions queued after
			// it wait until it completes.
			isNest = false;
		}
		
		public override bool Update (float dt)
		{
			bool res = base.Update (dt);
			
			if (log != null)
			{
				// Over a log, the landing point follows the log's valid position each frame.
				end = log.GetValidPosition(end);
				endYOffset = end.y;
			}
			// Arc height is sin(π·percent)·up: 0 at both ends and 4 at percent 0.5, added to the
			// landing height.
			end.y = endYOffset + Mathf.Sin(Mathf.PI * percent) * up;
			
			target.position = Vector3.Lerp(start, end, percent);
			
			return res;
		}
		
		public override void OnComplete ()
		{
			if (dir.z > 0)
			{
				target.GetComponent<CameraFollow>().OnJumpForward();
			}
			Transform obj = Grid.GetObject(end);
			if (obj != null)
			{
				if (obj.tag == "Log")
				{
					// Log-tagged objects named with Log play the log sound; other Log-tagged ones
					// play the floating-grass sound.
					if (obj.name.IndexOf("Log") >= 0)
					{
						Sounds.Play(Sounds.log);
					}
					else
					{
						Sounds.Play(Sounds.floatingGrass);
					}
						
					
					obj.GetComponent<LogObject>().Atach(target);
					return;
				}

				if (obj.tag == "Water")
				{
					target.GetComponent<PlayerMovent>().Sink();
					return;
				}
			}
			
			// Set by PreDead when the camera caught up during the jump.
			if (isDead)
			{
				target.GetComponent<PlayerMovent>().ShowAnvil();
			}

		}
		
		protected override void OnStart()
		{
			target.parent = null;
			start         = target.position;
			// Snaps the start to the grid, steps by dir, and snaps again to get the landing cell.
			end = Grid.GetValidPos(Grid.GetValidPos(start) + dir);
			endYOffset = end.y;
			
			log = Grid.GetLog(start + dir);
			
			if (log != null)
			{
				return;
			}
			
			// For forward or back jumps, a log half a cell to the right, or failing that to the
			// left, also counts.
			if (Mathf.Abs(dir.z) == Grid.CELL_SIZE)
			{
				Vector3 offset = dir + Vector3.right * Grid.CELL_SIZE * 0.5f;
				log = Grid.GetLog(start + offset);
				if (log == null)
				{
					offset = dir + Vector3.left * Grid.CELL_SIZE * 0.5f;
					log = Grid.GetLog(start + offset);
				}
				if (log != null)
				{
					offset.z = 0.0f;
					offset.Normalize();
					
					// A side log is dropped when its forward matches the normalised side offset.
					if (offset == log.transform.forward)
					{
						log = null;
						
					}
					else
					{
						return;
					}
					
				}
			}


			
			// A blocked cell sets end back to start, so the target lands where it began; only a
			// free cell is reported to the tutorial.
			if (!Grid.inst.IsFree(end))
			{
				end = start;
				lifeTime = totalLifeTime;
			}
			else
			{
				Tutorial.OnJump(dir);
			}
		}
	}
}
