/*
 * Makes a GUITexture act as a button: it swaps textures on hover, press and leave, and loads the
 * scene named in scene when a press that began on it is released.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class buttons : MonoBehaviour
{
	public string scene;

	public Texture2D normalTexture;

	public Texture2D clickTexture;

	public Texture2D downTexture;

	public buttons()
	{
	}

	public virtual void OnMouseEnter()
	{
		GetComponent<GUITexture>().texture = clickTexture;
	}

	public virtual void OnMouseExit()
	{
		GetComponent<GUITexture>().texture = normalTexture;
	}

	public virtual void OnMouseUp()
	{
		Application.LoadLevel(scene);
	}

	public virtual void OnMouseDown()
	{
		GetComponent<GUITexture>().texture = downTexture;
	}

	public virtual void Main()
	{
	}
}
