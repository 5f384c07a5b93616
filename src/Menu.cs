/*
 * Draws an end-of-game menu every GUI pass, with the assigned skin and a visible cursor: a logo
 * box plus buttons to replay, go to the main menu or quit.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Menu : MonoBehaviour
{
	public GUISkin newSkin;

	public Texture2D logoTexture;

	public Menu()
	{
	}

	public virtual void thePauseMenu()
	{
		GUI.Box(new Rect(0f, 0f, 300f, 250f), string.Empty);
		GUI.Label(new Rect(15f, 10f, 300f, 68f), logoTexture);
		// Each button is 180 wide, so left edges at centre −270, −90 and +90 place the three
		// buttons edge to edge.
		if (GUI.Button(new Rect(Screen.width / 2 - 270, Screen.height - 100, 180f, 40f), "Jugar de Nuevo"))
		{
			Application.LoadLevel("Cibers_Scene");
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 90, Screen.height - 100, 180f, 40f), "Menu Principal"))
		{
			Application.LoadLevel("Inicio");
		}
		if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height - 100, 180f, 40f), "Salir"))
		{
			Application.Quit();
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = newSkin;
		Screen.showCursor = true;
		thePauseMenu();
	}

	public virtual void Main()
	{
	}
}
