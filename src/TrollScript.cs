/*
 * Switches the troll between walking and striking animations by its distance to other, and lowers
 * the shared static score when a Player-tagged object enters its trigger.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class TrollScript : MonoBehaviour
{
	public Transform other;

	public AudioClip[] TrollSound;

	[NonSerialized]
	public static int score;

	public TrollScript()
	{
	}

	public virtual void Update()
	{
		// With no other assigned, the distance stays 0, so the troll always plays the strike
		// animation.
		float distance = 0f;
		if (other)
		{
			distance = Vector3.Distance(other.position, transform.position);
		}
		if (distance <= 2f)
		{
			GetComponent<Animation>().Play("Troll_golpea");
		}
		if (distance > 2f)
		{
			GetComponent<Animation>().Play("Troll_camina");
		}
		GetComponent<AudioSource>().playOnAwake = false;
		GetComponent<AudioSource>().loop = false;
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			GetComponent<Animation>().CrossFade("Troll_golpea");
			score--;
		}
	}

	public virtual void Main()
	{
	}
}
