/*
 * Every frame sets the main camera's culling mask to 3, overriding any other setting.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class cameraHide : MonoBehaviour
{
	public cameraHide()
	{
	}

	public virtual void Update()
	{
		Camera.main.cullingMask = 3;
	}

	public virtual void Main()
	{
	}
}
