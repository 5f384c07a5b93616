/*
 * Counts collected coins in the static tornillos: when colisiona enters the trigger, it adds one,
 * destroys this coin and plays moneda at the world origin. The first coin to start in a loaded
 * game restores the count from inicioDB.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class coins : MonoBehaviour
{
	public float volume;

	public AudioClip moneda;

	[NonSerialized]
	public static int tornillos;

	[NonSerialized]
	public static bool leerTornillos;

	public coins()
	{
	}

	static coins()
	{
		tornillos = 0;
		leerTornillos = false;
	}

	public virtual void Start()
	{
		if (inicioDB.cargarPartida && !leerTornillos)
		{
			leerTornillos = true;
			tornillos = inicioDB.contadorTornillo;
		}
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.name == "colisiona")
		{
			tornillos++;
			UnityEngine.Object.Destroy(gameObject);
			AudioSource.PlayClipAtPoint(moneda, new Vector3(0f, 0f, 0f));
		}
	}

	public virtual void Main()
	{
	}
}
