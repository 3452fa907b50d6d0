// Stand-in for the Unity engine's Animator: it remembers the state it was told to play.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		string state = "";

		public void Play(string stateName)
		{
			state = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}
	}
}
