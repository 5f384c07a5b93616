/*
 * Sets the required AudioSource to loop and to play on awake when the component starts, and plays it,
 * since its own Awake has passed by then.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class endingMusic : MonoBehaviour
{
	public AudioClip[] clips;

	public endingMusic()
	{
		clips = new AudioClip[1];
	}

	public virtual void Start()
	{
		GetComponent<AudioSource>().playOnAwake = true;
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play();
	}

	public virtual void Main()
	{
	}
}
