// Stand-in for the Unity engine's LayerMask, with the project's layer "Land" as user layer 8.
namespace UnityEngine
{
	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Land" };

		public static int NameToLayer(string layerName)
		{
			return System.Array.IndexOf(names, layerName);
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames)
			{
				mask |= 1 << NameToLayer(name);
			}
			return mask;
		}
	}
}
