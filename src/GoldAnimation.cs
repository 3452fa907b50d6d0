/*
 * Plays the Gold animation after a random 0–5 s delay, if an Animator is present.
 */
using UnityEngine;

namespace Sybetro
{
	public class GoldAnimation : MonoBehaviour 
	{
		void Start () 
		{
			Invoke("StartAnim", Random.Range(0, 5.0f));
		}
		
		void StartAnim()
		{
			Animator anim = GetComponent<Animator>();
			if (anim != null)
			{
				anim.Play("Gold");
			}
		}
	}
}
