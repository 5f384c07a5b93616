/*
 * Menu button that swaps its texture on hover, press and exit. On release it sets
 * inicioDB.cargarPartida to mark a saved game as resumed, then loads the "TomaUNO" scene.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

	[Serializable]
	public class btnContinuarJuego : MonoBehaviour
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
			MonoBehaviour.print("continuar");
			inicioDB.cargarPartida = true;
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
