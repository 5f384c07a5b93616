/*
 * On every GUI pass, finds the "textoUsuario" object and sets its GUIText to the player name in
 * inicioDB.NombreJugador.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

	[Serializable]
	public class LetreroUsuario : MonoBehaviour
	{
		public virtual void OnGUI()
		{
			GameObject go = GameObject.Find("textoUsuario");
			go.guiText.text = RuntimeServices.op_Addition(string.Empty, inicioDB.NombreJugador);
		}
		public virtual void Main()
		{
		}
	}
