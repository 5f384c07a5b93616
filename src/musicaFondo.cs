/*
 * Plays background music without end: it picks a random clip, waits frame by frame until it
 * finishes, then picks again, so a clip may repeat.
 */
using System;
using System.Collections;
using UnityEngine;

	[Serializable]
	[RequireComponent(typeof(AudioSource))]
	public class musicaFondo : MonoBehaviour
	{
		public AudioClip[] clips = new AudioClip[1];
		public virtual IEnumerator Start()
		{
			audio.playOnAwake = false;
			audio.loop = false;
			while (true)
			{
				// The int overload of Random.Range excludes its upper bound, so the index runs
				// from 0 to clips.Length - 1.
				audio.clip = clips[UnityEngine.Random.Range(0, clips.Length)];
				audio.Play();
				while (audio.isPlaying)
				{
					yield return null;
				}
				audio.Stop();
				yield return null;
			}
		}
		public virtual void Main()
		{
		}
	}
