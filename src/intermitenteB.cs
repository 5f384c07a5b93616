/*
 * Blinks on intermitenteA's timing but with other colours: clear in the first second of each
 * 2-second cycle, red in the second.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class intermitenteB : MonoBehaviour
{
	public intermitenteB()
	{
	}

	public virtual void Update()
	{
		if (Time.timeSinceLevelLoad % 2f >= 1f)
		{
			GetComponent<Renderer>().material.color = Color.red;
		}
		else
		{
			GetComponent<Renderer>().material.color = Color.clear;
		}
	}

	public virtual void Main()
	{
	}
}
