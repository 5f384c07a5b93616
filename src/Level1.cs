/*
 * Loads the scene named in myLevel when an object named "colisiona" enters this object's trigger
 * collider.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Level1 : MonoBehaviour
{
	public string myLevel;

	public Level1()
	{
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.name == "colisiona")
		{
			Application.LoadLevel(myLevel);
		}
	}

	public virtual void Main()
	{
	}
}
