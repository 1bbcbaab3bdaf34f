/*
 * Tests scriptPlayer, the ship controller, in level1 and on planet scenes. It covers throttle,
 * turning from tilt, joystick or the editor axis, HUD touches, weapons, damage from what the ship
 * touches, landing and take-off, walking on foot with oxygen, breakdowns and their repair, and
 * rewarded bonuses. Ship builds the ship with the objects it reads, OnFoot lands it so the pilot
 * steps out, and At aims touches at a GUITexture's centre. One Engine.Step is 1/60 s unless a test
 * sets Time.deltaTime, so durations appear as seconds times 60.
 */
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
		// Statics carry over between tests. These defaults give 5 missiles, no stealth charges,
		// 100 hp and no enemies on the radar. They also give a level tilt reading, since
		// acceleration y − z = 1 matches the gDirY baseline of 1.
		mainMenu.simulator = false; mainMenu.language = 0; mainMenu.misiles = 5; mainMenu.manto = 0; mainMenu.coins = 0;
		scriptPlayer.lastLevelLoaded = null; scriptPlayer.averia1 = 0; scriptPlayer.pause = false;
		scriptPlayer.roloevivo = false; scriptPlayer.gDirY = 1; Input.acceleration = new Vector3(0, 0, -1); scriptVistas.contador = 0;
		scriptHealth.curHp = 100; Radar.enemigos = new GameObject[0]; scriptAtm.dentroAtm = false;
		wormhole.stay = false; tutorial.muestraAyuda = false; unityRemote.customEventsEnable = false;
		scriptNucleo.restaVida = 100; scriptDisparo.target = null; scriptHealth.mostrarMenu = false;
		scriptPlayer.muestraBonus = false;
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
		p.target.transform.localScale = Vector3.one * 0.01f;
		// The fire button's texture selects the weapon. laserText fires lasers, and missileText
		// launches missiles, as the missile tests set it.
		p.fireButton.texture = p.laserText;
		p.refugio = Engine.Spawn<refugioScript>("refugio").gameObject;
		p.refugio.AddComponent<Animation>();
		p.refugio.SetActive(false);
		// The on-foot controllers start disabled. Stepping out enables them and boarding disables
		// them again.
		var fps = p.gameObject.AddComponent<FPSInputController>();
		fps.enabled = false;
		p.GetComponent<CharacterMotor>().enabled = false;
		p.gameObject.AddComponent<AudioSource>();
		p.gameObject.AddComponent<SphereCollider>();
		// The kinematic Rigidbody and the colliders let contacts with the trigger blocks these
		// tests place be reported, while physics leaves the ship where the test puts it.
		p.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		// One step runs Start before the test inspects the ship.
		Engine.Step();
		return p;
	}

	// Lands in landing mode on ground (a trigger tagged suelo) at a gentle factor: the pilot steps
	// out above a solid floor.
	static scriptPlayer OnFoot(string scene = "insideMars")
	{
		var p = Ship(scene);
		p.transform.position = new Vector3(0, 2, 0);
		// The floor box is centred at y −1 with height 1, so its top is at −0.5. The gem test
		// relies on this.
		Block("floor", new Vector3(0, -1, 0)).GetComponent<BoxCollider>().size = new Vector3(300, 1, 300);
		scriptPlayer.canLand = true;
		scriptPlayer.factor = 0.2f;
		Block("suelo", p.transform.position, true, 4);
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

	/// <summary>
	/// Gives the centre of a GUITexture in screen pixels: the inset centre plus the transform
	/// position as a fraction of the screen. For inset (0, 0, 200, 200) at position 0 this is (100,
	/// 100).
	/// </summary>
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
		// peopleIn 2 selects vistasText[1] outside the simulator. The simulator keeps texture 0
		// and hides preEnemyCredits and mira, and one step later the fire and menu buttons.
		mainMenu.simulator = simulator;
		PlayerPrefs.SetFloat("peopleIn", 2);
		var credits = new GameObject("preEnemyCredits");
		var p = Ship();
		Assert.Same(p.vistasScript.vistasText[texture], p.vistasScript.vistas);
		Assert.Equal(!simulator, credits.activeSelf);
		Assert.Equal(!simulator, p.mira.activeSelf);
		Engine.Step();
		Assert.Equal(!simulator, p.fireButton.enabled && p.menuButton.enabled);
	}

	[Theory]
	[InlineData("level1", 10)]
	[InlineData("insideMars", 20)]
	public void TheShipFliesForwardAtTenOrTwentyTimesFactor(string scene, float speed)
	{
		// After 60 steps at factor 1 the ship is 10 along z in level1 and 20 on a planet. With no
		// boost or brake, a factor of 1 stays unchanged.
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
		// Source 0 tilts x by 0.5 and turns 50° in 60 steps. Source 1 holds a finger at (200, 100)
		// on a 200 by 200 joystick, 100 px right of its centre (100, 100), and turns 25°. Source 2
		// sets the editor's Horizontal axis to 1 and turns 50°.
		PlayerPrefs.SetInt("tilt", source == 1 ? 1 : 0);
		if (source == 2) Application.platform = RuntimePlatform.WindowsEditor;
		var p = Ship();
		if (source == 0) Input.acceleration = new Vector3(0.5f, 0, -1);
		Input.SetAxis("Horizontal", source == 2 ? 1 : 0);
		var joy = p.joystic.GetComponent<GUITexture>();
		joy.pixelInset = new Rect(0, 0, 200, 200);
		Input.SetTouches(new Touch { position = new Vector2(200, 100), phase = TouchPhase.Began });
		// The joystick gets its Began frame before the heading is read, so only the 60 Moved
		// frames count toward the turn.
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
		// Traces: in level1 from 0, boosting for 3 s would reach 3 but stops at 2. On Mars from 0,
		// 2 s would reach 20 but stops at 9. Braking from 2 for 1 s gives 1 in level1, and on Mars
		// 2 − 4 is held at 0. Coasting from 1.5 for 0.05 s (3 steps) loses 0.3, ending at 1.2.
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
		// A double tap ending on boost turns hyperspace on. The menu button then opens the ship
		// menu, whose entry at (30, 520) sets scriptPlayer.mostrarMenu, and 60 steps later the map
		// is active and drawn.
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
		// The view button moves from view 1 to 2, and the pause button opens the HUD's pause menu
		// through scriptHealth.mostrarMenu.
		Touch(At(p.vistasScript.vistas), TouchPhase.Ended);
		Assert.Equal(2, scriptVistas.contador);
		Touch(At(p.pauseButton), TouchPhase.Ended);
		Assert.True(scriptHealth.mostrarMenu);
	}

	// The picked planet's label shows 2 s and blanks 1 s.
	[Fact]
	public void ThePickedPlanetLabelBlinksInLevel1()
	{
		Ship();
		new GameObject("Mars").transform.position = new Vector3(0, 0, 5000);
		scriptPlayer.planetName = "Mars";
		string Label() => GUI.screen.Single(d => d.kind == "label" && d.rect.Equals(new Rect(20, 170, 170, 60))).text;
		// The label shows at 60 steps (1 s), is blank at 150 (2.5 s) and shows again at 210 (3.5
		// s), a 3 s cycle.
		Engine.Step(60);
		Assert.Equal("Mars", Label());
		Engine.Step(90);
		Assert.Equal("", Label());
		Engine.Step(60);
		Assert.Equal("Mars", Label());
	}

	[Fact]
	public void DoubleTapOnEmptyScreenTogglesLandingModeOnPlanets()
	{
		Ship("insideMars");
		// On a planet, a double tap in the empty middle of the screen sets canLand.
		Touch(new Vector2(640, 360), TouchPhase.Ended, 2);
		Assert.True(scriptPlayer.canLand);
	}

	[Fact]
	public void HyperspaceTurnsTowardThePickedPlanetAndSpeedsUp()
	{
		// Mars lies along +x while the ship faces +z. After 4 s (240 steps) in hyperspace the ship
		// has turned so that over half of its forward points along x, and factor is above 2.5.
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
		// Mars at 700 is inside 800, so a single step ends hyperspace and sets planetName to Map.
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
		// Half a second of a held fire button with the laser texture spawns a disparo1 laser.
		Input.SetTouches(new Touch { position = At(p.fireButton), phase = TouchPhase.Stationary });
		Engine.Step(30);
		Assert.NotNull(GameObject.Find("disparo1"));
	}

	[Fact]
	public void TheBeamLaserShinesOnlyWhileFireIsHeld()
	{
		// laserChosen 2 is a beam. gunLine is on while the finger stays and off once the finger
		// ends, and no disparo1 is spawned.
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
		// With the ship menu open, (1005, 250) is the missile entry. It puts missileText on the
		// fire button, and one tap launches torpedo1 and spends a missile (5 to 4). The first
		// torpedo is destroyed so Find can only see a new one, and with 0 missiles none appears.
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
		// With missileText on the fire button, an enemigo box 500 ahead on the ship's axis becomes
		// scriptDisparo.target within one step, and miraMat turns red.
		var enemy = Block("enemigo", new Vector3(0, 0, 500), size: 20);
		Engine.Step();
		Assert.Same(enemy, scriptDisparo.target);
		Assert.Equal(Color.red, p.miraMat.color);
	}

	[Fact]
	public void AGroundAheadWithinTenOnAPlanetIsACrash()
	{
		var p = Ship("insideMars");
		scriptPlayer.factor = 1;
		// On a planet, a suelo box at z 8, under 10 ahead, is a crash within one step. Factor 1
		// becomes −0.5, 5 hp are lost and the explosion shows.
		Block("suelo", new Vector3(0, 0, 8), size: 2);
		Engine.Step();
		Assert.Equal(-0.5f, scriptPlayer.factor, 2);
		Assert.Equal(95, scriptHealth.curHp);
		Assert.True(p.explosion.activeSelf);
	}

	/// <summary>
	/// A trigger at the ship's own position costs health by tag in normal mode: aguijon and barras
	/// 20, asteroide 3, and enemigo, battleship2, pez and crucero 5. In hard mode an asteroid takes
	/// all 100. The foe's restaVida is expected at −1 for enemigo, pez and crucero and at 4 for the
	/// rest.
	/// </summary>
	[Theory]
	[InlineData("aguijon", 0, 80)]
	[InlineData("barras", 0, 80)]
	[InlineData("asteroide", 0, 97)]
	[InlineData("asteroide", 1, 0)]
	[InlineData("enemigo", 0, 95)]
	[InlineData("battleship2", 0, 95)]
	[InlineData("pez", 0, 95)]
	[InlineData("crucero", 0, 95)]
	public void HitsByTagCostHealth(string tag, int mode, float hp)
	{
		PlayerPrefs.SetInt("mode", mode);
		var p = Ship();
		// The explosion is switched off first, so the assertion below sees the hit turn it on.
		p.explosion.SetActive(false);
		var foe = Block(tag, p.transform.position, true).AddComponent<scriptEnemigo>();
		foe.enabled = false;
		Engine.Step();
		Assert.Equal(hp, scriptHealth.curHp);
		Assert.True(scriptHealth.damage);
		Assert.True(p.explosion.activeSelf);
		Assert.Equal(tag is "enemigo" or "pez" or "crucero" ? -1 : 4, foe.restaVida);
	}

	[Fact]
	public void AFishOnKepler22bIsPushedAsideUnharmed()
	{
		// On insideKepler22b, a pez at the ship's position is moved off along x and costs no
		// health.
		var p = Ship("insideKepler22b");
		var fish = Block("pez", p.transform.position, true);
		Engine.Step();
		Assert.NotEqual(p.transform.position.x, fish.transform.position.x);
		Assert.Equal(100, scriptHealth.curHp);
	}

	[Fact]
	public void LandingOnTheBaseThenLeavingPaysTheFirstDepartureAndLoadsLevel1()
	{
		unityRemote.customEventsEnable = true;
		var p = Ship("insideMars");
		p.transform.position = new Vector3(0, 2, 0);
		scriptPlayer.canLand = true;
		scriptPlayer.factor = 0.25f;
		Block("base", p.transform.position, true, 4);
		Engine.Step();
		Assert.True(p.landed);
		Engine.Step(60);
		GUI.Press("Take off");
		Engine.Step(1100);
		Assert.Equal(50, mainMenu.coins);
		Assert.Equal(1, PlayerPrefs.GetInt("insideMars"));
		Assert.Equal(1, PlayerPrefs.GetInt("mensaje"));
		Assert.Contains(UnityEngine.Analytics.Analytics.events, e => e.name == "Level completed");
		Assert.Equal("level1", SceneManager.GetActiveScene().name);
		Assert.Equal("planeta", scriptPlayer.lastLevelLoaded);
	}

	[Fact]
	public void ThePilotStepsOutOnGroundAndBoardsTheCopyAgain()
	{
		// Landing on suelo leaves one playerX copy behind and hands control to the character
		// controller, FPS input and motor, with the ship's own model hidden. 660 steps (11 s)
		// later the pilot is aboard again, the copy is gone and the model shows.
		var p = OnFoot();
		Assert.True(scriptPlayer.salNave);
		Assert.Single(GameObject.FindGameObjectsWithTag("playerX"));
		Assert.True(p.GetComponent<CharacterController>().enabled);
		Assert.True(p.GetComponent<FPSInputController>().enabled);
		Assert.True(p.GetComponent<CharacterMotor>().enabled);
		Assert.False(p.Player[0].GetComponent<Renderer>().enabled);
		Engine.Step(660);
		Assert.False(scriptPlayer.salNave);
		Assert.Empty(GameObject.FindGameObjectsWithTag("playerX"));
		Assert.False(p.GetComponent<FPSInputController>().enabled);
		Assert.True(p.Player[0].GetComponent<Renderer>().enabled);
	}

	// The walk input is factor squared and capped at 1; the motor walks it at 10 per second.
	[Theory]
	[InlineData(0.5f, 2.5f)]
	[InlineData(-0.5f, -2.5f)]
	[InlineData(2, 10)]
	public void WalkingSquaresTheFactorCappedAtOne(float factor, float perSecond)
	{
		// Traces: 0.5 squared is 0.25, times 10 is 2.5 per second. −0.5 keeps its sign, giving
		// −2.5. 2 squared is 4, capped at 1, giving 10.
		var pilot = new GameObject("pilot").AddComponent<FPSInputController>();
		scriptPlayer.factor = factor;
		Engine.Step(61);
		Assert.Equal(perSecond, pilot.transform.position.z, 2);
	}

	[Fact]
	public void OxygenDrainsOnFootRefillsInTheShelterAndKillsAtZero()
	{
		var p = OnFoot();
		// Two seconds on foot read 99%, and 30 steps inside the active shelter trigger refill to
		// 100%. With the shelter gone and 0.5 s per step, 170 s pass without damage, the next 15 s
		// start it, and 25 s more bring hp to 0.
		Engine.Step(120);
		Assert.Equal("O = 099% \nGems: 0", p.O2Text.text);
		p.refugio.tag = "refugio";
		p.refugio.transform.position = p.transform.position;
		p.refugio.AddComponent<BoxCollider>().isTrigger = true;
		p.refugio.SetActive(true);
		Engine.Step(30);
		Assert.Equal("O = 100% \nGems: 0", p.O2Text.text);
		p.refugio.SetActive(false);
		Time.deltaTime = 0.5f;
		Engine.Step(340);
		Assert.False(scriptHealth.damage);
		Engine.Step(30);
		Assert.True(scriptHealth.damage);
		Engine.Step(50);
		Assert.Equal(0, scriptHealth.curHp);
	}

	[Fact]
	public void TheShelterIsBuilt300BehindTheReferencePoint()
	{
		var p = OnFoot();
		// The shelter is placed from referencia, here moved onto the ship: 300 back along z and 30
		// up. referencia is left at local zero afterwards, and (1005, 380) is that entry in the
		// ship menu.
		p.referencia.parent = p.transform;
		p.referencia.localPosition = Vector3.zero;
		p.menu = true;
		Touch(new Vector2(1005, 380), TouchPhase.Ended);
		Assert.True(p.refugio.activeSelf);
		Assert.Equal(p.transform.position.z - 300, p.refugio.transform.position.z, 2);
		Assert.Equal(p.transform.position.y + 30, p.refugio.transform.position.y, 2);
		Assert.Equal(Vector3.zero, p.referencia.localPosition);
	}

	[Fact]
	public void MineralOnFootPaysTwentyCoins()
	{
		var p = OnFoot();
		p.GetComponent<SphereCollider>().enabled = false;
		// A mineral trigger at the pilot's position pays 20 coins and is destroyed within two
		// steps. In Unity, == null is true for a destroyed object.
		var mineral = Block("mineral", p.transform.position, true);
		Engine.Step(2);
		Assert.Equal(20, mainMenu.coins);
		Assert.True(mineral == null);
	}

	[Fact]
	public void PeoplePickedUpOnGlieseSwitchTheViewTexture()
	{
		// On insideGliese, a people trigger switches the view button to vistasText[1] and enables
		// it.
		var p = Ship("insideGliese");
		Block("people", p.transform.position, true);
		Engine.Step(2);
		Assert.Same(p.vistasScript.vistasText[1], p.vistasScript.vistas);
		Assert.True(p.vistasScript.vistasText[1].enabled);
	}

	[Fact]
	public void StealthSpendsOneChargeAndLastsSixtySeconds()
	{
		// The menu entry at (1005, 315) spends the single stealth charge at once. By 130 steps the
		// ship wears materialInv and enemies are paused, and 3600 steps (60 s) later both are
		// undone.
		mainMenu.manto = 1;
		var p = Ship();
		p.menu = true;
		Touch(new Vector2(1005, 315), TouchPhase.Ended);
		Assert.Equal(0, mainMenu.manto);
		Engine.Step(130);
		Assert.Same(p.materialInv, p.Player[0].GetComponent<Renderer>().material);
		Assert.True(scriptEnemigo.pause);
		Engine.Step(3600);
		Assert.NotSame(p.materialInv, p.Player[0].GetComponent<Renderer>().material);
		Assert.False(scriptEnemigo.pause);
	}

	[Fact]
	public void TheViewButtonCyclesViewsOneToFour()
	{
		// Ship type 3 uses cockpitMaterial[2] and starts at view 1. Four taps go 2, 3, 4 and back
		// to 1, and view 3 enables camera4.
		var p = Ship(playerType: 3);
		var v = p.vistasScript;
		Assert.Same(v.cockpitMaterial[2], v.cockpit.GetComponent<MeshRenderer>().material);
		Assert.Equal(1, scriptVistas.contador);
		var seen = new int[4];
		for (int i = 0; i < 4; i++)
		{
			Touch(At(v.vistas), TouchPhase.Ended);
			seen[i] = scriptVistas.contador;
			if (i == 1) Assert.True(v.camera4.GetComponent<Camera>().enabled);
		}
		Assert.Equal(new[] { 2, 3, 4, 1 }, seen);
	}

	// Once everything is freed the view stays at 1 and its button stays hidden.
	[Fact]
	public void WithTheGameFinishedTheViewButtonStaysHidden()
	{
		Freed();
		var v = Ship().vistasScript;
		// One step after start is enough for the finished state to keep view 1 and hide the button
		// and its third texture.
		Engine.Step();
		Assert.Equal(1, scriptVistas.contador);
		Assert.False(v.vistas.enabled || v.vistasText[2].enabled);
	}

	[Fact]
	public void ResetCancelsHyperspaceAndBacksTheShipOff()
	{
		var p = Ship();
		scriptPlayer.hyperOn = true;
		scriptPlayer.factor = 10;
		// Reset drops hyperspace, sets factor to −1 and turns the particles off, all without a
		// step.
		p.Reset();
		Assert.False(scriptPlayer.hyperOn);
		Assert.Equal(-1, scriptPlayer.factor);
		Assert.False(p.particles.activeSelf);
	}

	[Fact]
	public void ABreakdownCountsDownTwentySecondsToLandThenDestroysTheShip()
	{
		// A breakdown (averia1 1) on a planet counts down 20 s, reading 19 after the first second,
		// with smoke on. After 20 more seconds hp is 0 and averia1 has moved to 2 or beyond.
		var p = Ship("insideMars");
		scriptPlayer.averia1 = 1;
		Engine.Step(60);
		Assert.Equal("Land urgently! Repair the spaceship! \n19", p.averiaText.text);
		Assert.True(p.averiaHumo.activeSelf);
		Engine.Step(1200);
		Assert.Equal(0, scriptHealth.curHp);
		Assert.True(scriptPlayer.averia1 >= 2);
	}

	// In a breakdown on foot the gem dropped 100 above lands on the ground and is picked up; with two
	// gems the robot, on the shelter's floor, leaves the shelter, homes on the parked copy of the
	// (blank) ship model and repairs it.
	[Fact]
	public void ABreakdownOnFootDropsAGemToPickUpAndTheRobotRepairsTheParkedShip()
	{
		// gema 1 means one gem is already held. Picking up the dropped one makes 2, and the robot
		// spends both, leaving 0.
		PlayerPrefs.SetInt("gema", 1);
		var p = OnFoot();
		p.GetComponent<SphereCollider>().enabled = false;
		p.gema.tag = "gema";
		// The original gema is placed far off, so only gema(Clone) lies near the pilot.
		p.gema.transform.position = new Vector3(5000, 0, 5000);
		p.gema.AddComponent<BoxCollider>();
		p.gema.AddComponent<SphereCollider>().isTrigger = true;
		p.gema.GetComponent<SphereCollider>().radius = 2;
		p.gema.AddComponent<Rigidbody>();
		scriptPlayer.averia1 = 3;
		Engine.Step(330);
		var gem = GameObject.Find("gema(Clone)");
		// The floor's top is at y −0.5 (see OnFoot), so the clone's unit BoxCollider rests with
		// its centre at y 0.
		Assert.Equal(0, gem.transform.position.y, 0.05f);
		p.transform.position = gem.transform.position + Vector3.up;
		Engine.Step(2);
		Assert.True(gem == null);
		Assert.Equal(2, PlayerPrefs.GetInt("gema"));
		var robot = Engine.Spawn<ea>("robot");
		robot.tag = "robot";
		robot.ScriptP = p;
		robot.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		robot.gameObject.AddComponent<AudioSource>();
		robot.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		// The robot's referencia is 1 above the pilot's spot at x −30. With the pilot there, one
		// step starts the repair, unparents the robot from refugio and uses both gems. 1800 steps
		// (30 s) clear averia1 and the smoke and put the robot back under refugio.
		robot.referencia.position = new Vector3(-30, 1, 0);
		robot.transform.parent = robot.refugio = new GameObject("refugio").transform;
		p.transform.position = new Vector3(-30, 0, 0);
		Engine.Step();
		Assert.True(robot.reparar);
		Assert.Null(robot.transform.parent);
		Assert.Equal(0, PlayerPrefs.GetInt("gema"));
		Engine.Step(1800);
		Assert.Equal(0, scriptPlayer.averia1);
		Assert.False(p.averiaHumo.activeSelf);
		Assert.Same(robot.refugio, robot.transform.parent);
	}

	// After the first departure the bonus screen offers a rewarded video: 50, or 1000 on Neptune.
	[Theory]
	[InlineData("insideMars", true, 50)]
	[InlineData("insideNeptune", true, 1000)]
	[InlineData("insideMars", false, 0)]
	public void TheBonusVideoPaysItsReward(string scene, bool adReady, int coins)
	{
		// isInitialized decides whether a video is available. When it is, pressing video[0] shows
		// rewardedVideo and pays 50, or 1000 on insideNeptune. When it is not, No videos available
		// is drawn and nothing is paid.
		UnityEngine.Advertisements.Advertisement.isInitialized = adReady;
		Ship(scene);
		scriptPlayer.muestraBonus = true;
		GUI.Press("video[0]");
		Engine.Step(70);
		Assert.Equal(coins, mainMenu.coins);
		Assert.Equal(adReady, UnityEngine.Advertisements.Advertisement.shows.Contains("rewardedVideo"));
		Assert.Equal(!adReady, GUI.screen.Any(d => d.text == "No videos available"));
	}

	[Fact]
	public void PauseHidesTheHudAndResumingRestoresIt()
	{
		var p = Ship();
		// Pause hides the boost, fire, menu and view buttons within a step, and unpausing shows
		// the three control buttons again.
		scriptPlayer.pause = true;
		Engine.Step();
		Assert.False(p.boostButton.enabled || p.fireButton.enabled || p.menuButton.enabled);
		Assert.False(p.vistasScript.vistas.enabled);
		scriptPlayer.pause = false;
		Engine.Step();
		Assert.True(p.boostButton.enabled && p.fireButton.enabled && p.menuButton.enabled);
	}
}
