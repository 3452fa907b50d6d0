// Stand-in for the Unity engine's Camera. Nothing renders: Render draws nothing into its target.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public RenderTexture targetTexture;

		/// <summary>
		/// The first enabled camera tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get { return Engine.All<Camera>().Find(c => c.enabled && c.tag == "MainCamera"); }
		}

		public void Render()
		{
		}
	}
}
