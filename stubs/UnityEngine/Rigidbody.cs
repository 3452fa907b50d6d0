// Stand-in for the Unity engine's Rigidbody: the scripts only look for it.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
	}
}
