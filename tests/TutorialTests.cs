/*
 * Exercises the information panel script and the tutorial by setting the static flags they read,
 * stepping the engine and inspecting GUI.screen after each step. The constructor clears the
 * statics of scriptPlayer, scriptEnemigo, wormhole and the rest, so each test starts unpaused, in
 * English, with no menu and no tutorial message. Helpers build the panel after its first step,
 * build the tutorial beside a disabled player ship, and wait for the tutorial's next message.
 * Every press or tap is followed by a step, so it is read before the next check.
 */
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

	/// <summary>
	/// Drawn and Find search what the last step drew by exact text. Find throws if nothing matches.
	/// </summary>
	static bool Drawn(string text) => GUI.screen.Any(d => d.text == text);
	static GUI.Drawn Find(string text) => GUI.screen.First(d => d.text == text);

	// A finger dragged over the panel by dy pixels (upward when positive).
	static void Drag(float dy)
	{
		// deltaPosition.y carries the drag. Calling SetTouches with no arguments afterwards clears
		// the touch, so it acts for one step only.
		Input.SetTouches(new Touch { position = new Vector2(640, 360), deltaPosition = new Vector2(0, dy), phase = TouchPhase.Moved });
		Engine.Step();
		Input.SetTouches();
	}

	[Fact]
	public void InfoIconOpensTheFactPanelAndPausesTheGame()
	{
		var s = Simulator("insideMars", true);
		// factor is raised first, so its drop to 0 after the tap shows that the panel stopped the
		// ship.
		scriptPlayer.factor = 1;
		Assert.True(s.info.enabled);
		Assert.Equal(new Rect(1071, 611, 97.175f, 68.77f), s.info.pixelInset);
		Engine.Tap(s.info);
		Assert.True(Drawn("MARS"));
		Assert.Contains(GUI.screen, d => d.text.StartsWith(" - It's the fourth planet"));
		Assert.True(scriptPlayer.block2);
		Assert.True(scriptEnemigo.pause);
		Assert.Equal(0, scriptPlayer.factor);
		// A second tap closes the panel and lifts both block2 and the enemy pause.
		Engine.Tap(s.info);
		Assert.False(Drawn("MARS"));
		Assert.False(scriptPlayer.block2);
		Assert.False(scriptEnemigo.pause);
	}

	/// <summary>
	/// Mars needs simulator mode for the icon. In level1 it stays hidden in simulator mode, and
	/// otherwise shows only after planet names a known place such as insideSaturn, not enemigo.
	/// </summary>
	[Theory]
	[InlineData("insideMars", false, null, false)]
	[InlineData("level1", true, null, false)]
	[InlineData("level1", false, "insideSaturn", true)]
	[InlineData("level1", false, "enemigo", false)]
	public void InfoIconShowsOnlyAtAKnownPlace(string scene, bool simulator, string ray, bool shown)
	{
		var s = Simulator(scene, simulator);
		if (ray != null) { scriptSimulator.planet = ray; Engine.Step(); }
		Assert.Equal(shown, s.info.enabled);
	}

	/// <summary>
	/// wormhole.system changes what sun and insideVenus name. Language 1 gives Spanish titles and
	/// the uranusPicEsp picture. A second picture adds a second button.
	/// </summary>
	[Theory]
	[InlineData("sun", 0, 0, "SUN", "sunPic", null)]
	[InlineData("sun", 1, 0, "GLIESE 176", "gliese176Pic", null)]
	[InlineData("sun", 2, 1, "KEPLER 22", "kepler22Pic", null)]
	[InlineData("insideVenus", 1, 0, "GLIESE 176b", "gliese176bPic", null)]
	[InlineData("insideVenus", 2, 1, "KEPLER 22b", "kepler22bPic", null)]
	[InlineData("insideEuropa", 0, 0, "EUROPA", "europaPic", null)]
	[InlineData("insideUranus", 0, 1, "URANO", "uranusPicEsp", "uranusPic2")]
	[InlineData("wormhole", 0, 1, "AGUJERO DE GUSANO", "wormholePic", "wormholePic2")]
	public void PanelShowsThePlaceOfTheSystemInThePlayersLanguage(string place, int system, int language, string title, string picture, string picture2)
	{
		mainMenu.language = language;
		wormhole.system = system;
		var s = Simulator("level1", false);
		scriptSimulator.planet = place;
		Engine.Step();
		Engine.Tap(s.info);
		Assert.True(Drawn(title));
		Assert.True(Drawn(picture));
		Assert.Equal(picture2 == null ? 1 : 2, GUI.screen.Count(d => d.kind == "button"));
		if (picture2 != null) Assert.True(Drawn(picture2));
	}

	[Fact]
	public void PicturesEnlargeAndTheTextScrollsWithinItsLength()
	{
		var s = Simulator("insideMars", true);
		Engine.Tap(s.info);
		static float Top() => GUI.screen.First(d => d.text.StartsWith(" - It's")).rect.y;
		Assert.Equal(110, Top());
		// A 1000-pixel drag moves the text 1273 up, and an equal drag back stops at 110, the top
		// of the text.
		Drag(1000);
		Assert.Equal(110 - 1273, Top());
		Drag(-1000);
		Assert.Equal(110, Top());
		GUI.Press("marsPic");
		// A pressed picture is drawn as an 800 by 500 texture, and marsPic2 is not drawn while
		// marsPic is enlarged. A small drag returns it to a button.
		Engine.Step(2);
		Assert.Equal(new Rect(240, 110, 800, 500), Find("marsPic").rect);
		Assert.Equal("texture", Find("marsPic").kind);
		Assert.False(Drawn("marsPic2"));
		Drag(10);
		Assert.Equal("button", Find("marsPic").kind);
		GUI.Press("marsPic2");
		Engine.Step(2);
		Assert.Equal("texture", Find("marsPic2").kind);
		// Closing and reopening the panel also shrinks an enlarged picture back to a button.
		Engine.Tap(s.info);
		Engine.Tap(s.info);
		Assert.Equal("button", Find("marsPic2").kind);
	}

	[Fact]
	public void WhileThePlayerIsPausedThePanelHidesAndTapsAreIgnored()
	{
		var s = Simulator("insideMars", true);
		Engine.Tap(s.info);
		scriptPlayer.pause = true;
		// This tap is ignored and block2 stays set from the first tap. The panel is not drawn
		// until pause clears.
		Engine.Tap(s.info);
		Assert.False(Drawn("MARS"));
		Assert.True(scriptPlayer.block2);
		scriptPlayer.pause = false;
		Engine.Step();
		Assert.True(Drawn("MARS"));
	}

	[Fact]
	public void EditorKeysToggleScrollAndEnlarge()
	{
		Application.platform = RuntimePlatform.WindowsEditor;
		Simulator("insideMars", true);
		// Holds the key for the given steps, then releases it and steps once more, so the release
		// is read.
		static void Key(string k, int frames = 1) { Input.Hold(k); Engine.Step(frames); Input.Release(k); Engine.Step(); }
		Key("i");
		Assert.True(scriptEnemigo.pause);
		// Holding s for 60 steps scrolls the text from 110 to about 10.
		Key("s", 60);
		Assert.Equal(10, GUI.screen.First(d => d.text.StartsWith(" - It's")).rect.y, 2);
		Key("d");
		Assert.Equal("texture", Find("marsPic").kind);
		Key("i");
		Assert.False(Drawn("MARS"));
		Assert.False(scriptEnemigo.pause);
	}

	/// <summary>
	/// On Earth, simulator mode or a saved 1 hides ocultar and the battleship2 ship. On Kepler 22b
	/// neither is hidden, even in simulator mode.
	/// </summary>
	[Theory]
	[InlineData("insideEarth", true, 0, true)]
	[InlineData("insideEarth", false, 1, true)]
	[InlineData("insideEarth", false, 0, false)]
	[InlineData("insideKepler22b", true, 0, false)]
	public void StartHidesTheScenesShipsInSimulatorModeOrOnceCleared(string scene, bool simulator, int cleared, bool hidden)
	{
		PlayerPrefs.SetInt(scene, cleared);
		var ship = new GameObject("barco") { tag = "battleship2" };
		var s = Simulator(scene, simulator);
		Assert.Equal(hidden, !s.ocultar.activeSelf);
		Assert.Equal(hidden, !ship.activeSelf);
	}

	// The tutorial beside the player's ship: the ship's own flight (scriptPlayer, off here) is the
	// player's jobs; the tutorial reads where the ship is and its radar.
	static tutorial Tutorial(string scene, bool asked = true)
	{
		SceneManager.SetActive(scene);
		tutorial.ns = asked;
		var ship = new GameObject("player0") { tag = "player0" };
		// The ship starts inactive, so scriptPlayer gets joystic and radarScript before it ever
		// runs its Awake or OnEnable.
		ship.SetActive(false);
		var player = ship.AddComponent<scriptPlayer>();
		player.enabled = false;
		player.joystic = new GameObject("joystick");
		var radar = new GameObject("radar");
		radar.SetActive(false);
		player.radarScript = radar.AddComponent<Radar>();
		// The sun test moves the ship from this point to z = 500 to bring it near the sun.
		ship.transform.position = new Vector3(0, 0, 1000);
		ship.SetActive(true);
		var t = Engine.Spawn<tutorial>("tutorial");
		t.ScriptP = player;
		return t;
	}

	// The next message the tutorial shows (within 12 s), or null.
	static string Message()
	{
		// 720 steps is the 12-second limit. One more step lets the message be drawn, and it is
		// found by its label rect.
		for (int i = 0; i < 720 && !tutorial.muestraAyuda; i++) Engine.Step();
		Engine.Step();
		return GUI.screen.FirstOrDefault(d => d.kind == "label" && d.rect.Equals(new Rect(240, 170, 800, 300))).text;
	}

	static void Press(string button)
	{
		GUI.Press(button);
		Engine.Step();
	}

	[Fact]
	public void TutorialWalksTheFlightStepsInLevel1()
	{
		Tutorial("level1");
		Engine.Step(60);
		Assert.False(tutorial.muestraAyuda);
		foreach (string title in new[] { "SPACESHIP MOVEMENT", "SPEED UP", "SPEED UP", "BRAKE", "SHOOTING", "SHOOTING", "MAP", "HYPERSPEED" })
		{
			Assert.StartsWith(title + " \n\n", Message());
			Assert.True(scriptEnemigo.pause);
			Press("Ok");
			Assert.False(scriptEnemigo.pause);
			// MAP also opens the menu, which is closed by hand before the next message.
			if (title == "MAP") { Assert.True(scriptPlayer.mostrarMenu); scriptPlayer.mostrarMenu = false; }
		}
		Assert.Null(Message());
	}

	[Theory]
	[InlineData(true, "LANDING,JUMP,MENU,VIEWS,INFORMATION,HEALTH BAR AND PAUSE,END OF THE TUTORIAL")]
	[InlineData(false, "LANDING,JUMP,MENU,RADAR,VIEWS,HEALTH BAR AND PAUSE,END OF THE TUTORIAL")]
	public void OnAPlanetTheTutorialWalksTheSurfaceStepsAndEnds(bool simulator, string titles)
	{
		mainMenu.simulator = simulator;
		var t = Tutorial("insideMars");
		// Simulator mode swaps the RADAR step for INFORMATION. Finishing clears ns and deactivates
		// the tutorial.
		foreach (string title in titles.Split(','))
		{
			Assert.StartsWith(title + " \n\n", Message());
			Press("Ok");
		}
		Assert.False(tutorial.ns);
		Assert.False(t.gameObject.activeSelf);
		Assert.False(scriptEnemigo.pause);
	}

	/// <summary>
	/// Without ns, nothing shows and the tutorial deactivates. With everything freed, nothing shows
	/// but the tutorial stays active.
	/// </summary>
	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 1)]
	public void NothingShowsUnlessAskedOrOnceEverythingIsFreed(bool asked, int freed)
	{
		Freed(freed);
		var t = Tutorial("level1", asked);
		Assert.Null(Message());
		Assert.Equal(asked, t.gameObject.activeSelf);
	}

	[Fact]
	public void XAsksToQuitAndYesEndsTheTutorial()
	{
		mainMenu.language = 1;
		var t = Tutorial("level1");
		Assert.StartsWith("MOVIMIENTO DE LA NAVE", Message());
		// In Spanish, X hides the current message behind the quit question. No brings the same
		// message back, and Si ends the tutorial just as finishing does.
		Press("X");
		Engine.Step();
		Assert.True(Drawn("¿Cerrar tutorial?"));
		Assert.DoesNotContain(GUI.screen, d => d.text.StartsWith("MOVIMIENTO"));
		Press("No");
		Assert.StartsWith("MOVIMIENTO DE LA NAVE", Message());
		Press("X");
		Press("Si");
		Assert.False(t.gameObject.activeSelf);
		Assert.False(tutorial.ns);
		Assert.False(scriptEnemigo.pause);
	}

	[Fact]
	public void FlyingNearTheSunStopsTheShipAndWarns()
	{
		var t = Tutorial("level1");
		// Four Oks pass the opening messages. The ship is then moved near the sun with speed and
		// hyperspeed on, and one step stops both before the SUN warning.
		for (int i = 0; i < 4; i++) { Message(); Press("Ok"); }
		t.ScriptP.transform.position = new Vector3(0, 0, 500);
		scriptPlayer.factor = 3;
		scriptPlayer.hyperOn = true;
		Engine.Step();
		Assert.Equal(0, scriptPlayer.factor);
		Assert.False(scriptPlayer.hyperOn);
		Assert.StartsWith("SUN \n\n", Message());
	}
}
