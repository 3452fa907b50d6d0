/*
 * Turns the target from its rotation at start to face dir over the action's time; the start is
 * taken when the action begins.
 */
using UnityEngine;

namespace Sybetro
{
	public class RotateAction : CharAction 
	{
		public Quaternion start = Quaternion.identity;
		public Quaternion end = Quaternion.identity;
		public Vector3 dir = Vector3.forward;

		
		public RotateAction(Transform target, float time, Vector3 dir):base(target, time)
		{
			this.dir = dir;
		}
		
		protected override void OnStart()
		{
			start = target.rotation;
			end   = Quaternion.LookRotation(dir);
		}
		
		public override bool Update (float dt)
		{
			bool res = base.Update (dt);
			
			// Clamped so a percent above 1 does not turn past the facing.
			target.rotation = Quaternion.Lerp(start, end, Mathf.Clamp01(percent));


			return res;
		}
	}
}
