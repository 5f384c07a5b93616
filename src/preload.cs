/*
 * Drives a loading screen: each frame it advances the riddle display and the Porcentaje progress
 * text, and it switches to the Begin scene once Inicio and Begin can both be loaded from the stream.
 * Riddles are question/answer pairs in arrAdivina, shown on the Adivinanza object; both objects
 * are looked up by name every frame.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class preload : MonoBehaviour
{
	/// <summary>
	/// Index of the riddle whose question is showing, kept so the answer shown later belongs to the
	/// same pair.
	/// </summary>
	public int adivinanzaNumero;

	/// <summary>
	/// Frame counter for the riddle cycle; it is reset to 0 once an answer is shown.
	/// </summary>
	public int contadorAviso;

	public string pregunta;

	public string respuesta;

	public UnityScript.Lang.Array arrAdivina;

	public preload()
	{
		pregunta = string.Empty;
		respuesta = string.Empty;
		// Each entry is a two-element string array, with the question at index 0 and the answer at
		// index 1; generaAdivinanza relies on that layout.
		arrAdivina = new string[][]
		{
			new string[]
			{
				"¿Qué le dijo el cerillo a la caja?",
				"¡Por tí pierdo la cabeza!"
			},
			new string[]
			{
				"¿Cuál es el animal más viejo del mundo?",
				"¡La vaca porque aun se ve en blanco y negro!"
			},
			new string[]
			{
				"¿Qué le dijo una pared a otra pared?",
				"¡Nos vemos en la esquina!"
			},
			new string[]
			{
				"¿Qué le dijo un gusano a otro gusano?",
				"¡Vamos a dar la vuelta a la manzana!"
			},
			new string[]
			{
				"¿Qué le dijo el ganso a la gansa?",
				"¡Ven gansa!"
			},
			new string[]
			{
				"¿Qué le dijo un semáforo a otro semáforo?",
				"¡No me mires que me estoy cambiando!"
			},
			new string[]
			{
				"¿Qué le dijo un pato a otro pato?",
				"¡Vamos empatados!"
			},
			new string[]
			{
				"¿Qué le dijo un celular a otro celular?",
				"¡Tengo celulitis!"
			},
			new string[]
			{
				"¿Qué le dijo la cuchara a la gelatina?",
				"¡No tiembles cobarde!"
			},
			new string[]
			{
				"¿Qué le dijo un botón a otro botón?",
				"¡Tengo la vida en un hilo!"
			},
			new string[]
			{
				"¿Qué le dijo el cuadro a la pared?",
				"¡Perdón que te de la espalda!"
			},
			new string[]
			{
				"¿Qué le dijo una piedra a otra piedra?",
				"¡La vida es dura!"
			},
			new string[]
			{
				"¿Qué le dijo la gata a la escopeta?",
				"¡Las 2 tenemos gatillos!"
			},
			new string[]
			{
				"¿Qué le dijo un pez a otro pez?",
				"¡Nada!"
			},
			new string[]
			{
				"¿Qué le dijo un jardinero a otro jardinero?",
				"¡Hablemos mientras podamos!"
			},
			new string[]
			{
				"¿Qué le dijo el 0 al 8?",
				"¡Qué bonito cinturón!"
			},
			new string[]
			{
				"¿Qué le dijo un 0 a otro 0?",
				"¡No somos nada!"
			},
			new string[]
			{
				"¿Qué le dijo un árbol a otro árbol?",
				"¡Nos han dejado plantados!"
			},
			new string[]
			{
				"¿Qué le dijo la cuchara al azúcar?",
				"¡En el café nos vemos!"
			},
			new string[]
			{
				"¿Qué le dijo una copa de árbol a otra?",
				"¡Brindemos!"
			},
			new string[]
			{
				"¿Qué le dijo el huevo a la sartén?",
				"¡Me tienes frito!"
			},
			new string[]
			{
				"¿Qué le dijo el 2 al 0?",
				"¡Veinte conmigo!"
			}
		};
	}

	public virtual void Update()
	{
		generaAdivinanza();
		GameObject porcentaje = GameObject.Find("Porcentaje");
		// Until Inicio can be loaded, the label shows half the rounded Inicio progress, so 60%
		// streamed reads "Cargando: 30%".
		if (Application.CanStreamedLevelBeLoaded("Inicio"))
		{
			if (Application.CanStreamedLevelBeLoaded("Begin"))
			{
				Application.LoadLevel("Begin");
			}
			else
			{
				float progreso = Mathf.Round(Application.GetStreamProgressForLevel("Begin") * 100f) / 2f + Mathf.Round(Application.GetStreamProgressForLevel("Inicio") * 100f) / 2f;
				porcentaje.guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cargando: ", progreso.ToString()), "%");
				if (progreso == 50f)
				{
					Application.GetStreamProgressForLevel("Inicio");
				}
			}
		}
		else
		{
			float progreso = Mathf.Round(Application.GetStreamProgressForLevel("Inicio") * 100f) / 2f;
			porcentaje.guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Cargando: ", progreso.ToString()), "%");
		}
	}

	public virtual void generaAdivinanza()
	{
		contadorAviso++;
		GameObject adivinanza = GameObject.Find("Adivinanza");
		// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
		// length-1 and always names an existing pair.
		if (contadorAviso == 250)
		{
			adivinanzaNumero = UnityEngine.Random.Range(0, arrAdivina.length);
			// Element 0 of the pair is the question; it is read dynamically and converted to
			// string if needed.
			object elemento = RuntimeServices.GetSlice(arrAdivina[adivinanzaNumero], string.Empty, new object[] { 0 });
			pregunta = (string)((!(elemento is string)) ? RuntimeServices.Coerce(elemento, typeof(string)) : elemento);
			adivinanza.guiText.text = pregunta;
		}
		else if (contadorAviso > 500)
		{
			// On frame 501 the answer replaces the question and the count resets, so each text
			// stays about 250 frames, roughly 4 s at 60 frames per second. Before the first
			// question, the label keeps whatever text it had.
			object elemento = RuntimeServices.GetSlice(arrAdivina[adivinanzaNumero], string.Empty, new object[] { 1 });
			respuesta = (string)((!(elemento is string)) ? RuntimeServices.Coerce(elemento, typeof(string)) : elemento);
			adivinanza.guiText.text = respuesta;
			contadorAviso = 0;
		}
	}

	public virtual void Main()
	{
	}
}
