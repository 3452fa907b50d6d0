/*
 * Responds to a spawner's OnSpawn broadcast by playing Close, switching back to Open after 3
 * seconds, and playing its sound if an AudioSource exists.
 */
using UnityEngine;

namespace Sybetro 
{
	public class TrainSignal : MonoBehaviour 
	{
		Animator animator;
		AudioSource audioSource;

		void Awake()
		{
			animator = GetComponent<Animator>();
			audioSource = GetComponent<AudioSource>();
		}

		void Open()
		{
			animator.Play("Open");
		}

		void OnSpawn()
		{
			animator.Play("Close");
			Invoke("Open", 3);
			if(audioSource != null)
				audioSource.Play();
		}
	}
}
