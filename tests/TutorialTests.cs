using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests : Scene
{
	public TutorialTests()
	{
		mainMenu.simulator = false; mainMenu.language = 0;
		scriptPlayer.pause = scriptPlayer.canLand = scriptPlayer.despegar = scriptPlayer.block2 = false;
		scriptPlayer.mostrarMenu = scriptPlayer.hyperOn = false;
		scriptPlayer.factor = 0; scriptPlayer.tilt = 0;
		scriptEnemigo.pause = false; wormhole.system = 0; scriptSimulator.planet = "none";
		scriptPlaneta1Terrain.mostrar = scriptHealth.misionGui = false;
		tutorial.ns = false; tutorial.muestraAyuda = false;
		Radar.enemigos = new GameObject[0];
	}

	// The info panel's script as a scene holds it, after its Start.
	static scriptSimulator Simulator(string scene, bool simulator)
	{
		SceneManager.SetActive(scene);
		mainMenu.simulator = simulator;
		var s = Engine.Spawn<scriptSimulator>("simulator");
		Engine.Step();
		return s;
	}

	static bool Drawn(string text) => GUI.screen.Any(d => d.text == text);
	static GUI.Drawn Find(string text) => GUI.screen.First(d => d.text == text);

	// A finger dragged over the panel by dy pixels (upward when positive).
	static void Drag(float dy)
	{
		Input.SetTouches(new Touch { position = new Vector2(640, 360), deltaPosition = new Vector2(0, dy), phase = TouchPhase.Moved });
		Engine.Step();
		Input.SetTouches();
	}

	[Fact]
	public void InfoIconOpensTheFactPanelAndPausesTheGame()
	{
		var s = Simulator("insideMars", true);
		scriptPlayer.factor = 1;
		Assert.True(s.info.enabled);
		Assert.Equal(new Rect(1071, 611, 97.175f, 68.77f), s.info.pixelInset);
		Engine.Tap(s.info);
		Assert.True(Drawn("MARS"));
		Assert.Contains(GUI.screen, d => d.text.StartsWith(" - It's the fourth planet"));
		Assert.True(scriptPlayer.block2);
		Assert.True(scriptEnemigo.pause);
		Assert.Equal(0, scriptPlayer.factor);
		Engine.Tap(s.info);
		Assert.False(Drawn("MARS"));
		Assert.False(scriptPlayer.block2);
		Assert.False(scriptEnemigo.pause);
	}
}
