// Stand-in for the Unity engine's RenderTexture.
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
		{
			RenderTexture texture = new RenderTexture();
			texture.width = width;
			texture.height = height;
			return texture;
		}

		// Nothing is pooled here, so there is nothing to give back.
		public static void ReleaseTemporary(RenderTexture temp)
		{
		}
	}
}
