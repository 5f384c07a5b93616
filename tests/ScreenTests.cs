/*
 * Checks screens through the console output and the drawn GUI entries. A drawn entry reads kind,
 * x,y, width x height, then its content, and the clicks use the same coordinates: the left and top
 * edges of a rectangle are inside it, the right and bottom edges are not.
 */
using System;
using UnityEngine;
using Xunit;

// The loading screen, the menus and the texture buttons.
public class ScreenTests : SceneTest
{
	[Fact]
	public void LoaderCountsInicioThenBothThenLoadsBegin()
	{
		// Both readings are half the sum of the two progresses: (0.6+0)/2 gives 30% and (1+0.4)/2
		// gives 70%, and the text loads nothing before Begin is complete.
		Run("add Porcentaje GUIText", "add Adivinanza GUIText", "add loader preload", "stream Inicio 0.6", "stream Begin 0", "frames 1");
		Assert.Equal("Cargando: 30%", Find<GUIText>("Porcentaje").text);
		Assert.Equal(string.Empty, Run("stream Inicio 1", "stream Begin 0.4", "frames 1"));
		Assert.Equal("Cargando: 70%", Find<GUIText>("Porcentaje").text);
		Assert.Equal("LoadLevel: Begin" + Environment.NewLine, Run("stream Begin 1", "frames 1"));
	}

	[Fact]
	public void LoaderShowsARiddleThenItsAnswer()
	{
		// The question shows after 250 frames and is still there after 500; one more frame shows
		// the answer and sets contadorAviso back to 0.
		Run("add Porcentaje GUIText", "add Adivinanza GUIText", "add loader preload", "stream Inicio 0", "frames 250");
		preload loader = Find<preload>("loader");
		string[] riddle = (string[])loader.arrAdivina[loader.adivinanzaNumero];
		Assert.Equal(riddle[0], Find<GUIText>("Adivinanza").text);
		Run("frames 250");
		Assert.Equal(riddle[0], Find<GUIText>("Adivinanza").text);
		Run("frames 1");
		Assert.Equal(riddle[1], Find<GUIText>("Adivinanza").text);
		Assert.Equal(0, loader.contadorAviso);
	}

	[Fact]
	public void StartMenu()
	{
		Run("add menu botonPlay", "frames 1");
		// 10,10 hits nothing, and 245,550 lies in Controles (240 to 360 by 545 to 585); the menu
		// is added again after each load.
		Assert.Equal(new[] { "Button 240,490 250x50 Jugar Ahora", "Button 370,545 120x40 Instrucciones", "Button 240,545 120x40 Controles" }, PlayerLoop.drawn);
		Assert.Equal(string.Empty, Run("click 10 10"));
		Assert.Equal("LoadLevel: Controles" + Environment.NewLine, Run("click 245 550"));
		Run("add menu botonPlay");
		Assert.Equal("LoadLevel: Instrucciones" + Environment.NewLine, Run("click 480 580"));
		Run("add menu botonPlay");
		// 489,539 is the last pixel inside Jugar Ahora, which spans 240 to 490 by 490 to 540.
		Assert.Equal("LoadLevel: TomaUNO" + Environment.NewLine, Run("click 489 539"));
	}

	[Fact]
	public void InstructionsNeedATexture()
	{
		// Without btnTexture a message is printed and nothing is drawn.
		Assert.Contains("Please assign a texture on the inspector", Run("add info Instrucciones Texto=Leer", "frames 1"));
		Assert.Empty(PlayerLoop.drawn);
		Run("add info Instrucciones btnTexture=foto", "frames 1");
		Assert.Equal(new[] { "Button 500,320 75x75 foto", "Button 326,400 250x30 Leer" }, PlayerLoop.drawn);
	}

	[Fact]
	public void TextureButton()
	{
		// Enter, down and exit each swap the texture by name; only OnMouseUp loads the scene.
		Run("add boton GUITexture", "add boton buttons scene=Mapa normalTexture=normal clickTexture=over downTexture=down");
		GUITexture texture = Find<GUITexture>("boton");
		Run("send boton OnMouseEnter");
		Assert.Equal("over", texture.texture.name);
		Run("send boton OnMouseDown");
		Assert.Equal("down", texture.texture.name);
		Run("send boton OnMouseExit");
		Assert.Equal("normal", texture.texture.name);
		Assert.Equal("LoadLevel: Mapa" + Environment.NewLine, Run("send boton OnMouseUp"));
	}

	[Fact]
	public void EndMenu()
	{
		Run("add fin Menu logoTexture=logo", "frames 1");
		Assert.True(Screen.showCursor);
		Assert.Equal(new[] { "Box 0,0 300x250 ", "Label 15,10 300x68 logo", "Button 210,500 180x40 Jugar de Nuevo", "Button 390,500 180x40 Menu Principal", "Button 570,500 180x40 Salir" }, PlayerLoop.drawn);
		// 749,539 is the last pixel of Salir (570 to 750), and 390,500 is the top-left corner of
		// Menu Principal.
		Assert.Equal("Quit" + Environment.NewLine, Run("click 749 539"));
		Assert.Equal("LoadLevel: Inicio" + Environment.NewLine, Run("click 390 500"));
		Run("add fin Menu");
		// 389,500 is the last column of Jugar de Nuevo (210 to 390), which loads Cibers_Scene.
		Assert.Equal("LoadLevel: Cibers_Scene" + Environment.NewLine, Run("click 389 500"));
	}

	[Fact]
	public void CreditsButton()
	{
		// 370,580 is left of the button, which starts at x 375, so nothing is printed.
		Assert.Equal(string.Empty, Run("add creditos creditsButton", "click 370 580"));
		Assert.Equal(new[] { "Button 375,575 200x20 Juega de Nuevo" }, PlayerLoop.drawn);
		Assert.Equal("LoadLevel: Inicio" + Environment.NewLine, Run("click 380 580"));
	}
}
