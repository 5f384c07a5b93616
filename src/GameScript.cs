/*
 * Runs one round of a 4×4 memory card game and loads the next scene once the round is won. Start
 * copies saved progress from inicioDB, has BuildDeck fill aCards through the levelNN builder
 * chosen by level, then deals those cards at random into the aGrid rows. OnGUI redraws the grid on
 * every GUI event through BuildGrid, and a click on a card starts the FlipCardFaceUp coroutine.
 * That coroutine collects two face-up cards, compares their id values, updates score and
 * matchesMade, and sets playerHasWon, which OnGUI turns into a reward and a call to
 * siguienteNivel. The static fields outlive the component, so score and category progress carry
 * over between scene loads.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameScript : MonoBehaviour
{
	/// <summary>
	/// Number of cards per grid row. BuildGrid and the dealing loop in Start both use cols and
	/// rows, so the deck must hold at least rows * cols cards.
	/// </summary>
	public int cols;

	public int rows;

	public int totalCards;

	/// <summary>
	/// Number of matched pairs that ends the round. It is 8 for the default 4×4 grid, which equals
	/// the 8 pairs each level builder creates.
	/// </summary>
	public int matchesNeededToWin;

	/// <summary>
	/// Count of pairs matched in the current round. It is static, so Start and the win branch of
	/// FlipCardFaceUp both reset it to 0 so that a count cannot leak into the next round.
	/// </summary>
	[NonSerialized]
	public static int matchesMade;

	/// <summary>
	/// Pixel width passed to GUILayout.Width for each card button in BuildGrid.
	/// </summary>
	public int cardW;

	public int cardH;

	/// <summary>
	/// The undealt deck. Level builders append cards here, and Start removes each card as it deals
	/// it, so after Start the deck is empty.
	/// </summary>
	public UnityScript.Lang.Array aCards;

	/// <summary>
	/// Grid of dealt cards, indexed as aGrid[row][col]. BuildGrid reads it and FlipCardFaceUp
	/// changes the flags of the Card objects it holds.
	/// </summary>
	public UnityScript.Lang.Array aGrid;

	/// <summary>
	/// The cards flipped in the current turn, with at most two entries. FlipCardFaceUp replaces it
	/// with a new empty list after each pair is resolved.
	/// </summary>
	public ArrayList aCardsFlipped;

	/// <summary>
	/// Gate on card clicks. It is cleared while two flipped cards are on show and being compared,
	/// so BuildGrid starts no new flip coroutine during that wait.
	/// </summary>
	public bool playerCanClick;

	/// <summary>
	/// Set by FlipCardFaceUp when the last pair is matched. OnGUI consumes it and clears it.
	/// </summary>
	public bool playerHasWon;

	/// <summary>
	/// Running score, raised by 10 per match. It is static, so it carries over into each following
	/// level scene, and Start may replace it with the saved score.
	/// </summary>
	[NonSerialized]
	public static int score;

	/// <summary>
	/// One-time guard for loading the saved score. Once it is true, later Start calls keep the
	/// in-memory score and do not reload it from inicioDB.
	/// </summary>
	[NonSerialized]
	public static bool leidoCargarJuego;

	[NonSerialized]
	public static int clickCount;

	/// <summary>
	/// Level code for this scene. BuildDeck reads it to choose the deck builder and siguienteNivel
	/// reads it to choose the next scene. Codes that neither method lists produce an empty deck and
	/// no scene change.
	/// </summary>
	public int level;

	/// <summary>
	/// Static copy of the level most recently passed to BuildDeck.
	/// </summary>
	[NonSerialized]
	public static int levelSave;

	/// <summary>
	/// Category progress value. Start copies it from inicioDB.inicioNivelA when that value is
	/// positive, and siguienteNivel sets it to 20 when level 14 is won.
	/// </summary>
	[NonSerialized]
	public static int categoriaControlA;

	/// <summary>
	/// Same as categoriaControlA, for inicioNivelB and level 24.
	/// </summary>
	[NonSerialized]
	public static int categoriaControlB;

	/// <summary>
	/// Same as categoriaControlA, for inicioNivelC and level 34.
	/// </summary>
	[NonSerialized]
	public static int categoriaControlC;

	/// <summary>
	/// Same as categoriaControlA, for inicioNivelD and level 44.
	/// </summary>
	[NonSerialized]
	public static int categoriaControlD;

	/// <summary>
	/// Same as categoriaControlA, for inicioNivelE and level 56.
	/// </summary>
	[NonSerialized]
	public static int categoriaControlE;

	public GameScript()
	{
		// These defaults are set before any serialized values are applied. totalCards and
		// matchesNeededToWin are computed from them here and are not recomputed if cols or rows
		// are changed later.
		cols = 4;
		rows = 4;
		totalCards = cols * rows;
		// 4 * 4 = 16 cards, so 16 * 0.5f = 8.0f, which truncates to 8 pairs needed to win.
		matchesNeededToWin = (int)(totalCards * 0.5f);
		cardW = 50;
		cardH = 50;
	}

	public virtual void Start()
	{
		// Copies each stored category level only when it is positive, so a zero from inicioDB
		// never overwrites progress already held in the static fields.
		if (inicioDB.inicioNivelA > 0)
		{
			categoriaControlA = inicioDB.inicioNivelA;
		}
		if (inicioDB.inicioNivelB > 0)
		{
			categoriaControlB = inicioDB.inicioNivelB;
		}
		if (inicioDB.inicioNivelC > 0)
		{
			categoriaControlC = inicioDB.inicioNivelC;
		}
		if (inicioDB.inicioNivelD > 0)
		{
			categoriaControlD = inicioDB.inicioNivelD;
		}
		if (inicioDB.inicioNivelE > 0)
		{
			categoriaControlE = inicioDB.inicioNivelE;
		}
		// Restores the saved score only on the first Start in the process that sees cargarPartida.
		// Later level scenes then keep adding to the in-memory score and do not reset it to the
		// saved value.
		if (inicioDB.cargarPartida && !GameScript.leidoCargarJuego)
		{
			GameScript.leidoCargarJuego = true;
			GameScript.score = RuntimeServices.UnboxInt32(inicioDB.juegoPuntajeUsuario);
		}
		// Round state is reset before building the deck. The collections are recreated so that
		// nothing from a previous round remains.
		playerCanClick = true;
		matchesMade = 0;
		aCards = new UnityScript.Lang.Array();
		aGrid = new UnityScript.Lang.Array();
		aCardsFlipped = new ArrayList();
		// BuildDeck must run before dealing, because the loop below draws every grid cell from
		// aCards.
		BuildDeck();
		for (int i = 0; i < rows; i++)
		{
			aGrid[i] = new UnityScript.Lang.Array();
			for (int j = 0; j < cols; j++)
			{
				// Random.Range with integers excludes the upper bound, so the index always falls
				// within the remaining deck. Removing the card afterwards means each card is dealt
				// once; for 16 cards, the length shrinks from 16 down to 1 over the deal.
				int randomIndex = UnityEngine.Random.Range(0, aCards.length);
				// Stores the drawn card as element j of row i through the Boo runtime slice
				// setter.
				RuntimeServices.SetSlice(aGrid[i], string.Empty, new object[] { j, aCards[randomIndex] });
				aCards.RemoveAt(randomIndex);
			}
		}
	}

	/// <summary>
	/// Called by Unity for each GUI event, possibly several times per frame. All drawing and win
	/// handling here must therefore be safe to repeat.
	/// </summary>
	public virtual void OnGUI()
	{
		Event current = Event.current;
		if (current.isMouse)
		{
			Debug.Log(RuntimeServices.op_Addition("Mouse clicks: ", current.clickCount));
		}
		// A full-screen area with a horizontal group, so BuildGrid's flexible spaces centre the
		// grid on both axes.
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		BuildGrid();
		// The flag is cleared before the reward and the scene change, so the coin is granted once
		// per win even though OnGUI keeps running until the new scene loads.
		if (playerHasWon)
		{
			playerHasWon = false;
			coins.tornillos++;
			siguienteNivel();
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		// Looks up the score display by name on every GUI event. It needs a scene object named
		// "scoreP" that has a guiText component.
		GameObject scoreP = GameObject.Find("scoreP");
		scoreP.guiText.text = RuntimeServices.op_Addition(" PUNTOS : ", score);
	}

	/// <summary>
	/// Draws one button per grid cell and turns clicks into flip coroutines. Each cell's state
	/// chooses its texture: a matched card shows "blank", a face-up card shows its own img
	/// resource, and any other card shows the "cardUp" back.
	/// </summary>
	public virtual void BuildGrid()
	{
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		GUILayout.FlexibleSpace();
		int row = 0;
		while (row < rows)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			GUILayout.FlexibleSpace();
			int col = 0;
			while (col < cols)
			{
				object cell = RuntimeServices.GetSlice(aGrid[row], string.Empty, new object[] { col });
				string textureName = null;
				// Matched is checked before face-up, because matched cards also stay face up and
				// must still show the blank texture.
				if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(cell, "isMatched")))
				{
					textureName = "blank";
				}
				else if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(cell, "isFaceUp")))
				{
					// The img value is coerced to a string when needed, because Resources.Load
					// takes a resource name.
					object image = UnityRuntimeServices.GetProperty(cell, "img");
					if (!(image is string))
					{
						image = RuntimeServices.Coerce(image, typeof(string));
					}
					textureName = (string)image;
				}
				else
				{
					textureName = "cardUp";
				}
				// Turns the button off for matched cards, so only unmatched cards can be clicked.
				// The value is set again for each cell before its button is drawn.
				GUI.enabled = !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(cell, "isMatched"));
				// The texture is loaded by name from Resources on every redraw. The button returns
				// true only on the GUI event in which the click completes.
				if (GUILayout.Button((Texture)Resources.Load(textureName), GUILayout.Width(cardW)))
				{
					// A click while two cards are being compared is ignored, so no third card can
					// join the current turn.
					if (playerCanClick)
					{
						object cardObject = cell;
						if (!(cell is Card))
						{
							cardObject = RuntimeServices.Coerce(cardObject, typeof(Card));
						}
						// Flipping runs as a coroutine so that the comparison can wait with
						// WaitForSeconds without stalling OnGUI.
						StartCoroutine_Auto(FlipCardFaceUp((Card)cardObject));
						Debug.Log(UnityRuntimeServices.GetProperty(cell, "img"));
					}
					GUI.enabled = true;
				}
				col++;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			row++;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}

	/// <summary>
	/// Records the level in levelSave, then calls the single builder whose code matches level. Each
	/// builder adds 16 cards, the number a 4×4 grid needs. Codes with no builder leave aCards
	/// empty.
	/// </summary>
	public virtual void BuildDeck()
	{
		levelSave = level;
		if (level == 11)
		{
			level11();
		}
		if (level == 12)
		{
			level12();
		}
		if (level == 13)
		{
			level13();
		}
		if (level == 14)
		{
			level14();
		}
		if (level == 21)
		{
			level21();
		}
		if (level == 22)
		{
			level22();
		}
		if (level == 23)
		{
			level23();
		}
		if (level == 24)
		{
			level24();
		}
		if (level == 31)
		{
			level31();
		}
		if (level == 32)
		{
			level32();
		}
		if (level == 33)
		{
			level33();
		}
		if (level == 34)
		{
			level34();
		}
		if (level == 41)
		{
			level41();
		}
		if (level == 42)
		{
			level42();
		}
		if (level == 43)
		{
			level43();
		}
		if (level == 44)
		{
			level44();
		}
		if (level == 51)
		{
			level51();
		}
		if (level == 52)
		{
			level52();
		}
		if (level == 53)
		{
			level53();
		}
		if (level == 54)
		{
			level54();
		}
		if (level == 55)
		{
			level55();
		}
		if (level == 56)
		{
			level56();
		}
		if (level == 99)
		{
			level99();
		}
	}

	/// <summary>
	/// Adds four categories with two pairs each, 16 cards in all. The two cards of a pair here have
	/// the same image name, so identical pictures are matched.
	/// </summary>
	public virtual void level11()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			// The two suffixes for this category. Each is drawn once, so every category supplies
			// exactly two pairs.
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoB",
				"CorrectoC"
			};
			int pick = 0;
			// The inner loop always runs twice and leaves pick at 2, so this outer loop runs only
			// once per category.
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					// Draws a remaining suffix at random and removes it, so the second pass takes
					// the other one. This changes only which pairId goes with which suffix,
					// because Start shuffles all cards again when dealing.
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					// The image name is the prefix, then the category number, then the suffix. For
					// i = 0 and the suffix "CorrectoB", both cards become "catBV1CorrectoB".
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catBV", i + 1), word), pairId);
					aCards.Add(card);
					// Both cards get the same pairId, and FlipCardFaceUp pairs cards by equal id.
					// pairId runs from 0 to 7 across the four categories.
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catBV", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Same layout as level11, but the first card of each pair adds "Word" after the category
	/// number. For i = 1 and "CorrectoC", the pair is "catBV2WordCorrectoC" and "catBV2CorrectoC",
	/// and the shared pairId still makes these two different pictures a match.
	/// </summary>
	public virtual void level12()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoB",
				"CorrectoC"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catBV", i + 1), "Word"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catBV", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Same layout as level11, but the first card adds "Let". For i = 0 and "CorrectoB", the pair
	/// is "catBV1LetCorrectoB" and "catBV1CorrectoB".
	/// </summary>
	public virtual void level13()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoB",
				"CorrectoC"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catBV", i + 1), "Let"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catBV", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Both cards of a pair carry an infix: "Let" on the first and "MissLet" on the second. For i =
	/// 3 and "CorrectoC", the pair is "catBV4LetCorrectoC" and "catBV4MissLetCorrectoC".
	/// </summary>
	public virtual void level14()
	{
		int categories = 4;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoB",
				"CorrectoC"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object item = array[randomIndex];
					if (!(item is string))
					{
						item = RuntimeServices.Coerce(item, typeof(string));
					}
					string word = (string)item;
					array.RemoveAt(randomIndex);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catBV", i + 1), "Let"), word), pairId);
					aCards.Add(item);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catBV", i + 1), "MissLet"), word), pairId);
					aCards.Add(item);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Uses the "catCS" prefix and the suffixes "CorrectoA" and "CorrectoB", with identical images
	/// for both cards of a pair, for example "catCS1CorrectoA" twice.
	/// </summary>
	public virtual void level21()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catCS", i + 1), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catCS", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catCS" version of level12. For i = 0 and "CorrectoA", the pair is "catCS1WordCorrectoA"
	/// and "catCS1CorrectoA".
	/// </summary>
	public virtual void level22()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catCS", i + 1), "Word"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catCS", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catCS" version of level13. For i = 2 and "CorrectoB", the pair is "catCS3LetCorrectoB"
	/// and "catCS3CorrectoB".
	/// </summary>
	public virtual void level23()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catCS", i + 1), "Let"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catCS", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catCS" version of level14. For i = 0 and "CorrectoA", the pair is "catCS1LetCorrectoA"
	/// and "catCS1MissLetCorrectoA".
	/// </summary>
	public virtual void level24()
	{
		int categories = 4;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object item = array[randomIndex];
					if (!(item is string))
					{
						item = RuntimeServices.Coerce(item, typeof(string));
					}
					string word = (string)item;
					array.RemoveAt(randomIndex);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catCS", i + 1), "Let"), word), pairId);
					aCards.Add(item);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catCS", i + 1), "MissLet"), word), pairId);
					aCards.Add(item);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Uses the "catGJ" prefix with identical images for both cards of a pair, for example
	/// "catGJ4CorrectoB" twice.
	/// </summary>
	public virtual void level31()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catGJ", i + 1), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catGJ", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catGJ" version of the "Word" pairing. For i = 0 and "CorrectoA", the pair is
	/// "catGJ1WordCorrectoA" and "catGJ1CorrectoA".
	/// </summary>
	public virtual void level32()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catGJ", i + 1), "Word"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catGJ", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catGJ" version of the "Let" pairing. For i = 1 and "CorrectoA", the pair is
	/// "catGJ2LetCorrectoA" and "catGJ2CorrectoA".
	/// </summary>
	public virtual void level33()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catGJ", i + 1), "Let"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catGJ", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catGJ" version of the "Let"/"MissLet" pairing, for example "catGJ1LetCorrectoB" with
	/// "catGJ1MissLetCorrectoB".
	/// </summary>
	public virtual void level34()
	{
		int categories = 4;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object item = array[randomIndex];
					if (!(item is string))
					{
						item = RuntimeServices.Coerce(item, typeof(string));
					}
					string word = (string)item;
					array.RemoveAt(randomIndex);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catGJ", i + 1), "Let"), word), pairId);
					aCards.Add(item);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catGJ", i + 1), "MissLet"), word), pairId);
					aCards.Add(item);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Uses the "catH" prefix with identical images for both cards of a pair, for example
	/// "catH3CorrectoA" twice.
	/// </summary>
	public virtual void level41()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catH", i + 1), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catH", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catH" version of the "Word" pairing, for example "catH1WordCorrectoB" with
	/// "catH1CorrectoB".
	/// </summary>
	public virtual void level42()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catH", i + 1), "Word"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catH", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catH" version of the "Let" pairing, for example "catH2LetCorrectoA" with
	/// "catH2CorrectoA".
	/// </summary>
	public virtual void level43()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catH", i + 1), "Let"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catH", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catH" version of the "Let"/"MissLet" pairing, for example "catH4LetCorrectoA" with
	/// "catH4MissLetCorrectoA".
	/// </summary>
	public virtual void level44()
	{
		int categories = 4;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object item = array[randomIndex];
					if (!(item is string))
					{
						item = RuntimeServices.Coerce(item, typeof(string));
					}
					string word = (string)item;
					array.RemoveAt(randomIndex);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catH", i + 1), "Let"), word), pairId);
					aCards.Add(item);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catH", i + 1), "MissLet"), word), pairId);
					aCards.Add(item);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Uses the "catM" prefix with the "Word" pairing, for example "catM1WordCorrectoA" with
	/// "catM1CorrectoA".
	/// </summary>
	public virtual void level51()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catM", i + 1), "Word"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catM", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "Word" pairing with the "catMa" prefix, for example "catMa2WordCorrectoB" with
	/// "catMa2CorrectoB".
	/// </summary>
	public virtual void level52()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catMa", i + 1), "Word"), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catMa", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The "catM" version of the "Let" pairing, for example "catM1LetCorrectoA" with
	/// "catM1CorrectoA".
	/// </summary>
	public virtual void level53()
	{
		int categories = 4;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object item = array[randomIndex];
					if (!(item is string))
					{
						item = RuntimeServices.Coerce(item, typeof(string));
					}
					string word = (string)item;
					array.RemoveAt(randomIndex);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catM", i + 1), "Let"), word), pairId);
					aCards.Add(item);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catM", i + 1), word), pairId);
					aCards.Add(item);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Pairs a "Let" card with a "Miss" card under "catM". The infix is "Miss" here, not "MissLet",
	/// so for i = 0 and "CorrectoB" the pair is "catM1LetCorrectoB" and "catM1MissCorrectoB".
	/// </summary>
	public virtual void level54()
	{
		int categories = 4;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object item = array[randomIndex];
					if (!(item is string))
					{
						item = RuntimeServices.Coerce(item, typeof(string));
					}
					string word = (string)item;
					array.RemoveAt(randomIndex);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catM", i + 1), "Let"), word), pairId);
					aCards.Add(item);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catM", i + 1), "Miss"), word), pairId);
					aCards.Add(item);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The same "Let"/"Miss" pairing under the "catMa" prefix, for example "catMa3LetCorrectoA"
	/// with "catMa3MissCorrectoA".
	/// </summary>
	public virtual void level55()
	{
		int categories = 4;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object item = array[randomIndex];
					if (!(item is string))
					{
						item = RuntimeServices.Coerce(item, typeof(string));
					}
					string word = (string)item;
					array.RemoveAt(randomIndex);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catMa", i + 1), "Let"), word), pairId);
					aCards.Add(item);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catMa", i + 1), "Miss"), word), pairId);
					aCards.Add(item);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// The same "Let"/"Miss" pairing under the "catMb" prefix, for example "catMb1LetCorrectoB"
	/// with "catMb1MissCorrectoB".
	/// </summary>
	public virtual void level56()
	{
		int categories = 4;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object item = array[randomIndex];
					if (!(item is string))
					{
						item = RuntimeServices.Coerce(item, typeof(string));
					}
					string word = (string)item;
					array.RemoveAt(randomIndex);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catMb", i + 1), "Let"), word), pairId);
					aCards.Add(item);
					item = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catMb", i + 1), "Miss"), word), pairId);
					aCards.Add(item);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Uses the "catZ" prefix with identical images for both cards of a pair, for example
	/// "catZ2CorrectoA" twice.
	/// </summary>
	public virtual void level99()
	{
		int categories = 4;
		object card = null;
		int pairId = 0;
		for (int i = 0; i < categories; i++)
		{
			UnityScript.Lang.Array array = new string[2]
			{
				"CorrectoA",
				"CorrectoB"
			};
			int pick = 0;
			while (true)
			{
				if (pick >= 2)
				{
					break;
				}
				pick = 0;
				while (pick < 2)
				{
					int randomIndex = UnityEngine.Random.Range(0, array.length);
					object entry = array[randomIndex];
					if (!(entry is string))
					{
						entry = RuntimeServices.Coerce(entry, typeof(string));
					}
					string word = (string)entry;
					array.RemoveAt(randomIndex);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catZ", i + 1), word), pairId);
					aCards.Add(card);
					card = new Card(RuntimeServices.op_Addition(RuntimeServices.op_Addition("catZ", i + 1), word), pairId);
					aCards.Add(card);
					pairId++;
					pick++;
				}
			}
		}
	}

	/// <summary>
	/// Handles one card click. The card is shown face up at once, and once a second distinct card
	/// is flipped the pair is resolved after a short pause. Matching pairs are kept and scored, and
	/// mismatches are turned back face down.
	/// </summary>
	public virtual IEnumerator FlipCardFaceUp(Card card)
	{
		card.isFaceUp = true;
		// A second click on a card that is already flipped does not add it again, so a card can
		// never be compared with itself.
		if (aCardsFlipped.IndexOf(card) < 0)
		{
			aCardsFlipped.Add(card);
			if (aCardsFlipped.Count == 2)
			{
				// Clicks are locked before the wait, so during the 0.75 s pause BuildGrid starts
				// no other coroutine that could add a third card.
				playerCanClick = false;
				yield return new WaitForSeconds(0.75f);
				// Cards match on equal id, not on image name, which lets pairs made of two
				// different pictures match. The properties are read through the runtime because
				// the list holds untyped objects.
				if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(aCardsFlipped[0], "id"), UnityRuntimeServices.GetProperty(aCardsFlipped[1], "id")))
				{
					RuntimeServices.SetProperty(aCardsFlipped[0], "isMatched", true);
					RuntimeServices.SetProperty(aCardsFlipped[1], "isMatched", true);
					matchesMade++;
					// Each match adds 10, so clearing all 8 pairs of a round adds 80 to the score.
					score += 10;
					// On the eighth match, matchesMade is reset here and playerHasWon is raised
					// for OnGUI to act on.
					if (matchesMade >= matchesNeededToWin)
					{
						matchesMade = 0;
						playerHasWon = true;
					}
				}
				else
				{
					RuntimeServices.SetProperty(aCardsFlipped[0], "isFaceUp", false);
					RuntimeServices.SetProperty(aCardsFlipped[1], "isFaceUp", false);
				}
				// A fresh list starts the next turn, and unlocking clicks last means a new flip
				// cannot join the pair being resolved.
				aCardsFlipped = new ArrayList();
				playerCanClick = true;
			}
		}
	}

	/// <summary>
	/// Draws a 100×90 box centred on screen, with a button that loads the "cargando" scene.
	/// Screen.width / 2 is integer division, so on an odd width of 801 the centre is 400, before
	/// the value is converted to float.
	/// </summary>
	public virtual void BuildWinPrompt()
	{
		int width = 100;
		int height = 90;
		float centerX = Screen.width / 2;
		float centerY = Screen.height / 2;
		int halfWidth = width / 2;
		int halfHeight = height / 2;
		GUI.BeginGroup(new Rect(centerX - halfWidth, centerY - halfHeight, width, height));
		GUI.Box(new Rect(0, 0, width, height), "Correcto!!");
		if (GUI.Button(new Rect(10, 40, 80, 20), "Juega de Nuevo"))
		{
			Application.LoadLevel("cargando");
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Ends the game by loading the "gameOver" scene.
	/// </summary>
	public virtual void muestraTimeOver()
	{
		Application.LoadLevel("gameOver");
	}

	/// <summary>
	/// Maps the level just won to the next scene. Categories 1 to 4 have levels x1 to x4 and
	/// category 5 has levels 51 to 56. The last level of each category sets its categoriaControl
	/// value to 20 before loading that category's final scene, and level 99 leads to "Creditos". An
	/// unlisted level loads nothing.
	/// </summary>
	public virtual void siguienteNivel()
	{
		Debug.Log(RuntimeServices.op_Addition("level :", level));
		if (level == 11)
		{
			Application.LoadLevel("memoGame1-2");
		}
		if (level == 12)
		{
			Application.LoadLevel("memoGame1-3");
		}
		if (level == 13)
		{
			Application.LoadLevel("memoGame1-4");
		}
		if (level == 14)
		{
			// The category value is written before LoadLevel. It is static, so the next scene can
			// read it.
			categoriaControlA = 20;
			Application.LoadLevel("Final1");
		}
		if (level == 21)
		{
			Application.LoadLevel("memoGame2-2");
		}
		if (level == 22)
		{
			Application.LoadLevel("memoGame2-3");
		}
		if (level == 23)
		{
			Application.LoadLevel("memoGame2-4");
		}
		if (level == 24)
		{
			categoriaControlB = 20;
			Application.LoadLevel("Final2");
		}
		if (level == 31)
		{
			Application.LoadLevel("memoGame3-2");
		}
		if (level == 32)
		{
			Application.LoadLevel("memoGame3-3");
		}
		if (level == 33)
		{
			Application.LoadLevel("memoGame3-4");
		}
		if (level == 34)
		{
			categoriaControlC = 20;
			Application.LoadLevel("Final3");
		}
		if (level == 41)
		{
			Application.LoadLevel("memoGame4-2");
		}
		if (level == 42)
		{
			Application.LoadLevel("memoGame4-3");
		}
		if (level == 43)
		{
			Application.LoadLevel("memoGame4-4");
		}
		if (level == 44)
		{
			categoriaControlD = 20;
			Application.LoadLevel("Final4");
		}
		if (level == 51)
		{
			Application.LoadLevel("memoGame5-2");
		}
		if (level == 52)
		{
			Application.LoadLevel("memoGame5-3");
		}
		if (level == 53)
		{
			Application.LoadLevel("memoGame5-4");
		}
		// Category 5 goes on past its fourth level, to "memoGame5-5" and then "memoGame5-6",
		// before its final scene.
		if (level == 54)
		{
			Application.LoadLevel("memoGame5-5");
		}
		if (level == 55)
		{
			Application.LoadLevel("memoGame5-6");
		}
		if (level == 56)
		{
			categoriaControlE = 20;
			Application.LoadLevel("Final");
		}
		if (level == 99)
		{
			Application.LoadLevel("Creditos");
		}
	}
}
