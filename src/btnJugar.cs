/*
 * Play button that swaps its texture on hover, press and exit. On release it loads the scene named
 * in its scene field. When inicioDB.cargarPartida is set, it shows the load-game panel instead of
 * leaving the menu.
 */
using System;
using UnityEngine;

	[Serializable]
	public class btnJugar : MonoBehaviour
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
			if (!inicioDB.cargarPartida)
			{
				Application.LoadLevel(scene);
			}
			else
			{
				ActivarCargarJuego();
			}
		}
		public virtual void OnMouseDown()
		{
			guiTexture.texture = downTexture;
		}
		public virtual void ActivarCargarJuego()
		{
			// GameObject.Find only returns active objects, so all four of these objects must be
			// active. Only their GUITexture is switched on.
			GameObject go = GameObject.Find("pantallaCargarDatos");
			go.guiTexture.enabled = true;
			go = GameObject.Find("btnContinuar");
			go.guiTexture.enabled = true;
			go = GameObject.Find("btnNuevo");
			go.guiTexture.enabled = true;
			go = GameObject.Find("imgHacer");
			go.guiTexture.enabled = true;
		}
		public virtual void Main()
		{
		}
	}
