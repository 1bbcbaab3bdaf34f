using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : Scene
{
	// The ship tagged player0 as a scene holds it: scriptPlayer with its inspector references as
	// blanks, the on-foot scripts off, the lasers, the view script and the radar it reads, the
	// model Feisar_Ship that scriptVistas follows.
	public PlayerTests()
	{
		mainMenu.simulator = false; mainMenu.language = 0; mainMenu.misiles = 5; mainMenu.manto = 0; mainMenu.coins = 0;
		scriptPlayer.lastLevelLoaded = null; scriptPlayer.averia1 = 0; scriptPlayer.pause = false;
		scriptPlayer.roloevivo = false; scriptPlayer.gDirY = 1; Input.acceleration = new Vector3(0, 0, -1); scriptVistas.contador = 0;
		scriptHealth.curHp = 100; Radar.enemigos = new GameObject[0]; scriptAtm.dentroAtm = false;
		wormhole.stay = false; tutorial.muestraAyuda = false; unityRemote.customEventsEnable = false;
		scriptNucleo.restaVida = 100; scriptDisparo.target = null; scriptHealth.mostrarMenu = false;
	}

	static scriptPlayer Ship(string scene = "level1", int playerType = 1)
	{
		SceneManager.SetActive(scene);
		mainMenu.playerType = playerType;
		var vistas = Engine.Spawn<scriptVistas>("vistas");
		var lasers = new[] { Engine.Spawn<powerLaser>("laser0"), Engine.Spawn<powerLaser>("laser1") };
		var radar = new GameObject("radar");
		radar.SetActive(false);
		var p = Engine.Spawn<scriptPlayer>("prePlayer");
		p.tag = "player0";
		p.vistasScript = vistas;
		p.powerLaser = lasers;
		p.radarScript = radar.AddComponent<Radar>();
		p.target = new GameObject("Feisar_Ship");
		p.target.transform.parent = p.transform;
		p.fireButton.texture = p.laserText;
		p.refugio.SetActive(false);
		var fps = p.gameObject.AddComponent<FPSInputController>();
		fps.enabled = false;
		p.GetComponent<CharacterMotor>().enabled = false;
		p.gameObject.AddComponent<AudioSource>();
		p.gameObject.AddComponent<SphereCollider>();
		p.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		Engine.Step();
		return p;
	}

	// One finger on the element (or a screen point) for one frame in that phase.
	static void Touch(Vector2 at, TouchPhase phase, int taps = 1)
	{
		Input.SetTouches(new Touch { position = at, phase = phase, tapCount = taps });
		Engine.Step();
		Input.SetTouches();
	}

	static Vector2 At(GUITexture e) => new Vector2(e.pixelInset.x + e.pixelInset.width / 2 + e.transform.position.x * Screen.width, e.pixelInset.y + e.pixelInset.height / 2 + e.transform.position.y * Screen.height);

	static GameObject Block(string tag, Vector3 at, bool trigger = false, float size = 1)
	{
		var g = new GameObject(tag) { tag = tag };
		g.transform.position = at;
		var c = g.AddComponent<BoxCollider>();
		c.size = Vector3.one * size;
		c.isTrigger = trigger;
		return g;
	}

	[Fact]
	public void EntryShowsTheChosenShipLaserAndReturnsToTheSavedPosition()
	{
		PlayerPrefs.SetInt("laserChosen", 1);
		scriptPlayer.lastPosition = new Vector3(5, 0, 7);
		scriptPlayer.lastLevelLoaded = "planeta";
		var p = Ship(playerType: 3);
		Assert.True(p.Player[2].GetComponent<Renderer>().enabled);
		Assert.False(p.Player[0].GetComponent<Renderer>().enabled);
		Assert.Equal(0.2f, p.fireRate);
		Assert.False(p.powerLaser[0].gameObject.activeSelf);
		Assert.Equal(new Rect(1150, 80, 110, 110), p.fireButton.pixelInset);
		Assert.Equal(new Vector3(5, 0, 7), p.transform.position);
		Assert.Equal(90, p.transform.eulerAngles.y, 2);
		Assert.Equal("Default", scriptPlayer.lastLevelLoaded);
	}

	[Theory]
	[InlineData(false, 1)]
	[InlineData(true, 0)]
	public void PeopleAboardPickTheSecondViewTextureExceptInTheSimulator(bool simulator, int texture)
	{
		mainMenu.simulator = simulator;
		PlayerPrefs.SetFloat("peopleIn", 2);
		var credits = new GameObject("preEnemyCredits");
		var p = Ship();
		Assert.Same(p.vistasScript.vistasText[texture], p.vistasScript.vistas);
		Assert.Equal(!simulator, credits.activeSelf);
		Assert.Equal(!simulator, p.mira.activeSelf);
	}

	[Theory]
	[InlineData("level1", 10)]
	[InlineData("insideMars", 20)]
	public void TheShipFliesForwardAtTenOrTwentyTimesFactor(string scene, float speed)
	{
		var p = Ship(scene);
		scriptPlayer.factor = 1;
		Engine.Step(60);
		Assert.Equal(speed, p.transform.position.z, 1);
		Assert.Equal(1, scriptPlayer.factor, 3);
	}

	// Tilt (y - z minus the gDirY baseline of 1, so level here), the joystick and the editor's axis all turn the ship.
	[Theory]
	[InlineData(0, 50)]
	[InlineData(1, 25)]
	[InlineData(2, 50)]
	public void InputTurnsTheShip(int source, float degrees)
	{
		PlayerPrefs.SetInt("tilt", source == 1 ? 1 : 0);
		if (source == 2) Application.platform = RuntimePlatform.WindowsEditor;
		var p = Ship();
		if (source == 0) Input.acceleration = new Vector3(0.5f, 0, -1);
		Input.SetAxis("Horizontal", source == 2 ? 1 : 0);
		var joy = p.joystic.GetComponent<GUITexture>();
		joy.pixelInset = new Rect(0, 0, 200, 200);
		Input.SetTouches(new Touch { position = new Vector2(200, 100), phase = TouchPhase.Began });
		if (source == 1) Engine.Step();
		float before = p.transform.eulerAngles.y;
		for (int i = 0; i < 60; i++)
		{
			if (source == 1) Input.SetTouches(new Touch { position = new Vector2(200, 100), phase = TouchPhase.Moved });
			Engine.Step();
		}
		Assert.Equal(degrees, p.transform.eulerAngles.y - before, 0);
	}

	// Boost held adds 1/s up to 2 in level1 and 10/s up to 9 on planets; a finger on empty screen
	// brakes 1/s in level1 and 4/s on planets, never below 0; coasting above 1.1 drops 6/s.
	[Theory]
	[InlineData("level1", 1, 0, 3, 2)]
	[InlineData("insideMars", 1, 0, 2, 9)]
	[InlineData("level1", 2, 2, 1, 1)]
	[InlineData("insideMars", 2, 2, 1, 0)]
	[InlineData("level1", 0, 1.5f, 0.05f, 1.2f)]
	public void BoostBrakeAndCoastingSetTheThrottle(string scene, int finger, float from, float seconds, float factor)
	{
		var p = Ship(scene);
		scriptPlayer.factor = from;
		if (finger > 0) Input.SetTouches(new Touch { position = finger == 1 ? At(p.boostButton) : new Vector2(640, 360), phase = TouchPhase.Stationary });
		Engine.Step((int)(seconds * 60));
		Assert.Equal(factor, scriptPlayer.factor, 2);
	}

	[Fact]
	public void HudTapsToggleHyperspaceMenuMapViewAndPause()
	{
		var p = Ship();
		p.pauseButton.pixelInset = new Rect(600, 650, 50, 50);
		Touch(At(p.boostButton), TouchPhase.Ended, 2);
		Assert.True(scriptPlayer.hyperOn);
		scriptPlayer.hyperOn = false;
		Engine.Tap(p.menuButton);
		Assert.True(p.menu);
		Touch(new Vector2(30, 520), TouchPhase.Ended);
		Assert.True(scriptPlayer.mostrarMenu);
		Engine.Step(60);
		Assert.True(p.map.activeSelf);
		Assert.Contains(GUI.screen, d => d.text == "Map");
		Touch(At(p.vistasScript.vistas), TouchPhase.Ended);
		Assert.Equal(2, scriptVistas.contador);
		Touch(At(p.pauseButton), TouchPhase.Ended);
		Assert.True(scriptHealth.mostrarMenu);
	}

	[Fact]
	public void DoubleTapOnEmptyScreenTogglesLandingModeOnPlanets()
	{
		Ship("insideMars");
		Touch(new Vector2(640, 360), TouchPhase.Ended, 2);
		Assert.True(scriptPlayer.canLand);
	}

	[Fact]
	public void HyperspaceTurnsTowardThePickedPlanetAndSpeedsUp()
	{
		var p = Ship();
		var mars = new GameObject("Mars");
		mars.transform.position = new Vector3(5000, 0, 0);
		scriptPlayer.planetName = "Mars";
		scriptPlayer.findPlanet = true;
		Touch(At(p.boostButton), TouchPhase.Ended, 2);
		Engine.Step(240);
		Assert.True(scriptPlayer.hyperOn);
		Assert.True(scriptPlayer.factor > 2.5f);
		Assert.True(p.transform.forward.x > 0.5f);
	}

	[Fact]
	public void HyperspaceEndsWithin800OfThePlanet()
	{
		var p = Ship();
		new GameObject("Mars").transform.position = new Vector3(0, 0, 700);
		scriptPlayer.planetName = "Mars";
		scriptPlayer.hyperOn = true;
		scriptPlayer.factor = 3;
		Engine.Step();
		Assert.False(scriptPlayer.hyperOn);
		Assert.Equal("Map", scriptPlayer.planetName);
	}

	[Fact]
	public void HeldFireShootsLaserBolts()
	{
		var p = Ship();
		Input.SetTouches(new Touch { position = At(p.fireButton), phase = TouchPhase.Stationary });
		Engine.Step(30);
		Assert.NotNull(GameObject.Find("disparo1"));
	}

	[Fact]
	public void TheBeamLaserShinesOnlyWhileFireIsHeld()
	{
		PlayerPrefs.SetInt("laserChosen", 2);
		var p = Ship();
		Input.SetTouches(new Touch { position = At(p.fireButton), phase = TouchPhase.Stationary });
		Engine.Step();
		Assert.True(p.powerLaser[0].gunLine.enabled);
		Touch(At(p.fireButton), TouchPhase.Ended);
		Assert.False(p.powerLaser[0].gunLine.enabled);
		Assert.Null(GameObject.Find("disparo1"));
	}

	[Fact]
	public void TheWeaponRowSelectsMissilesAndAReleasedFireLaunchesOne()
	{
		var p = Ship();
		p.menu = true;
		Touch(new Vector2(1005, 250), TouchPhase.Ended);
		Assert.Same(p.missileText, p.fireButton.texture);
		Engine.Tap(p.fireButton);
		Assert.Equal(4, mainMenu.misiles);
		Assert.NotNull(GameObject.Find("torpedo1"));
		mainMenu.misiles = 0;
		Object.Destroy(GameObject.Find("torpedo1"));
		Engine.Tap(p.fireButton);
		Assert.Null(GameObject.Find("torpedo1"));
	}

	[Fact]
	public void MissilesLockOnAnEnemyAhead()
	{
		var p = Ship();
		p.fireButton.texture = p.missileText;
		var enemy = Block("enemigo", new Vector3(0, 0, 500), size: 20);
		Engine.Step();
		Assert.Same(enemy, scriptDisparo.target);
		Assert.Equal(Color.red, p.miraMat.color);
	}
}
