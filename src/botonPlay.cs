/*
 * Draws the start-screen buttons in cyan with the assigned font, loading the TomaUNO scene to
 * play, or the Instrucciones or Controles scenes.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class botonPlay : MonoBehaviour
{
	public GUIStyle customGuiStyle;

	public Font f;

	public botonPlay()
	{
	}

	public virtual void OnGUI()
	{
		GUI.color = Color.cyan;
		GUI.skin.font = f;
		if (GUI.Button(new Rect(Screen.width / 2 - 240, Screen.height - 110, 250f, 50f), "Jugar Ahora"))
		{
			Application.LoadLevel("TomaUNO");
		}
		// The two small buttons sit under the big one: Controles at centre −240 and Instrucciones
		// at centre −110, both 120 wide.
		if (GUI.Button(new Rect(Screen.width / 2 - 110, Screen.height - 55, 120f, 40f), "Instrucciones"))
		{
			Application.LoadLevel("Instrucciones");
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 240, Screen.height - 55, 120f, 40f), "Controles"))
		{
			Application.LoadLevel("Controles");
		}
	}

	public virtual void Main()
	{
	}
}
