/*
 * Draws one cyan button at the bottom centre of the screen that returns to the Inicio scene.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class creditsButton : MonoBehaviour
{
	public creditsButton()
	{
	}

	public virtual void OnGUI()
	{
		GUI.color = Color.cyan;
		if (GUI.Button(new Rect(Screen.width / 2 - 105, Screen.height - 25, 200f, 20f), "Juega de Nuevo"))
		{
			Application.LoadLevel("Inicio");
		}
	}

	public virtual void Main()
	{
	}
}
