/*
 * Drives the memory game through host commands and checks what is drawn, printed and scored. Each
 * test adds a score text and a GameScript with a level, then runs one frame so the cards exist. It
 * then presses layout buttons by index and checks the drawn entries, the card flags, the static
 * score fields and the printed scene loads. Pair looks up the two button indexes that share a card
 * id through Cards, so no test depends on where the deal put a card. SceneTest's constructor
 * restores every static field before each test, so a test can set GameScript.score and the others
 * freely.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MemoryGameTests : SceneTest
{
	/// <summary>
	/// scoreP is the GUIText whose text the score checks read, and the one frame deals the cards
	/// before Cards or Pair is called.
	/// </summary>
	private GameScript Start(int level)
	{
		Run("add scoreP GUIText", "add memo GameScript level=" + level, "frames 1");
		return Find<GameScript>("memo");
	}

	[Fact]
	public void PairTurnsBlankAndScores()
	{
		GameScript game = Start(11);
		// The third space-separated word of a drawn entry is its image, so "LayoutButton #0
		// cardUp" gives cardUp, and all 16 buttons are expected face down.
		Assert.Equal(Enumerable.Repeat("cardUp", 16), PlayerLoop.drawn.Select(d => d.Split(' ')[2]));
		int[] pair = Pair(game, 3);
		// Both presses come before the frame, so that frame shows the second card's face.
		Run("press " + pair[0], "press " + pair[1], "frames 1");
		Assert.Contains("LayoutButton #" + pair[1] + " " + Cards(game)[pair[1]].img, PlayerLoop.drawn);
		// 44 more frames complete the 45 that Match uses for a comparison; a matched pair then
		// draws blank and disabled, and one pair is worth 10 points.
		Run("frames 44");
		Assert.Contains("LayoutButton #" + pair[0] + " blank disabled", PlayerLoop.drawn);
		Assert.Contains("LayoutButton #" + pair[1] + " blank disabled", PlayerLoop.drawn);
		Assert.Equal(" PUNTOS : 10", Find<GUIText>("scoreP").text);
	}

	[Fact]
	public void PressesThatMakeNoPair()
	{
		GameScript game = Start(11);
		int[] first = Pair(game, 0);
		int[] second = Pair(game, 1);
		// All three presses come before any frame, and after the comparison none of the three
		// cards is expected face up, so the third press makes no new turn.
		Run("press " + first[0], "press " + second[0], "press " + first[1], "frames 45");
		Assert.All(new[] { first[0], first[1], second[0] }, k => Assert.False(Cards(game)[k].isFaceUp));
		// Pressing one card twice must not pair it with itself: it stays face up and unmatched,
		// and the score stays 0.
		Run("press " + first[0], "press " + first[0], "frames 45");
		Assert.True(Cards(game)[first[0]].isFaceUp);
		Assert.False(Cards(game)[first[0]].isMatched);
		Assert.Equal(0, GameScript.score);
		Assert.Contains(" PUNTOS : 0", Find<GUIText>("scoreP").text);
	}

	[Theory]
	[InlineData(11, "catBV", "", "", "BC")]
	[InlineData(12, "catBV", "Word", "", "BC")]
	[InlineData(13, "catBV", "Let", "", "BC")]
	[InlineData(14, "catBV", "Let", "MissLet", "BC")]
	[InlineData(21, "catCS", "", "", "AB")]
	[InlineData(22, "catCS", "Word", "", "AB")]
	[InlineData(23, "catCS", "Let", "", "AB")]
	[InlineData(24, "catCS", "Let", "MissLet", "AB")]
	[InlineData(31, "catGJ", "", "", "AB")]
	[InlineData(32, "catGJ", "Word", "", "AB")]
	[InlineData(33, "catGJ", "Let", "", "AB")]
	[InlineData(34, "catGJ", "Let", "MissLet", "AB")]
	[InlineData(41, "catH", "", "", "AB")]
	[InlineData(42, "catH", "Word", "", "AB")]
	[InlineData(43, "catH", "Let", "", "AB")]
	[InlineData(44, "catH", "Let", "MissLet", "AB")]
	[InlineData(51, "catM", "Word", "", "AB")]
	[InlineData(52, "catMa", "Word", "", "AB")]
	[InlineData(53, "catM", "Let", "", "AB")]
	[InlineData(54, "catM", "Let", "Miss", "AB")]
	[InlineData(55, "catMa", "Let", "Miss", "AB")]
	[InlineData(56, "catMb", "Let", "Miss", "AB")]
	[InlineData(99, "catZ", "", "", "AB")]
	public void LevelNamesItsPairs(int level, string category, string first, string second, string letters)
	{
		// Sorts a pair's image names ordinally and joins them with |, so order doesn't matter: for
		// level 14, n=1 and c=B give catBV1LetCorrectoB|catBV1MissLetCorrectoB.
		Func<string[], string> key = names => string.Join("|", names.OrderBy(n => n, StringComparer.Ordinal));
		// Four numbers times two letters give 8 keys, one per pair of the 16 cards; with empty
		// first and second, level 11 expects two equal images such as
		// catBV1CorrectoB|catBV1CorrectoB.
		var expected = from n in Enumerable.Range(1, 4) from c in letters select key(new[] { category + n + first + "Correcto" + c, category + n + second + "Correcto" + c });
		// Grouping by id puts the two cards of each pair together.
		var dealt = Cards(Start(level)).GroupBy(c => c.id).Select(g => key(g.Select(c => c.img).ToArray()));
		Assert.Equal(expected.OrderBy(k => k), dealt.OrderBy(k => k));
	}

	[Fact]
	public void AllPairsWinAndLoadTheNextScene()
	{
		GameScript game = Start(14);
		// Matches ids 0 to 7 in order; the output must end with the Final1 load, so the load comes
		// only after the last pair, and the scene is then empty.
		string printed = string.Concat(Enumerable.Range(0, 8).Select(id => Match(game, id)));
		Assert.Equal(1, coins.tornillos);
		Assert.Equal(20, GameScript.categoriaControlA);
		Assert.EndsWith("LoadLevel: Final1" + Environment.NewLine, printed);
		Assert.Empty(PlayerLoop.objects);
	}

	[Theory]
	[InlineData(11, "memoGame1-2", "")]
	[InlineData(12, "memoGame1-3", "")]
	[InlineData(13, "memoGame1-4", "")]
	[InlineData(21, "memoGame2-2", "")]
	[InlineData(22, "memoGame2-3", "")]
	[InlineData(23, "memoGame2-4", "")]
	[InlineData(24, "Final2", "B")]
	[InlineData(31, "memoGame3-2", "")]
	[InlineData(32, "memoGame3-3", "")]
	[InlineData(33, "memoGame3-4", "")]
	[InlineData(34, "Final3", "C")]
	[InlineData(41, "memoGame4-2", "")]
	[InlineData(42, "memoGame4-3", "")]
	[InlineData(43, "memoGame4-4", "")]
	[InlineData(44, "Final4", "D")]
	[InlineData(51, "memoGame5-2", "")]
	[InlineData(52, "memoGame5-3", "")]
	[InlineData(53, "memoGame5-4", "")]
	[InlineData(54, "memoGame5-5", "")]
	[InlineData(55, "memoGame5-6", "")]
	[InlineData(56, "Final", "E")]
	[InlineData(99, "Creditos", "")]
	public void LevelLeadsToItsScene(int level, string scene, string category)
	{
		GameScript game = Start(level);
		// Calls siguienteNivel directly; for a category's last level the matching static field,
		// found by name, is set to 20, e.g. level 24 sets categoriaControlB.
		Assert.Contains("LoadLevel: " + scene + Environment.NewLine, Printed(game.siguienteNivel));
		if (category != string.Empty)
		{
			Assert.Equal(20, typeof(GameScript).GetField("categoriaControl" + category).GetValue(null));
		}
	}

	[Fact]
	public void SavedGameScoreIsTakenOnce()
	{
		// A saved game's score and level B start apply at level 21, but a second game at level 22
		// keeps the 60 set after it, so the saved score is taken only once.
		inicioDB.cargarPartida = true;
		inicioDB.juegoPuntajeUsuario = 50;
		inicioDB.inicioNivelB = 20;
		Start(21);
		Assert.Equal(50, GameScript.score);
		Assert.Equal(20, GameScript.categoriaControlB);
		GameScript.score = 60;
		Run("add memo2 GameScript level=22", "frames 1");
		Assert.Equal(60, GameScript.score);
	}

	[Fact]
	public void TimeOverAndWinPrompt()
	{
		GameScript game = Start(11);
		// Clearing drawn leaves only the prompt; the click at 450,300 falls inside the button at
		// 440,295 of size 80x20, so the prompt loads cargando.
		PlayerLoop.drawn.Clear();
		PlayerLoop.Click(450, 300);
		Assert.Contains("LoadLevel: cargando", Printed(game.BuildWinPrompt));
		Assert.Equal(new[] { "Box 430,255 100x90 Correcto!!", "Button 440,295 80x20 Juega de Nuevo" }, PlayerLoop.drawn);
		// One frame passes before a new game is started.
		Run("frames 1");
		game = Start(11);
		// With only three pairs matched, the time-over handler loads gameOver.
		Array.ForEach(new[] { 0, 1, 2 }, id => Match(game, id));
		Assert.Contains("LoadLevel: gameOver", Printed(game.muestraTimeOver));
		Run("frames 1");
		game = Start(11);
		// Five matched pairs are not enough to load any scene.
		Assert.DoesNotContain("LoadLevel", string.Concat(Enumerable.Range(0, 5).Select(id => Match(game, id))));
	}
}
