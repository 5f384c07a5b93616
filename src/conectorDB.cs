/*
 * Sends the end-of-game results to the hosting web page through Application.ExternalCall. Start
 * asks the page for an id with getID, copies the final score from GameScript and starts
 * llamarEnviarPuntaje. That coroutine waits, fills usuario from the static id if it is still
 * empty, then calls SaveInfo, SceneChanged and GameEnded in that order. SetId and setUsuario store
 * values passed in from outside.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class conectorDB : MonoBehaviour
{
	public string usuario;

	public string puntosFinales;

	public string monedasFinales;

	public string aciertosFinales;

	public string estrellasFinales;

	public string tiempoFinal;

	public GUIText maximoPuntajeGui;

	public string maximoPuntaje;

	[NonSerialized]
	public static string id = "0";

	[NonSerialized]
	public static string nombreJugador = string.Empty;

	[NonSerialized]
	public static int paso;

	[NonSerialized]
	public static int paso1;

	[NonSerialized]
	public static int paso2;

	public int nivelJuego;

	public conectorDB()
	{
		usuario = string.Empty;
	}

	public virtual void Start()
	{
		callID();
		paso = 111;
		// Integer division: a score of 137 gives aciertosFinales "13" and puntosFinales "137".
		aciertosFinales = GameScript.score / 10 + string.Empty;
		puntosFinales = GameScript.score + string.Empty;
		StartCoroutine_Auto(llamarEnviarPuntaje());
	}

	public virtual void Update()
	{
	}

	public virtual void callID()
	{
		Application.ExternalCall("getID");
	}

	public virtual IEnumerator SetPausa()
	{
		yield return new WaitForSeconds(1f);
		UnityEngine.Debug.Log("pausa");
	}

	public virtual void SetId(string id)
	{
		UnityEngine.Debug.Log("SetId" + id);
		conectorDB.id = id;
	}

	public virtual void SetSave()
	{
		Application.ExternalCall("SaveInfo", usuario, aciertosFinales);
	}

	public virtual void SceneChanged()
	{
		// A zero nivelJuego is replaced by GameScript.levelSave; the page then gets that level and
		// the next one, e.g. 2 and 3.
		if (nivelJuego == 0)
		{
			nivelJuego = GameScript.levelSave;
		}
		Application.ExternalCall("SceneChanged", usuario, nivelJuego, nivelJuego + 1);
	}

	public virtual void GameEnded()
	{
		Application.ExternalCall("GameEnded", usuario, 37, puntosFinales, nivelJuego, "1");
	}

	public virtual void callApi()
	{
		SetSave();
		SceneChanged();
		GameEnded();
	}

	public virtual IEnumerator llamarEnviarPuntaje()
	{
		if (usuario == string.Empty)
		{
			// The first 1 s wait gives a reply to getID time to reach SetId before usuario copies
			// the static id.
			yield return new WaitForSeconds(1f);
			usuario = id;
			yield return new WaitForSeconds(1f);
			callApi();
			paso1 = 222;
		}
		else
		{
			yield return new WaitForSeconds(1f);
			callApi();
			paso2 = 333;
		}
	}

	public virtual void setUsuario(string usuario)
	{
		print("usuario" + usuario);
		this.usuario = usuario;
	}

	public virtual void Main()
	{
	}
}
