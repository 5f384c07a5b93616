/*
 * Loads the signed-in player's saved game and best score from web endpoints at startup and stores
 * them in static fields that other scripts read, such as scoreIni. Start runs GetUsuarioDrupal,
 * which reads the user id and passes it to GetNameEstado. When a saved-game row comes back,
 * GetNameEstado fills the screw, score and level statics and sets cargarPartida. Otherwise GetName
 * fetches only the name and hides the load-game screen. Both paths then start GetMaxPuntaje, which
 * sets PuntajeUsuarioMax and puntajephp.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class inicioDB : MonoBehaviour
{
	//obtenemos identificador php
	[NonSerialized]
	public static int uidphp;
	/// <summary>
	/// Holds a boxed int parsed by GetNameEstado, so readers must cast it back to int.
	/// </summary>
	[NonSerialized]
	public static object juegoPuntajeUsuario;
	[NonSerialized]
	public static object juegoEstado;
	/// <summary>
	/// Holds a string: "1" by default, or the first field of the max-score response; puntajephp is
	/// its parsed value.
	/// </summary>
	[NonSerialized]
	public static object PuntajeUsuarioMax;
	[NonSerialized]
	public static int puntajephp;
	[NonSerialized]
	public static int identificadorJuego;
	[NonSerialized]
	public static int contadorTornillo;
	[NonSerialized]
	public static bool usuarioDatos;
	[NonSerialized]
	public static bool partidaGuardada;
	/// <summary>
	/// Set true only when a saved row arrives with estado 0; GetName sets it false.
	/// </summary>
	[NonSerialized]
	public static bool cargarPartida;
	/// <summary>
	/// inicioNivelA through inicioNivelE take fields 5 to 9 of the saved-game row, in that order.
	/// </summary>
	[NonSerialized]
	public static int inicioNivelA;
	[NonSerialized]
	public static int inicioNivelB;
	[NonSerialized]
	public static int inicioNivelC;
	[NonSerialized]
	public static int inicioNivelD;
	[NonSerialized]
	public static int inicioNivelE;
	
	//variables a usar para poder llamar a drupal*
	[NonSerialized]
	public static string URL = "http://games.example/sites/default/files/prueba.php";
	[NonSerialized]
	static public string UrlName = "http://games.example/unity/getName.php?";
	[NonSerialized]
	static public string UrlMaxPuntuacion = "http://games.example/unity/getPuntuacionMaxima.php?";
	[NonSerialized]
	public static string sUsuario = string.Empty;
	[NonSerialized]
	public static string sName = string.Empty;
	
	//@contribuye nombre del jugador a utilizar en el juego
	[NonSerialized]
	public static string NombreJugador = string.Empty;
	 
	// Use this for initialization
	public virtual void Start () {
		// Starts the request chain; each coroutine launches the next one only after its own
		// response arrives.
		StartCoroutine(GetUsuarioDrupal());
	}
	
	// Update is called once per frame
	public virtual void Update () {

	}

	/// <summary>
	/// Reads the user id from page text split into lines on '$' and fields on '*', then continues
	/// to GetNameEstado.
	/// </summary>
	public virtual IEnumerator getidSession()
	{
		string URL = "http://games.example/nave-tornillo-desarrollo";
		WWW w = new WWW(URL);
		yield return w;
		if (w.error!=null) 
		print(w.error);
		else 
		{
			char returnChar = char.Parse("$");
			char commaChar = char.Parse("*");
			// Example: text "x$12*y" splits into "x" and "12*y", so dataPairs[1][0] is "12".
			string[] dataLines = w.text.Split(returnChar);
			var buildDataPairs = new System.Collections.ArrayList();
			foreach(string dataLine in dataLines) 
			{
				string[] dataPair = dataLine.Split(commaChar);
				buildDataPairs.Add(dataPair);		
			}
			string[][] dataPairs = (string[][])buildDataPairs.ToArray(typeof(string[]));
			// With no '$' in the text there is a single line, so nothing is set and the chain
			// stops here.
			if (dataPairs.Length>1) 
			{
				sUsuario = dataPairs[1][0];
				uidphp = int.Parse(sUsuario);
				//eliminamos el resultado
				w.Dispose();
            	StartCoroutine(GetNameEstado(sUsuario));
			}
		}
	}

	public virtual IEnumerator GetUsuarioDrupal()
	{
		WWW w= new WWW(URL);
		yield return w;
		if(w.error!=null)
			UnityEngine.Debug.Log("no hay datos"+ w.error);
		else 
		{
			// The whole response body is taken as the user id, and int.Parse throws if it is not
			// an integer.
			sUsuario=w.text;
			UnityEngine.Debug.Log(sUsuario);
			// GetNameEstado is started before uidphp is parsed, so it runs even if the parse on
			// the next line throws.
			StartCoroutine(GetNameEstado(sUsuario));
			uidphp = int.Parse(sUsuario);
			}
	}
	//se obtiene el nombre y el estado
	public virtual IEnumerator GetNameEstado(object sUsuario)
	{
		string idGame = "3";
		string op = "0";
		
		// The user id is URL-escaped, and the cast requires the argument to be a string.
		string UrlName = inicioDB.UrlName +"sUsuario="+WWW.EscapeURL((string)sUsuario)+"&op="+op+"&idJuego="+idGame; 
		UnityEngine.Debug.Log(UrlName);
		WWW wD = new WWW(UrlName); 
		yield return wD; 
		if(wD.error!=null)
			UnityEngine.Debug.Log("no hay datos"+ wD.error);
		else 
			{	
				//nombre del jugador
				//@resulto en tabla e lleva el formato de retorno
				char returnChar = char.Parse("\n");
				char commaChar = char.Parse(",");
				// A row ending in "\n" splits into two entries, the row and an empty string. A
				// reply with no newline gives one entry and falls through to GetName.
				string[] dataLines = wD.text.Split(returnChar);
				var buildDataPairs = new System.Collections.ArrayList();
				foreach(string dataLine in dataLines) 
				{
					string[] dataPair = dataLine.Split(commaChar);
					buildDataPairs.Add(dataPair);		
				}
				string[][] dataPairs = (string[][])buildDataPairs.ToArray(typeof(string[]));
				if (dataPairs.Length>1)
				{
					// The first line must have at least ten comma-separated fields, or indexing
					// throws.
					UnityEngine.Debug.Log("tornillos "+ dataPairs[0][2]);
					UnityEngine.Debug.Log("Nvel a"+ dataPairs[0][5]);
					UnityEngine.Debug.Log("Nvel b"+ dataPairs[0][6]);
					UnityEngine.Debug.Log("Nvel c"+ dataPairs[0][7]);
					UnityEngine.Debug.Log("Nvel d"+ dataPairs[0][8]);
					UnityEngine.Debug.Log("Nvel e"+ dataPairs[0][9]);
					// Field order is name, game id, screws, score, state, then the five level
					// starts.
					NombreJugador = dataPairs[0][0];
					//se asigna los datos obtenidos del juego guardado
					identificadorJuego = int.Parse(dataPairs[0][1]);
					contadorTornillo = int.Parse(dataPairs[0][2]);
					juegoPuntajeUsuario = int.Parse(dataPairs[0][3]);
					juegoEstado = int.Parse(dataPairs[0][4]);
					inicioNivelA = int.Parse(dataPairs[0][5]); 
					inicioNivelB = int.Parse(dataPairs[0][6]);
					inicioNivelC = int.Parse(dataPairs[0][7]);
					inicioNivelD = int.Parse(dataPairs[0][8]);
					inicioNivelE = int.Parse(dataPairs[0][9]);

					// Runs alongside this coroutine, so puntajephp may be set after the lines
					// below.
					StartCoroutine(GetMaxPuntaje(sUsuario)); 
					// Equals on the boxed int compares values, so this is true when the state
					// field was 0.
					if (juegoEstado.Equals(0)){
						cargarPartida = true;
						
					}else{
						cargarPartida = false;
					}


					UnityEngine.Debug.Log("caso 1 NombreJugador:"+ NombreJugador);
				}
				else
				{
					// No saved row exists, so only the name is fetched.
					StartCoroutine(GetName(sUsuario));

				}
			}	
	}
	
	public virtual IEnumerator GetName(object sUsuario)
	{
		// Cleared first so that no saved game is offered while the name loads.
		cargarPartida = false;
		//se indica que opcion es en este caso registro se esta trabajando en 1
		var op =  1;
		
		//obtenemos usuarios y el metodo que llamaremos desde drupal es get name
		string UrlName = inicioDB.UrlName+"sUsuario="+WWW.EscapeURL((string)sUsuario)+"&op="+op;
		WWW wD = new WWW(UrlName); 
		yield return wD; 
		if(wD.error!=null)
			UnityEngine.Debug.Log("no hay datos"+ wD.error);
		else 
			{	
				//nombre del jugador
				//@resulto en tabla e lleva el formato de retorno
				char returnChar = char.Parse("\n");
				char commaChar = char.Parse(",");
				string[] dataLines = wD.text.Split(returnChar);
				var buildDataPairs = new System.Collections.ArrayList();
				foreach(string dataLine in dataLines) 
				{
					string[] dataPair = dataLine.Split(commaChar);
					buildDataPairs.Add(dataPair);		
				}
				string[][] dataPairs = (string[][])buildDataPairs.ToArray(typeof(string[]));
				// Only the first field of the first line is used; an empty reply gives an empty
				// name.
				NombreJugador = dataPairs[0][0];

				//desactivar botones
				UnityEngine.Debug.Log("caso 2 NombreJugador:"+NombreJugador);
				// With no saved game, the load and continue screen is hidden.
				DesactivarCargarJuego();
			}	
		// Runs whether or not the name request failed.
		StartCoroutine(GetMaxPuntaje(sUsuario));          
	}
	
	
	//obtenemos su maxima puntuacion	
	public virtual IEnumerator GetMaxPuntaje(object sUsuario)
	{
		string idGame = "3";
		string UrlMaxPuntuacion = inicioDB.UrlMaxPuntuacion+"sUsuario="+WWW.EscapeURL((string)sUsuario)+"&idJuego="+idGame;
		WWW www = new WWW(UrlMaxPuntuacion);
		yield return www;  
		if(www.error!=null)
			print(www.error);
		else
			{
				//@resulto en tabla e lleva el formato de retorno
				char returnChar2 = char.Parse("\n");
				char commaChar2 = char.Parse(",");
				string[] dataLines2 = www.text.Split(returnChar2);
				var buildDataPairs2 = new System.Collections.ArrayList();
				foreach(string dataLine2 in dataLines2) 
				{
					string[] dataPair2 = dataLine2.Split(commaChar2);
					buildDataPairs2.Add(dataPair2);		
				}
				string[][] dataPairs2 = (string[][])buildDataPairs2.ToArray(typeof(string[]));
					// Keeps the raw response text, before it is split.
					sName = www.text;
				// A reply without a newline keeps "1". For "250\n", the split gives "250" and an
				// empty string, so the best score is "250".
				if (dataPairs2.Length==1)
					PuntajeUsuarioMax = "1";
				else 
					//*puntaje utilizado para comparar la puntuacion maxima
					PuntajeUsuarioMax = dataPairs2[0][0];   
			}
			// Parses whatever PuntajeUsuarioMax holds, including after a failed request.
			puntajephp = int.Parse((string)PuntajeUsuarioMax);
	}
	
	//desactivar boton carga juego
	public virtual void DesactivarCargarJuego(){
		// Each of the four objects is found by name. Its GUITexture is disabled only if the object
		// exists, so missing objects are skipped.
		GameObject ObjetoDesactivarCarga;
		if (GameObject.Find("pantallaCargarDatos")){
			ObjetoDesactivarCarga = GameObject.Find("pantallaCargarDatos");
			ObjetoDesactivarCarga.guiTexture.enabled = false;
		}
	
		if (GameObject.Find("btnContinuar")){
			ObjetoDesactivarCarga = GameObject.Find("btnContinuar");
			ObjetoDesactivarCarga.guiTexture.enabled = false;
		}

		if (GameObject.Find("btnNuevo")){
			ObjetoDesactivarCarga = GameObject.Find("btnNuevo");
			ObjetoDesactivarCarga.guiTexture.enabled = false;
		}
		//desactivar titulo

		if (GameObject.Find("imgHacer")){
			ObjetoDesactivarCarga = GameObject.Find("imgHacer");
			ObjetoDesactivarCarga.guiTexture.enabled = false;
		}

	}
	
	//activar boton carga juego
	public virtual void ActivarCargarJuego(){
		// Mirrors DesactivarCargarJuego and re-enables the same four GUITextures.
		GameObject ObjetoActivarCarga;
		if (GameObject.Find("pantallaCargarDatos")){
			ObjetoActivarCarga = GameObject.Find("pantallaCargarDatos");
			ObjetoActivarCarga.guiTexture.enabled = true;
		}
	
		if (GameObject.Find("btnContinuar")){
			ObjetoActivarCarga = GameObject.Find("btnContinuar");
			ObjetoActivarCarga.guiTexture.enabled = true;
		}

		if (GameObject.Find("btnNuevo")){
			ObjetoActivarCarga = GameObject.Find("btnNuevo");
			ObjetoActivarCarga.guiTexture.enabled = true;
		}

		//activa titulo
		if (GameObject.Find("imgHacer")){
			ObjetoActivarCarga = GameObject.Find("imgHacer");
			ObjetoActivarCarga.guiTexture.enabled = true;
		}
	}

	/// <summary>
	/// Empty method with no behaviour.
	/// </summary>
	public virtual void Main () {}
}
