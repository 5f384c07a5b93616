/*
 * Fetches the best-score table for game 3 from a web endpoint and shows it in an on-screen window.
 * Start launches getScores, which posts the game number, splits the reply into lines and
 * comma-separated fields, stores them in dataPairs and sets hayInfo. Until that flag is set, OnGUI
 * draws nothing. WindowFunction then draws one row per line: the rank, the first field and the
 * second field.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

	[Serializable]
	public class DespliegaPuntaje : MonoBehaviour
	{
		/// <summary>
		/// Holds one string array per reply line. If the request fails it stays unset and hayInfo
		/// stays false.
		/// </summary>
		private object dataPairs;
		public object elementos;
		public object i;
		private bool hayInfo;
		public Rect windowRect;
		[NonSerialized]
		public static string secretKey;
		[NonSerialized]
		public static string highscoreUrl;
		public DespliegaPuntaje()
		{
			// The window is 615 wide and its left edge is 252 left of the screen centre, so it
			// sits a little right of centre.
			windowRect = new Rect(Screen.width / 2 - 252, 100, 615, 235);
		}
		public virtual void Start()
		{
			StartCoroutine_Auto(getScores());
		}
		public virtual IEnumerator getScores()
		{
			int idgame = 3;
			WWWForm form = new WWWForm();
			form.AddField("myform_nJuego", idgame);
			WWW hs_get = new WWW(highscoreUrl, form);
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
				dataPairs = buildDataPairs.ToArray();
				hayInfo = true;
			}
			hs_get.Dispose();
		}
		public virtual void OnGUI()
		{
			GUI.color = Color.green;
			if (hayInfo)
			{
				// The callback ignores the window id. The rect that GUI.Window returns is stored
				// back for the next frame.
				windowRect = GUI.Window(0, windowRect, id => WindowFunction(), "MEJOR PUNTAJE");
			}
		}
		public virtual void WindowFunction()
		{
			int elementos = 0;
			// i runs only up to Length - 2, so the last line is skipped. For example, the reply
			// "a,50\nb,40\n" splits into three lines with the last one empty, and two rows are
			// drawn.
			for (i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", i, RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(dataPairs, "length"), 2))); i = RuntimeServices.InvokeBinaryOperator("op_Addition", i, 1))
			{
				// Rows start 420 pixels above the bottom of the screen, and each row is 30 pixels
				// below the one before. The first label shows the rank, counting from 1.
				UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] { new Rect(Screen.width / 2 - 200, Screen.height - (420 - elementos), 90, 50), RuntimeServices.InvokeBinaryOperator("op_Addition", string.Empty, RuntimeServices.InvokeBinaryOperator("op_Addition", i, 1)) }, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] { new Rect(Screen.width / 2 - 170, Screen.height - (420 - elementos), 90, 50), RuntimeServices.GetSlice(RuntimeServices.GetSlice(this, "dataPairs", new object[] { i }), string.Empty, new object[] { 0 }) }, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[] { new Rect(Screen.width / 2 + 150, Screen.height - (420 - elementos), 90, 50), RuntimeServices.GetSlice(RuntimeServices.GetSlice(this, "dataPairs", new object[] { i }), string.Empty, new object[] { 1 }) }, typeof(MonoBehaviour));
				elementos += 30;
			}
		}
		public virtual void Main()
		{
		}
		static DespliegaPuntaje()
		{
			secretKey = "mySecretKey";
			highscoreUrl = "http://scores.example/unity/getScoreJuego03.php";
		}
	}
