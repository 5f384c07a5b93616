/*
 * Sends the result of a finished round to the score server. Start fixes the game number at 3,
 * reuses the saved record id when a saved game is resumed, and then runs Puntaje. Puntaje picks an
 * operation code from two facts: whether this round continues an existing record, and whether the
 * score beats the stored best. It then starts postScore for the round record, postScoreMax for the
 * best score, and funcionIdentificadorJuego to read back the record id. All state lives in static
 * fields, so it carries from one round to the next while the application runs.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

	[Serializable]
	public class PuntajeDB : MonoBehaviour
	{
		/// <summary>
		/// Operation code sent to the server, from 1 to 5. Each value is set by one branch of
		/// Puntaje.
		/// </summary>
		[NonSerialized]
		public static int op;
		[NonSerialized]
		public static int idgame;
		/// <summary>
		/// Set to 1 once the bolt count passes 99, otherwise 0. The first-round branch of Puntaje
		/// does not reset it, so that branch sends whatever the previous round left here.
		/// </summary>
		[NonSerialized]
		public static int estado;
		[NonSerialized]
		public static int numeroJuegos;
		[NonSerialized]
		public static object pasoJuego;
		/// <summary>
		/// Server record id for the current game. A value of 0 means it is not known yet;
		/// funcionIdentificadorJuego fills it from the server reply.
		/// </summary>
		[NonSerialized]
		public static int identificadorJuego;
		[NonSerialized]
		public static object identificadorUsuario;
		/// <summary>
		/// Every first-round branch of Puntaje sets this, so each later round takes the
		/// continuing-record path.
		/// </summary>
		[NonSerialized]
		public static bool leerIdentificadorJuego;
		/// <summary>
		/// Set here only when the bolt cap is reached; nothing in this class clears it.
		/// </summary>
		[NonSerialized]
		public static bool LimpiarVariables;
		[NonSerialized]
		public static int NIVEL;
		public PuntajeDB()
		{
		}
		public virtual void Update()
		{
		}
		[NonSerialized]
		public static string secretKey = "mySecretKey";
		[NonSerialized]
		public static string addScoreMax = "http://scores.example/unity/setScoreMaximo03.php";
		[NonSerialized]
		public static string addScoreUrl = "http://scores.example/unity/setScoreJuego03.php";
		[NonSerialized]
		public static string highscoreUrl = "http://scores.example/unity/getScoreJuego03.php";
		[NonSerialized]
		public static string idJuegoUrl = "http://scores.example/unity/getIdJuego03.php";
		public virtual void Start()
		{
			idgame = 3;
			// Only a resumed game with a known, positive id skips the id lookup in Puntaje.
			if (inicioDB.cargarPartida && inicioDB.identificadorJuego > 0)
			{
				identificadorJuego = inicioDB.identificadorJuego;
			}
			StartCoroutine_Auto(Puntaje());
		}
		public virtual IEnumerator Puntaje()
		{
			numeroJuegos += 1;
			Debug.Log(RuntimeServices.op_Addition("numeroJuegos: ", numeroJuegos));
			// Continuing path: taken on every round after the first in this session, or when a
			// saved game was resumed.
			if (leerIdentificadorJuego || inicioDB.cargarPartida)
			{
				Debug.Log(RuntimeServices.op_Addition("***uid:", inicioDB.uidphp));
				// The id lookup is awaited here, so the posts below carry the real record id. If
				// the reply has no second line, the id stays 0.
				if (identificadorJuego == 0)
				{
					yield return StartCoroutine_Auto(funcionIdentificadorJuego(inicioDB.uidphp));
				}
				Debug.Log(RuntimeServices.op_Addition("puntaje identificadorJuego:", identificadorJuego));
				// If either bolt counter is above 99, estado becomes 1 and the live count is
				// clamped to 100 before it is posted.
				if (inicioDB.contadorTornillo > 99 || coins.tornillos > 99)
				{
					estado = 1;
					coins.tornillos = 100;
					LimpiarVariables = true;
				}
				else
				{
					estado = 0;
				}
				// Uses op 4 when the round beats the stored best, posting both the record and the
				// best. Otherwise it uses op 5 and posts the record only. Both send
				// identificadorJuego with the record.
				if (inicioDB.puntajephp < GameScript.score)
				{
					op = 4;
					Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Case Cuatro: actualizo score maximo y actualizo registro :pmax", inicioDB.puntajephp), "**score"), GameScript.score), "**OP:"), op), "**identificadorJuego:"), identificadorJuego));
					StartCoroutine_Auto(postScore(estado, inicioDB.uidphp, GameScript.score, op, identificadorJuego, coins.tornillos, GameScript.categoriaControlA, GameScript.categoriaControlB, GameScript.categoriaControlC, GameScript.categoriaControlD, GameScript.categoriaControlE));
					StartCoroutine_Auto(postScoreMax(inicioDB.uidphp, idgame, GameScript.score, op));
				}
				else
				{
					op = 5;
					Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Case Cinco: actualizo registro", inicioDB.puntajephp), "**Score"), GameScript.score), "**idJuego"), identificadorJuego), "**op:"), op), "**identificadorJuego:"), identificadorJuego));
					StartCoroutine_Auto(postScore(estado, inicioDB.uidphp, GameScript.score, op, identificadorJuego, coins.tornillos, GameScript.categoriaControlA, GameScript.categoriaControlB, GameScript.categoriaControlC, GameScript.categoriaControlD, GameScript.categoriaControlE));
				}
			}
			else
			{
				// First round: the id is cleared, so the posts carry 0. Each branch starts the id
				// lookup without waiting, so it runs alongside the two posts.
				identificadorJuego = 0;
				// A stored best of exactly 1 picks op 1. Otherwise op 2 is used when the score
				// beats the stored best (for example, best 120 and score 150), and op 3 when it
				// does not. All three post both the record and the best score.
				if (inicioDB.puntajephp == 1)
				{
					leerIdentificadorJuego = true;
					op = 1;
					StartCoroutine_Auto(postScore(estado, inicioDB.uidphp, GameScript.score, op, identificadorJuego, coins.tornillos, GameScript.categoriaControlA, GameScript.categoriaControlB, GameScript.categoriaControlC, GameScript.categoriaControlD, GameScript.categoriaControlE));
					StartCoroutine_Auto(postScoreMax(inicioDB.uidphp, idgame, GameScript.score, op));
					Debug.Log("Case Uno: nueva puntuacion y puntajemaximo");
					StartCoroutine_Auto(funcionIdentificadorJuego(inicioDB.uidphp));
				}
				else if (inicioDB.puntajephp < GameScript.score)
				{
					leerIdentificadorJuego = true;
					Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Case Dos: actualizo score maximo y nuevo registro", inicioDB.puntajephp), "**"), GameScript.score));
					op = 2;
					StartCoroutine_Auto(postScore(estado, inicioDB.uidphp, GameScript.score, op, identificadorJuego, coins.tornillos, GameScript.categoriaControlA, GameScript.categoriaControlB, GameScript.categoriaControlC, GameScript.categoriaControlD, GameScript.categoriaControlE));
					StartCoroutine_Auto(postScoreMax(inicioDB.uidphp, idgame, GameScript.score, op));
					StartCoroutine_Auto(funcionIdentificadorJuego(inicioDB.uidphp));
				}
				else
				{
					leerIdentificadorJuego = true;
					op = 3;
					Debug.Log("Case Tres: nueva puntuacion");
					StartCoroutine_Auto(postScore(estado, inicioDB.uidphp, GameScript.score, op, identificadorJuego, coins.tornillos, GameScript.categoriaControlA, GameScript.categoriaControlB, GameScript.categoriaControlC, GameScript.categoriaControlD, GameScript.categoriaControlE));
					StartCoroutine_Auto(postScoreMax(inicioDB.uidphp, idgame, GameScript.score, op));
					StartCoroutine_Auto(funcionIdentificadorJuego(inicioDB.uidphp));
				}
			}
		}
		/// <summary>
		/// Posts one round record to addScoreUrl. The game number comes from the static idgame, not
		/// a parameter, and the log shows GameScript.score rather than the score argument. The
		/// reply text is printed even after an error.
		/// </summary>
		public virtual IEnumerator postScore(int estado, int uid, int score, int op, int identificadorJuego, int contadorTornillo, int categoriaControlA, int categoriaControlB, int categoriaControlC, int categoriaControlD, int categoriaControlE)
		{
			Debug.Log(RuntimeServices.op_Addition("score jugador: ", GameScript.score));
			string hash = secretKey;
			WWWForm form = new WWWForm();
			form.AddField("myform_iEstado", estado);
			form.AddField("myform_iUid", uid);
			form.AddField("myform_iScore", score);
			form.AddField("myform_iOp", op);
			form.AddField("myform_iJuegoId", identificadorJuego);
			form.AddField("myform_iGame", idgame);
			form.AddField("myform_iTornillos", contadorTornillo);
			form.AddField("myform_icategoriaControlA", categoriaControlA);
			form.AddField("myform_icategoriaControlB", categoriaControlB);
			form.AddField("myform_icategoriaControlC", categoriaControlC);
			form.AddField("myform_icategoriaControlD", categoriaControlD);
			form.AddField("myform_icategoriaControlE", categoriaControlE);
			form.AddField("myform_shash", hash);
			WWW hs_post = new WWW(addScoreUrl, form);
			yield return hs_post;
			if (!string.IsNullOrEmpty(hs_post.error))
			{
				MonoBehaviour.print(RuntimeServices.op_Addition("There was an error posting the high score: ", hs_post.error));
			}
			string formText = hs_post.text;
			MonoBehaviour.print(formText);
			hs_post.Dispose();
		}
		/// <summary>
		/// Posts the score for game idgame, with the op code, to addScoreMax. Puntaje also calls
		/// this for op 3, when the score did not beat the stored best.
		/// </summary>
		public virtual IEnumerator postScoreMax(int uid, int idgame, int score, int op)
		{
			Debug.Log(RuntimeServices.op_Addition("score maximo: ", GameScript.score));
			string hash = secretKey;
			WWWForm formMax = new WWWForm();
			formMax.AddField("myform_iUid", uid);
			formMax.AddField("myform_iGame", idgame);
			formMax.AddField("myform_iScore", score);
			formMax.AddField("myform_iOp", op);
			formMax.AddField("myform_shash", hash);
			WWW hs_postMax = new WWW(addScoreMax, formMax);
			yield return hs_postMax;
			if (!string.IsNullOrEmpty(hs_postMax.error))
			{
				MonoBehaviour.print(RuntimeServices.op_Addition("There was an error posting the high score: ", hs_postMax.error));
			}
			hs_postMax.Dispose();
		}
		public virtual IEnumerator funcionIdentificadorJuego(int uid)
		{
			Debug.Log(RuntimeServices.op_Addition("************funcion uid:", uid));
			WWWForm form = new WWWForm();
			form.AddField("myform_iUid", uid);
			WWW hs_get = new WWW(idJuegoUrl, form);
			yield return hs_get;
			if (!string.IsNullOrEmpty(hs_get.error))
			{
				MonoBehaviour.print(RuntimeServices.op_Addition("There was an error getting the high score: ", hs_get.error));
			}
			else
			{
				char returnChar = "\n"[0];
				char commaChar = ","[0];
				string[] dataLines = hs_get.text.Split(returnChar);
				System.Collections.ArrayList buildDataPairs = new System.Collections.ArrayList();
				int j = 0;
				while (j < dataLines.Length)
				{
					string[] dataPair = dataLines[j].Split(commaChar);
					buildDataPairs.Add(dataPair);
					j += 1;
				}
				object[] dataPairs = buildDataPairs.ToArray();
				// The reply needs at least two lines, as it has when it ends in a newline. For
				// example, "17\n" splits into "17" and "", so the id becomes 17. A reply with no
				// newline leaves identificadorJuego unchanged.
				if (dataPairs.Length > 1)
				{
					pasoJuego = RuntimeServices.GetSlice(dataPairs[0], string.Empty, new object[] { 0 });
					Debug.Log(RuntimeServices.InvokeBinaryOperator("op_Addition", "pasoJuego:", pasoJuego));
					identificadorJuego = RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[] { pasoJuego }, typeof(MonoBehaviour)));
					Debug.Log(RuntimeServices.op_Addition("identificadorJuego:", identificadorJuego));
				}
			}
			string formText = hs_get.text;
			MonoBehaviour.print(formText);
			hs_get.Dispose();
		}
		public virtual void Main()
		{
		}
	}
