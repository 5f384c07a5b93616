/*
 * Menu button that swaps its texture on hover, press and exit. On release it clears
 * inicioDB.cargarPartida so a fresh game starts, then loads the "TomaUNO" scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

	[Serializable]
	public class btnNuevaPartida : MonoBehaviour
	{
		public string scene;
		public Texture2D normalTexture;
		public Texture2D clickTexture;
		public Texture2D downTexture;
		public virtual void OnMouseEnter()
		{
			guiTexture.texture = clickTexture;
		}
		public virtual void OnMouseExit()
		{
			guiTexture.texture = normalTexture;
		}
		public virtual void OnMouseUp()
		{
			MonoBehaviour.print("nuevo");
			inicioDB.cargarPartida = false;
			Application.LoadLevel("TomaUNO");
		}
		public virtual void OnMouseDown()
		{
			guiTexture.texture = downTexture;
		}
		public virtual void Main()
		{
		}
	}
