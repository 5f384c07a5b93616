/*
 * Plays the Troll_golpea animation when an object whose name matches the target's name enters this
 * trigger; with no target set it does nothing.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TrollGolpea : MonoBehaviour
{
	public Transform target;

	public TrollGolpea()
	{
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (target && collider.gameObject.name == target.name)
		{
			UnityEngine.Debug.Log("Player collided");
			GetComponent<Animation>().Play("Troll_golpea");
		}
	}

	public virtual void Main()
	{
	}
}
