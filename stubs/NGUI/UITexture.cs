// Stand-in for NGUI's UITexture: the texture it shows.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
