/*
 * Tests the scripts of the 3D scenes by adding objects with "add" and driving them with frames,
 * axes, mouse, triggers, hits and messages. It then checks transforms, component fields, static
 * counters and printed engine calls. At 60 frames per second, "frames 60" is one second of play.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The 3D part: screws, triggers, timers, cameras, motion, animation, colour, sound and text.
public class WorldTests : SceneTest
{
	private static void Near(Vector3 expected, Vector3 actual)
	{
		// Positions built up in floats over many frames are compared to within 0.01, and a failure
		// shows both vectors.
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	[Fact]
	public void CelebrationJumpsFromFiveMatches()
	{
		Run("add astronauta Animation", "add astronauta loopAnimation");
		// Four matches are not enough; at five the looping jump starts.
		GameScript.matchesMade = 4;
		Run("frames 1");
		Assert.Null(Find<Animation>("astronauta").clip);
		GameScript.matchesMade = 5;
		Run("frames 1");
		Assert.Equal("jump", Find<Animation>("astronauta").clip);
		Assert.Equal(WrapMode.Loop, Find<Animation>("astronauta").wrapMode);
	}

	[Fact]
	public void ScrewIsCollectedByColisionaOnly()
	{
		Run("add tornillo coins moneda=moneda", "frames 1");
		// Only an object named colisiona collects the screw: it plays the coin sound, adds one
		// screw, and the screw is gone a frame later.
		Assert.Equal(string.Empty, Run("trigger tornillo roca", "frames 1"));
		Assert.Equal(0, coins.tornillos);
		Assert.Equal("PlayClipAtPoint: moneda" + Environment.NewLine, Run("trigger tornillo colisiona"));
		Assert.Equal(1, coins.tornillos);
		Run("frames 1");
		Assert.Null(GameObject.Find("tornillo"));
	}

	[Fact]
	public void FirstScrewOfASavedGameRestoresTheCount()
	{
		// In a saved game the first screw sets the count to the saved 30; a later screw keeps 31,
		// so the count is restored only once.
		inicioDB.cargarPartida = true;
		inicioDB.contadorTornillo = 30;
		Run("add tornillo coins", "frames 1");
		Assert.Equal(30, coins.tornillos);
		coins.tornillos = 31;
		Run("add tornillo2 coins", "frames 1");
		Assert.Equal(31, coins.tornillos);
	}

	[Theory]
	[InlineData("randomCoins", 0.5f)]
	[InlineData("randomCrates", 5f)]
	public void ScatterTwentyFiveCopies(string script, float height)
	{
		// Each script makes 25 clones with x in [-43, 42), z in (-44, 42] and a fixed height of
		// 0.5 or 5.
		Run("add tornillo", "add campo " + script + " prefab=tornillo", "frames 1");
		GameObject[] copies = PlayerLoop.objects.Where(go => go.name == "tornillo(Clone)").ToArray();
		Assert.Equal(25, copies.Length);
		Assert.All(copies, go => Assert.True(go.transform.position.x >= -43 && go.transform.position.x < 42 && go.transform.position.y == height && go.transform.position.z > -44 && go.transform.position.z <= 42));
	}

	[Fact]
	public void LevelExitLoadsItsLevelForColisionaOnly()
	{
		Run("add salida Level1 myLevel=Nivel2");
		Assert.Equal(string.Empty, Run("trigger salida roca"));
		Assert.Equal("LoadLevel: Nivel2" + Environment.NewLine, Run("trigger salida colisiona"));
	}

	[Fact]
	public void LevelTimerEndsTheGame()
	{
		// 60 frames make exactly the one second of finalTime and load nothing; the 61st frame
		// loads FinalMalo.
		Assert.Equal(string.Empty, Run("add reloj score finalTime=1", "frames 60"));
		Assert.Equal("LoadLevel: FinalMalo" + Environment.NewLine, Run("frames 1"));
	}

	[Fact]
	public void TimedChange()
	{
		// As with the level timer, the scene is loaded on the frame after one full second.
		Assert.Equal(string.Empty, Run("add espera loading tiempo=1 myLevel=Menu", "frames 60"));
		Assert.Equal("LoadLevel: Menu" + Environment.NewLine, Run("frames 1"));
	}

	[Fact]
	public void OrbitCameraEasesBackAfterRelease()
	{
		// Dragging with Mouse X at 1 for 36 frames turns the camera 90° around centro, 2.5° a
		// frame, from (0,0,-10) to (-10,0,0), facing +x.
		Run("add centro", "add camara cameraDrag target=centro position=0,0,-10", "frames 1", "mouse down", "axis Mouse X 1", "frames 36");
		Transform camera = GameObject.Find("camara").transform;
		Near(new Vector3(-10, 0, 0), camera.position);
		Near(Vector3.right, camera.forward);
		// After release the camera turns back halfway in 30 frames, to 45° at (-7.07,0,-7.07), and
		// reaches its start 30 frames later.
		Run("axis Mouse X 0", "mouse up", "frames 30");
		Near(new Vector3(-10, 0, -10) * 0.7071f, camera.position);
		Run("frames 30");
		Near(new Vector3(0, 0, -10), camera.position);
		Near(Vector3.forward, camera.forward);
	}

	[Fact]
	public void FreeCamera()
	{
		// Mouse X at 6 for one frame gives a yaw of 90.
		Run("add camara cameraFly", "axis Mouse X 6", "axis Mouse Y 10", "frames 1");
		Assert.Equal(90f, Find<cameraFly>("camara").rotationY);
		Run("axis Mouse X 0", "axis Mouse Y -6", "frames 1");
		Transform camera = GameObject.Find("camara").transform;
		Near(Vector3.right, camera.forward);
		// Facing +x, the camera's right is -z, so one frame of full forward and right input moves
		// it 15 along +x and 15 along -z.
		Run("axis Mouse Y 0", "axis Vertical 1", "axis Horizontal 1", "frames 1");
		Near(new Vector3(15, 0, -15), camera.position);
	}

	[Fact]
	public void CullingMaskBecomesThree()
	{
		// Only the camera tagged MainCamera gets mask 3; the other keeps 5.
		Run("add mini Camera cullingMask=5", "add main Camera tag=MainCamera", "add hider cameraHide", "frames 1");
		Assert.Equal(3, GameObject.Find("main").GetComponent<Camera>().cullingMask);
		Assert.Equal(5, GameObject.Find("mini").GetComponent<Camera>().cullingMask);
	}

	[Fact]
	public void FollowEasesTowardTheTarget()
	{
		// One frame eases the camera from the origin toward the target 60 units away, to (2.033,
		// 1, 0.033).
		Run("add jugador position=60,0,0", "add camara Follow target=jugador smoothTime=2 yOffset=30", "frames 1");
		Near(new Vector3(2.033f, 1f, 0.033f), GameObject.Find("camara").transform.position);
	}

	[Fact]
	public void SpinAndManualTurn()
	{
		// One second at 90 turns the box until its forward is +x.
		Run("add caja Rotate xSpeed=90 ySpeed=0 zSpeed=0", "frames 60");
		Near(Vector3.right, GameObject.Find("caja").transform.forward);
		// In manual mode the two input axes turn the die, and after one second its forward points
		// down.
		Run("add dado Rotate manual=true xSpeed=0 ySpeed=90", "axis Vertical 1", "axis Horizontal 1", "frames 60");
		Near(new Vector3(0, -1, 0), GameObject.Find("dado").transform.forward);
	}

	[Fact]
	public void TrollWalksStrikesAndHits()
	{
		// The troll walks while the hero is 3 units away and strikes at 2.
		Run("add heroe position=0,0,3", "add troll Animation", "add troll TrollScript other=heroe", "frames 1");
		Assert.Equal("Troll_camina", Find<Animation>("troll").clip);
		Run("add heroe position=0,0,2", "frames 1");
		Assert.Equal("Troll_golpea", Find<Animation>("troll").clip);
		// Only an object tagged Player lowers TrollScript.score, by one.
		Run("add piedra tag=Player", "trigger troll roca");
		Assert.Equal(0, TrollScript.score);
		Run("trigger troll piedra");
		Assert.Equal(-1, TrollScript.score);
		// The punch plays its strike only when its trigger is the target.
		Run("add puno Animation", "add puno TrollGolpea target=heroe", "trigger puno roca");
		Assert.Null(Find<Animation>("puno").clip);
		Run("trigger puno heroe");
		Assert.Equal("Troll_golpea", Find<Animation>("puno").clip);
	}

	[Fact]
	public void PushingAFreeBody()
	{
		Run("add astronauta Animation", "add astronauta pushObjects", "add Box Rigidbody", "add roca Rigidbody isKinematic=true", "add piso", "add hoyo Rigidbody");
		// A kinematic body, an object without a body and a hit pointing 0.5 down all leave
		// velocities at zero and play nothing.
		Run("hit astronauta roca 1 0 0", "hit astronauta piso 1 0 0", "hit astronauta hoyo 1 -0.5 0");
		Assert.Equal(Vector3.zero, Find<Rigidbody>("roca").velocity);
		Assert.Equal(Vector3.zero, Find<Rigidbody>("hoyo").velocity);
		Assert.Null(Find<Animation>("astronauta").clip);
		// A hit at (1,-0.3,1) sets the Box's velocity to (2,0,2): the vertical part is dropped and
		// the rest doubled.
		Run("hit astronauta Box 1 -0.3 1");
		Assert.Equal(new Vector3(2, 0, 2), Find<Rigidbody>("Box").velocity);
		Assert.Equal("empuja", Find<Animation>("astronauta").clip);
		// astronEmpuja plays empuja only for the Box's trigger, not for roca's.
		Run("add otro Animation", "add otro astronEmpuja", "trigger otro roca");
		Assert.Null(Find<Animation>("otro").clip);
		Run("trigger otro Box");
		Assert.Equal("empuja", Find<Animation>("otro").clip);
	}

	[Fact]
	public void BlinkingByTheTwoSecondCycle()
	{
		// a starts blue and b clear; after one second a is clear and b red.
		Run("add a Renderer", "add a intermitenteA", "add b Renderer", "add b intermitenteB", "frames 1");
		Assert.Equal(Color.blue, Find<Renderer>("a").material.color);
		Assert.Equal(Color.clear, Find<Renderer>("b").material.color);
		Run("frames 60");
		Assert.Equal(Color.clear, Find<Renderer>("a").material.color);
		Assert.Equal(Color.red, Find<Renderer>("b").material.color);
	}

	[Fact]
	public async Task MusicPlaysClipAfterClip()
	{
		// "tema:0.4" names a clip of 0.4 s; it plays without looping, and after one second a clip
		// is still playing.
		Run("add radio musicaFondo clips=tema:0.4", "frames 1");
		AudioSource audio = Find<AudioSource>("radio");
		Assert.Equal("tema", audio.clip.name);
		Assert.True(audio.isPlaying);
		Assert.False(audio.loop);
		Run("frames 60");
		Assert.True(audio.isPlaying);
		// With no clips the script must return within 5 seconds; WaitAsync raises a timeout
		// instead of letting the test hang.
		await Task.Run(() => Run("add quiet musicaFondo", "frames 2")).WaitAsync(TimeSpan.FromSeconds(5));
		// endingMusic turns on looping and play on awake and starts the clip.
		Run("add fin AudioSource playOnAwake=false clip=fin:0.1", "add fin endingMusic", "frames 30");
		Assert.True(Find<AudioSource>("fin").loop);
		Assert.True(Find<AudioSource>("fin").playOnAwake);
		Assert.True(Find<AudioSource>("fin").isPlaying);
	}

	[Fact]
	public void PlayerSpawnsOnce()
	{
		// After two frames exactly one clone exists, at the fixed start position.
		Run("add astronauta", "add inicio PlayerBegin prefab=astronauta", "frames 2");
		Assert.Equal(new Vector3(-34.8f, 2f, 1.21f), PlayerLoop.objects.Single(go => go.name == "astronauta(Clone)").transform.position);
	}

	[Fact]
	public void TextShowsTexto()
	{
		Run("add textos GUIText", "add letrero GUIGet texto=Hola", "frames 1");
		Assert.Equal("Hola", Find<GUIText>("textos").text);
	}
}
