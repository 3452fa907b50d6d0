/*
 * Holds the game's six clips on one scene object and plays them through that object's AudioSource.
 * Awake stores the latest Sounds in inst, replacing any earlier one, and every static getter and
 * Play read through it, so a Sounds must have woken first. Play swaps the source's clip before
 * playing, so a new sound replaces the one playing.
 */
using UnityEngine;

namespace Sybetro
{
	/// <summary>
	/// The game's sound effects, set on the Sounds object in the scene and played through its
	/// AudioSource.
	/// </summary>
	public class Sounds : MonoBehaviour
	{
		public static Sounds inst
		{
			get;
			private set;
		}

		public AudioClip jumpClip;
		public AudioClip waterClip;
		public AudioClip impactClip;
		public AudioClip coinsClip;
		public AudioClip logClip;
		public AudioClip floatingGrassClip;

		void Awake()
		{
			inst = this;
		}

		public static AudioClip jump { get { return inst.jumpClip; } }
		public static AudioClip water { get { return inst.waterClip; } }
		public static AudioClip impact { get { return inst.impactClip; } }
		public static AudioClip coins { get { return inst.coinsClip; } }
		public static AudioClip log { get { return inst.logClip; } }
		public static AudioClip floatingGrass { get { return inst.floatingGrassClip; } }

		public static void Play(AudioClip clip)
		{
			AudioSource source = inst.GetComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}
}
