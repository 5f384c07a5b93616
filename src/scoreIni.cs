using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class scoreIni : MonoBehaviour
{
	//lllamada a los tornillos
	[NonSerialized]
	public static int tornillos;
	//manejo de id usuario clave
	[NonSerialized]
	public static string secretKey = "mySecretKey";
	//manejo de url de php a utilizar
	[NonSerialized]
	public static string addScoreUrl = "http://203.0.113.185/drupal-game/unity/setScoreJuego03.php";

	public virtual void OnGUI(){
		GameObject scoreGO = GameObject.Find("ScoreDisplayTxt");
		scoreGO.guiText.text = string.Empty + coins.tornillos;
	}
	
	//alta de score
	// Update is called once per frame
	public virtual void Update () {
		if (coins.tornillos >= 100){

			int tornilloParam = 1;
			int tornilloOp = 4;
			inicioDB.cargarPartida = false;

			//verificamos el estado del juego numero de tornillos y estado 0 en 0
			if (inicioDB.identificadorJuego == 0){
				//si el mismo juego he llego al 100% de la barra en el mismo intento asignamos el tornillos
				StartCoroutine(postScore(tornilloParam,inicioDB.uidphp, GameScript.score, tornilloOp,PuntajeDB.identificadorJuego,coins.tornillos, GameScript.categoriaControlA ,GameScript.categoriaControlB ,GameScript.categoriaControlC ,GameScript.categoriaControlD, GameScript.categoriaControlE));
			}else if (GameScript.score > 0 ){
				//existe score en espeecifico por lo tanto no es un juego nuevo
				StartCoroutine(postScore(tornilloParam,inicioDB.uidphp, GameScript.score, tornilloOp, inicioDB.identificadorJuego ,coins.tornillos, GameScript.categoriaControlA ,GameScript.categoriaControlB ,GameScript.categoriaControlC ,GameScript.categoriaControlD, GameScript.categoriaControlE));

			}else{
				StartCoroutine(postScore(tornilloParam,inicioDB.uidphp, (int)inicioDB.juegoPuntajeUsuario, tornilloOp, inicioDB.identificadorJuego ,inicioDB.contadorTornillo,inicioDB.inicioNivelA ,inicioDB.inicioNivelB ,inicioDB.inicioNivelC ,inicioDB.inicioNivelD, inicioDB.inicioNivelE));
			}

			//load al terminar
			Application.LoadLevel("TomaFINAL01");
		}
	}
	
	
	//modificamos el parametro de entrada //retornara la puntuacion hidtoria del usuario
	public virtual IEnumerator postScore(int estado, int uid, int score, int op, int identificadorJuego, int contadorTornillo, int categoriaControlA, int categoriaControlB, int categoriaControlC, int categoriaControlD, int categoriaControlE) {
		//definimos el identificador del juego
		string idGameUnity = "3"; 
		UnityEngine.Debug.Log("score jugador: "+ GameScript.score);
	
		string hash = secretKey;
		WWWForm formB = new WWWForm();
		formB.AddField("myform_iEstado", estado);
		formB.AddField("myform_iUid", uid);
		formB.AddField("myform_iScore", score);
		formB.AddField("myform_iOp", op);
		formB.AddField("myform_iJuegoId", identificadorJuego);
		formB.AddField("myform_iGame", idGameUnity);//tipo de juego
		formB.AddField("myform_iTornillos", contadorTornillo);//tornillos totales en la partida
		formB.AddField("myform_icategoriaControlA", categoriaControlA);//inicio juego A
		formB.AddField("myform_icategoriaControlB", categoriaControlB);//inicio juego B
		formB.AddField("myform_icategoriaControlC", categoriaControlC);//inicio juego C
		formB.AddField("myform_icategoriaControlD", categoriaControlD);//inicio juego D
		formB.AddField("myform_icategoriaControlE", categoriaControlE);//inicio juego E
		formB.AddField("myform_shash", hash);

		UnityEngine.WWW hs_post = new UnityEngine.WWW(addScoreUrl, formB);
		//esperar a recibir un mensaje
		yield return hs_post;
		//controlar error
		if (!string.IsNullOrEmpty(hs_post.error))
		print("There was an error posting the high score: " + hs_post.error);
		//comprobar texto retornado
		string formText = hs_post.text;
		UnityEngine.MonoBehaviour.print(formText);

		hs_post.Dispose();
	}

	public virtual void Main () {}
}
