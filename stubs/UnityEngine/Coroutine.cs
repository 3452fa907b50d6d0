// Stand-in for the Unity engine's Coroutine: a routine of a script, resumed by the frame loop
// after Update once the time it waits for has passed.
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
		internal bool done;

		internal void Resume()
		{
			frame = Engine.frameCount;
			done = !routine.MoveNext();
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}
}
