/*
 * Blinks the material each second: blue in the first half of every 2-second cycle since level
 * load, clear in the second half.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class intermitenteA : MonoBehaviour
{
	public intermitenteA()
	{
	}

	public virtual void Update()
	{
		if (Time.timeSinceLevelLoad % 2f >= 1f)
		{
			GetComponent<Renderer>().material.color = Color.clear;
		}
		else
		{
			GetComponent<Renderer>().material.color = Color.blue;
		}
	}

	public virtual void Main()
	{
	}
}
