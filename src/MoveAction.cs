using UnityEngine;

namespace Sybetro
{
	public class MoveAction : CharAction
	{
		public Vector3 start = Vector3.zero;
		public Vector3 offset = Vector3.zero;

		public MoveAction(Transform target, float time, Vector3 offset):base(target, time)
		{
			this.offset = offset;
		}

		/// <summary>
		/// Moves from wherever the target stands when the action begins.
		/// </summary>
		protected override void OnStart()
		{
			start = target.position;
		}

		public override bool Update(float dt)
		{
			bool res = base.Update(dt);

			target.position = Vector3.Lerp(start, start + offset, percent);

			return res;
		}
	}
}
