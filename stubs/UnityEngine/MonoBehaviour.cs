// Stand-in for the Unity engine's MonoBehaviour: the base of every script, with Invoke and
// coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(Delay(methodName, time));
		}

		IEnumerator Delay(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName, null);
		}

		/// <summary>
		/// Runs the routine up to its first yield now; the frame loop resumes it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = this;
			c.routine = routine;
			c.Resume();
			if (!c.done)
			{
				Engine.routines.Add(c);
			}
			return c;
		}
	}
}
