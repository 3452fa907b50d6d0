// Stand-in for the Unity engine's Renderer: only its material, made for it on first use.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material instance;

		public Material material
		{
			get
			{
				if (instance == null)
				{
					instance = new Material();
				}
				return instance;
			}
		}
	}
}
