/*
 * Draws an image button and a labelled button each GUI pass; while no texture is assigned, it logs
 * an error and draws neither.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Instrucciones : MonoBehaviour
{
	public string Texto;

	public Texture btnTexture;

	public Instrucciones()
	{
	}

	public virtual void OnGUI()
	{
		if (!btnTexture)
		{
			UnityEngine.Debug.LogError("Please assign a texture on the inspector");
			return;
		}
		if (GUI.Button(new Rect(500f, 320f, 75f, 75f), btnTexture))
		{
		}
		if (GUI.Button(new Rect(326f, 400f, 250f, 30f), Texto))
		{
		}
	}

	public virtual void Main()
	{
	}
}
