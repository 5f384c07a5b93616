using UnityEngine;
using System;

[Serializable]
public class score  : MonoBehaviour {
	//se delcara las variables para controlar el tiempo de juego y  poder terminar de jugar
	[NonSerialized]
	public static int hd;
	//tiempo total de juego
	public float gameTime;
	//tiempo espoeficadp de finalizacion
	public int finalTime;

	// Update is called once per frame
	public virtual void Update () {
		gameTime=Time.timeSinceLevelLoad;
		//in min per while this game
		if(gameTime > finalTime)Application.LoadLevel("FinalMalo");
	}

	public virtual void Main () {}
	
}
