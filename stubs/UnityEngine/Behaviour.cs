// Stand-in for the Unity engine's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool on = true;
		internal bool live;

		public bool enabled
		{
			get { return on; }
			set
			{
				on = value;
				Engine.Sync(this, go.activeInHierarchy);
			}
		}
	}
}
