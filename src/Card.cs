/*
 * Serializable record of a card's image, id and face-up/matched state.
 */
using UnityEngine;

[System.Serializable]
public class Card
{
	public bool isFaceUp = false;
	public string img;
	public int id;
	public bool isMatched;
	
	public Card(string img, int id)
	{
		this.img = img;
		this.id = id;
	}
}
