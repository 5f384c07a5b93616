/*
 * Waits tiempo seconds after the scene starts, then loads the scene named in myLevel; with tiempo
 * 3, the switch happens three seconds in.
 */
using System;
using System.Collections;
using UnityEngine;

	[Serializable]
	public class loading : MonoBehaviour
	{
		public int tiempo;
		public string myLevel;
		public virtual IEnumerator Start()
		{
			yield return new WaitForSeconds(tiempo);
			Application.LoadLevel(myLevel);
		}
		public virtual void Main()
		{
		}
	}
