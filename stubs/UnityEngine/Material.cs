// Stand-in for the Unity engine's Material: only its colour, white until set.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;

		internal Material()
		{
		}
	}
}
