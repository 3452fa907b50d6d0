/*
 * Darkens the material on Awake to a grey at 75% of its red channel.
 */
using UnityEngine;

namespace Sybetro
{
	public class FadeRender : MonoBehaviour 
	{
		void Awake () 
		{
			float val = GetComponent<Renderer>().material.color.r * 0.75f;
			GetComponent<Renderer>().material.color = new Color(val, val, val);
		}
	}
}
