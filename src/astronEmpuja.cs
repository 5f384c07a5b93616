/*
 * Cross-fades to the empuja animation when an object named Box enters this object's trigger
 * collider.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class astronEmpuja : MonoBehaviour
{
	public Transform other;

	public astronEmpuja()
	{
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.name == "Box")
		{
			GetComponent<Animation>().CrossFade("empuja");
		}
	}

	public virtual void Main()
	{
	}
}
