// Stand-in for the Unity engine's HideInInspector: the field is still copied, only not shown.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute
	{
	}
}
