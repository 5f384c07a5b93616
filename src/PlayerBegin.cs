/*
 * Spawns one copy of the assigned prefab at pos with no rotation when the scene starts; pos
 * defaults to (-34.8, 2, 1.21).
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerBegin : MonoBehaviour
{
	public GameObject prefab;
	public Vector3 pos;

	public PlayerBegin()
	{
		pos = new Vector3(-34.8f, 2f, 1.21f);
	}

	public virtual void Start()
	{
		UnityEngine.Object.Instantiate(prefab, pos, Quaternion.identity);
	}

	public virtual void Main()
	{
	}
}
