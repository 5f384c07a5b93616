/*
 * Defines a component with no fields or behaviour of its own.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerStart : MonoBehaviour
{
	public PlayerStart()
	{
	}

	public virtual void Main()
	{
	}
}
