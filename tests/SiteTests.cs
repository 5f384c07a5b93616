/*
 * Tests the scripts that read and write the game's records, using the ScoreServer started by
 * Site(), where user 7, Ana, is logged in. Tests that don't call Site() keep WWW pointed at
 * loopback port 1, so every request fails and the error paths run. Save posts a game-3 record and
 * its best score. Record and Ask read them back, and the record lines in the assertions list the
 * name, game number, screws, score, state and level A start. Static fields of inicioDB, PuntajeDB,
 * GameScript and coins are set directly to stand for what earlier scenes would have left.
 */
using System;
using UnityEngine;
using Xunit;

// The scripts that talk to the game's web site and to the page, against the site stand-in.
public class SiteTests : SceneTest
{
	/// <summary>
	/// The four textures of the saved-game dialog, which Identify adds enabled.
	/// </summary>
	private static readonly string[] Dialog = { "pantallaCargarDatos", "btnContinuar", "btnNuevo", "imgHacer" };

	private static string Identify()
	{
		Array.ForEach(Dialog, name => Run("add " + name + " GUITexture"));
		return Run("add textoUsuario GUIText", "add letrero LetreroUsuario", "add db inicioDB", "frames 6");
	}

	private static string Record()
	{
		// The record line of user 7 in game 3, e.g. "Ana,1,3,80,0,0,0,0,0,0" with its trailing
		// newline.
		return Ask("getName.php?sUsuario=7&op=0&idJuego=3");
	}

	[Fact]
	public void IdentifiesPlayerWithoutSavedGame()
	{
		Site();
		Identify();
		Assert.Equal("Ana", Find<GUIText>("textoUsuario").text);
		Assert.All(Dialog, name => Assert.False(Find<GUITexture>(name).enabled));
		Assert.False(inicioDB.cargarPartida);
		// With no saved game the dialog stays hidden, no game is loaded, and the user id comes
		// from the site.
		Assert.Equal(1, inicioDB.puntajephp);
		Assert.Equal(7, inicioDB.uidphp);
	}

	[Fact]
	public void IdentificationReadsTheSavedGameWhileUnfinished()
	{
		Site();
		Save(0, 50, 30);
		Identify();
		Assert.Equal("Ana", Find<GUIText>("textoUsuario").text);
		// A record with state 0 is loaded as a saved game: game 1, 30 screws, score 50, level A
		// start 20.
		Assert.Equal(new object[] { 1, 30, 50, 20, true, 50 }, new object[] { inicioDB.identificadorJuego, inicioDB.contadorTornillo, inicioDB.juegoPuntajeUsuario, inicioDB.inicioNivelA, inicioDB.cargarPartida, inicioDB.puntajephp });
		// After the record is saved with state 1, a new inicioDB gives game number 2 and no saved
		// game to load.
		Save(1, 60, 100);
		Run("add db2 inicioDB", "frames 6");
		Assert.Equal(2, inicioDB.identificadorJuego);
		Assert.False(inicioDB.cargarPartida);
	}

	[Fact]
	public void IdentificationWithTheSiteDown()
	{
		// The refused connection to port 1 reaches the output through WWW's error text, and the
		// player's name stays empty.
		string printed = Identify();
		Assert.Contains("no hay datos", printed);
		Assert.Contains("refused", printed);
		Assert.Equal(string.Empty, inicioDB.NombreJugador);
	}

	[Fact]
	public void PlayOpensTheDialogOnlyForASavedGame()
	{
		Array.ForEach(Dialog, name => Run("add " + name + " GUITexture enabled=false"));
		Run("add jugar GUITexture", "add jugar btnJugar scene=TomaUNO clickTexture=over", "send jugar OnMouseEnter");
		Assert.Equal("over", Find<GUITexture>("jugar").texture.name);
		// With a saved game, OnMouseUp shows the dialog and loads nothing; without one it loads
		// the scene directly.
		inicioDB.cargarPartida = true;
		Assert.Equal(string.Empty, Run("send jugar OnMouseUp"));
		Assert.All(Dialog, name => Assert.True(Find<GUITexture>(name).enabled));
		inicioDB.cargarPartida = false;
		Assert.Equal("LoadLevel: TomaUNO" + Environment.NewLine, Run("send jugar OnMouseUp"));
	}

	[Fact]
	public void NewGameStartsAfreshAndContinueKeepsTheSavedGame()
	{
		inicioDB.cargarPartida = true;
		inicioDB.juegoPuntajeUsuario = 50;
		Run("add nuevo GUITexture", "add nuevo btnNuevaPartida downTexture=down", "send nuevo OnMouseDown");
		Assert.Equal("down", Find<GUITexture>("nuevo").texture.name);
		// The new-game button prints nuevo and loads TomaUNO, and the game that follows starts at
		// 0 instead of the saved 50.
		Assert.Equal("nuevo\nLoadLevel: TomaUNO\n", Run("send nuevo OnMouseUp", "frames 1").Replace(Environment.NewLine, "\n"));
		Run("add scoreP GUIText", "add memo GameScript level=11", "frames 1");
		Assert.Equal(0, GameScript.score);
		// The saved-game flag is set again so that the continue button starts from a saved game.
		inicioDB.cargarPartida = true;
		Run("add continuar GUITexture", "add continuar btnContinuarJuego normalTexture=normal", "send continuar OnMouseExit");
		Assert.Equal("normal", Find<GUITexture>("continuar").texture.name);
		Assert.Equal("continuar\nLoadLevel: TomaUNO\n", Run("send continuar OnMouseUp", "frames 1").Replace(Environment.NewLine, "\n"));
		Run("add scoreP GUIText", "add memo GameScript level=11", "frames 1");
		Assert.Equal(50, GameScript.score);
	}

	[Fact]
	public void FirstGameMakesARecordAndALaterOneUpdatesIt()
	{
		Site();
		Identify();
		GameScript.score = 80;
		coins.tornillos = 3;
		// With no record yet, PuntajeDB uses op 1 and writes the first record with game 1, 3
		// screws and score 80, which also becomes the best.
		Run("add puntaje PuntajeDB", "frames 2");
		Assert.Equal(1, PuntajeDB.op);
		Assert.Equal(1, PuntajeDB.identificadorJuego);
		Assert.Equal("Ana,1,3,80,0,0,0,0,0,0\n", Record());
		Assert.Equal("80\n", Ask("getPuntuacionMaxima.php?sUsuario=7&idJuego=3"));
		GameScript.score = 120;
		// A second run uses op 4 and replaces the record and the best with 120.
		Run("add puntaje2 PuntajeDB", "frames 2");
		Assert.Equal(4, PuntajeDB.op);
		Assert.Equal("Ana,1,3,120,0,0,0,0,0,0\n", Record());
		Assert.Equal("120\n", Ask("getPuntuacionMaxima.php?sUsuario=7&idJuego=3"));
	}

	/// <summary>
	/// Against a best of 50, a score of 80 gives op 2 and a new best; against 100 it gives op 3 and
	/// the best stays 100.
	/// </summary>
	[Theory]
	[InlineData(50, 2, "80\n")]
	[InlineData(100, 3, "100\n")]
	public void FirstGameAgainstABestScore(int best, int op, string bestAfter)
	{
		Site();
		Save(1, best, 0);
		inicioDB.uidphp = 7;
		inicioDB.puntajephp = best;
		GameScript.score = 80;
		Run("add puntaje PuntajeDB", "frames 2");
		Assert.Equal(op, PuntajeDB.op);
		// The saved record has state 1, so the new record is game 2.
		Assert.Equal("Ana,2,0,80,0,0,0,0,0,0\n", Record());
		Assert.Equal(2, PuntajeDB.identificadorJuego);
		Assert.Equal(bestAfter, Ask("getPuntuacionMaxima.php?sUsuario=7&idJuego=3"));
	}

	/// <summary>
	/// 70 is above the best of 50, so the record and the best change (op 4); 30 gives op 5 and
	/// keeps 50.
	/// </summary>
	[Theory]
	[InlineData(70, 40, 4, "Ana,1,40,70,0,20,0,0,0,0\n", "70\n", 1)]
	[InlineData(30, 40, 5, "Ana,1,40,30,0,20,0,0,0,0\n", "50\n", 1)]
	[InlineData(30, 120, 5, "Ana,1,100,30,1,20,0,0,0,0\n", "50\n", 1)]
	[InlineData(30, 40, 5, "Ana,1,40,30,0,20,0,0,0,0\n", "50\n", 0)]
	public void LoadedGameUpdatesItsRecord(int score, int tornillos, int op, string record, string best, int id)
	{
		Site();
		Save(0, 50, 30);
		inicioDB.uidphp = 7;
		inicioDB.cargarPartida = true;
		inicioDB.identificadorJuego = id;
		inicioDB.puntajephp = 50;
		GameScript.score = score;
		GameScript.categoriaControlA = 20;
		coins.tornillos = tornillos;
		Run("add puntaje PuntajeDB", "frames 2");
		Assert.Equal(op, PuntajeDB.op);
		Assert.Equal(record, Record());
		Assert.Equal(best, Ask("getPuntuacionMaxima.php?sUsuario=7&idJuego=3"));
	}

	[Fact]
	public void BestScoresBoard()
	{
		Site();
		Save(0, 50, 0);
		Save(1, 90, 0);
		Run("add board DespliegaPuntaje", "frames 2");
		// Rows are sorted by score, highest first, and each row is 30 pixels below the one before.
		Assert.Equal(new[] { "Box 228,100 615x235 MEJOR PUNTAJE", "Label 508,280 90x50 1", "Label 538,280 90x50 Ana", "Label 858,280 90x50 90", "Label 508,310 90x50 2", "Label 538,310 90x50 Ana", "Label 858,310 90x50 50" }, PlayerLoop.drawn);
	}

	[Fact]
	public void BestScoresBoardWithTheSiteDown()
	{
		// With the site down an error is printed and the board is not drawn.
		Assert.Contains("There was an error getting the high score: ", Run("add board DespliegaPuntaje", "frames 2"));
		Assert.Empty(PlayerLoop.drawn);
	}

	[Fact]
	public void HundredScrewsFinishTheGame()
	{
		Site();
		Save(0, 50, 30);
		inicioDB.uidphp = 7;
		inicioDB.identificadorJuego = 1;
		inicioDB.cargarPartida = true;
		GameScript.score = 70;
		coins.tornillos = 99;
		Run("add ScoreDisplayTxt GUIText", "add contador scoreIni", "frames 1");
		Assert.Equal("99", Find<GUIText>("ScoreDisplayTxt").text);
		coins.tornillos = 100;
		// At 100 screws the next frame loads TomaFINAL01, clears the saved-game flag and writes a
		// finished record.
		Assert.Contains("LoadLevel: TomaFINAL01", Run("frames 1"));
		Assert.False(inicioDB.cargarPartida);
		Assert.Equal("Ana,1,100,70,1,0,0,0,0,0\n", Record());
	}

	[Fact]
	public void FinishedGameBranches()
	{
		Site();
		Save(0, 50, 30);
		inicioDB.uidphp = 7;
		PuntajeDB.identificadorJuego = 1;
		GameScript.score = 60;
		coins.tornillos = 100;
		Run("add contador scoreIni", "frames 1");
		// With no saved-game values the record takes the current score of 60 and 100 screws.
		Assert.Equal("Ana,1,100,60,1,0,0,0,0,0\n", Record());
		inicioDB.identificadorJuego = 1;
		inicioDB.juegoPuntajeUsuario = 40;
		inicioDB.contadorTornillo = 35;
		inicioDB.inicioNivelA = 20;
		GameScript.score = 0;
		// With saved values and a score of 0, the record takes the saved 40 points, 35 screws and
		// level A start 20.
		Run("add contador scoreIni", "frames 1");
		Assert.Equal("Ana,1,35,40,1,20,0,0,0,0\n", Record());
	}

	[Fact]
	public void PageGetsTheResultsTwoSecondsAfterItsId()
	{
		GameScript.score = 137;
		GameScript.levelSave = 11;
		// 120 frames, 2 s at 60 frames per second, begin at SetId; none of the results is sent
		// before the last frame.
		string printed = Run("add page conectorDB", "frames 1", "send page SetId 7", "frames 119");
		Assert.Contains("ExternalCall: getID()", printed);
		Assert.DoesNotContain("SaveInfo", printed);
		// The score of 137 and the saved level 11 appear in the calls.
		Assert.Equal("ExternalCall: SaveInfo(7, 13)\nExternalCall: SceneChanged(7, 11, 12)\nExternalCall: GameEnded(7, 37, 137, 11, 1)\n", Run("frames 1").Replace(Environment.NewLine, "\n"));
	}

	[Fact]
	public void PageGetsTheResultsOneSecondAfterSetUsuario()
	{
		// Nothing is sent within 60 frames of setUsuario; the 61st frame sends SaveInfo.
		Assert.DoesNotContain("SaveInfo", Run("add page conectorDB", "send page setUsuario ana", "frames 60"));
		Assert.Contains("ExternalCall: SaveInfo(ana, 0)", Run("frames 1"));
	}
}
