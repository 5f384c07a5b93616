/*
 * Each frame sets the animation to loop, and once GameScript.matchesMade reaches 5 it plays the
 * "jump" clip.
 */
using System;
using UnityEngine;

	[Serializable]
	public class loopAnimation : MonoBehaviour
	{
		[NonSerialized]
		public static int matchesMade;
		public virtual void Update()
		{
			animation.wrapMode = WrapMode.Loop;
			if (GameScript.matchesMade >= 5)
			{
				animation.Play("jump");
			}
		}
		public virtual void Main()
		{
		}
		static loopAnimation()
		{
			matchesMade = 0;
		}
	}
