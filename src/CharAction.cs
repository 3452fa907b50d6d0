using UnityEngine;

namespace Sybetro
{
	/// <summary>
	/// One timed step of the player's movement, ticked by PlayerMovent until its time has run.
	/// </summary>
	public class CharAction
	{
		public Transform target;
		public bool isNest = true;
		public float lifeTime = 0;
		public float totalLifeTime;
		private bool isStarted = false;

		public CharAction(Transform target, float time)
		{
			this.target = target;
			totalLifeTime = time;
		}

		/// <summary>
		/// The share of the time gone, from 0 to 1.
		/// </summary>
		public float percent
		{
			get
			{
				return lifeTime / totalLifeTime;
			}
		}

		/// <summary>
		/// The time stops at totalLifeTime, so the last tick lands exactly on the end. OnStart runs
		/// on the first tick, after the time advances, so an OnStart that sets lifeTime to
		/// totalLifeTime finishes the action on that tick.
		/// </summary>
		public virtual bool Update(float dt)
		{
			lifeTime = Mathf.Min(lifeTime + dt, totalLifeTime);
			if (!isStarted)
			{
				isStarted = true;
				OnStart();
			}
			return lifeTime >= totalLifeTime;
		}

		protected virtual void OnStart()
		{
		}

		public virtual void OnComplete()
		{
		}
	}
}
