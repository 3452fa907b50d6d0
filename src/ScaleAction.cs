/*
 * Changes only the y scale to the given value over the action's time; x and z keep their values
 * from start.
 */
using UnityEngine;

namespace Sybetro
{
	public class ScaleAction : CharAction 
	{
		public Vector3 start = Vector3.zero;
		public Vector3 end = Vector3.zero;
		public float endY = 1.0f;

		public ScaleAction(Transform target, float time, float end):base(target, time)
		{
			endY = end;
		}
		
		public override bool Update(float dt)
		{
			bool res = base.Update(dt);
			
			target.localScale = Vector3.Lerp(start,end,percent);
			
			return res;
		}
		
		protected override void OnStart()
		{
			// Read at start rather than construction, so queued scales chain from the previous
			// result.
			start = target.localScale;
			
			end = start;
			end.y = endY;
		}
	}
}
