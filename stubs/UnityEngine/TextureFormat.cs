// Stand-in for the Unity engine's TextureFormat.
namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32
	}
}
