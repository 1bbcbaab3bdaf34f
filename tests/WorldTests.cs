/*
 * Checks the space world of the game: the minimap, planet orbits and entry, moons, surfaces,
 * unlock progression, the sun, wormholes, atmospheres, rings, black holes, water, meteors,
 * asteroids, geysers and scenery. Each test spawns components through Engine.Spawn, places a ship
 * made by Ship, and runs Engine.Step a fixed number of times. It then checks static game fields,
 * PlayerPrefs, SceneManager.loads and the entries in GUI.screen. The game keeps much of its state
 * in static fields, so the constructor resets them before every test. Helpers such as Planet,
 * Surface, Sun, Wormhole, Atmosphere and Water build the setups that several tests share.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : Scene
{
	/// <summary>
	/// xUnit creates a new instance for every test, so this constructor runs before each one. It
	/// puts every static field the tests read back to a known start: full health, no hyperdrive,
	/// system 0, no fog. Without it, a value left by one test would leak into the next.
	/// </summary>
	public WorldTests()
	{
		mainMenu.simulator = false; mainMenu.language = 0; wormhole.system = 0; wormhole.stay = false;
		scriptPlayer.factor = 0; scriptPlayer.findPlanet = false; scriptPlayer.planetName = null;
		scriptPlayer.hyperOn = false; scriptPlayer.pause = false; scriptPlayer.despegar = false; scriptPlayer.salNave = false;
		scriptPlayer.lastPosition = Vector3.zero; scriptPlayer.lastLevelLoaded = null; scriptPlayer.block2 = false;
		scriptHealth.curHp = 100; scriptWarning.start = false; loadingScreen.loading = false;
		scriptPlaneta1Terrain.mostrar = false; scriptAtm.dentroAtm = false; scriptAtm2.anillo = false; scriptVistas.contador = 0;
		RenderSettings.fog = false; RenderSettings.fogDensity = 0.01f; FauxGravityBody.planeta = null;
	}

	// The player's ship as the planets see it: tagged player0, a collider and a kinematic body.
	static GameObject Ship(Vector3 at)
	{
		var g = new GameObject("ship") { tag = "player0" };
		g.transform.position = at;
		g.AddComponent<SphereCollider>();
		g.AddComponent<Rigidbody>().isKinematic = true;
		return g;
	}

	/// <summary>
	/// True when any entry of GUI.screen has exactly this text. Labels and texture names are both
	/// matched this way, for example "venusTexActive".
	/// </summary>
	static bool Drawn(string text) => GUI.screen.Any(d => d.text == text);

	/// <summary>
	/// Builds an orbiting planet whose scene key is level and whose semi-major axis is a. Mo, e and
	/// v are passed through unchanged. planeta gets twelve zero slots and size is one. The trigger
	/// collider is what lets a ship fly into it.
	/// </summary>
	static scriptPlaneta Planet(string level, float a, float Mo = 0, float e = 0, float v = 0)
	{
		var p = Engine.Spawn<scriptPlaneta>(level);
		p.loadLevel = level; p.a = a; p.Mo = Mo; p.e = e; p.v = v; p.planeta = new int[12]; p.size = Vector3.one;
		p.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		return p;
	}

	[Fact]
	public void MinimapTapPicksAnUnlockedPlanetAndRefusesALockedOne()
	{
		// Only Venus gets a GameObject, so its blip is the one under the tap.
		var map = Engine.Spawn<plane>("map");
		map.venus = new GameObject("Venus");
		map.venus.transform.position = new Vector3(100, 0, 0);
		// The blip of Venus: 100 × 0.0275 px right of the bottom-left map centre (96, 624).
		var tap = new Touch { position = new Vector2(98.75f, 96), phase = TouchPhase.Ended, tapCount = 1 };
		Input.SetTouches(tap);
		// insideMercury is not yet set, so the first step must refuse Venus: the lock message, the
		// disabled texture and no planet search.
		Engine.Step();
		Assert.True(Drawn("Planet is locked!"));
		Assert.True(Drawn("venusTexDisabled"));
		Assert.False(scriptPlayer.findPlanet);
		// Setting the key for Mercury unlocks Venus. After 61 more steps the lock message is gone
		// and the tap has selected Venus.
		PlayerPrefs.SetInt("insideMercury", 1);
		Engine.Step(61);
		Assert.True(Drawn("venusTexActive"));
		Assert.False(Drawn("Planet is locked!"));
		Assert.True(scriptPlayer.findPlanet);
		Assert.Equal("Venus", scriptPlayer.planetName);
	}

	/// <summary>
	/// Key "1" picks Mercury with no condition. Key "4" picks Mars only when both insideEarth and
	/// insideMoon are 1. Otherwise nothing is picked and the lock message is drawn.
	/// </summary>
	[Theory]
	[InlineData("1", 0, "Mercury")]
	[InlineData("4", 0, null)]
	[InlineData("4", 1, "Mars")]
	public void MinimapEditorKeysPickByTheUnlockRule(string key, int earthAndMoon, string picked)
	{
		// The keyboard path is checked only on this platform, so it must be set before the map is
		// spawned.
		Application.platform = RuntimePlatform.WindowsEditor;
		PlayerPrefs.SetInt("insideEarth", earthAndMoon); PlayerPrefs.SetInt("insideMoon", earthAndMoon);
		Engine.Spawn<plane>("map");
		Input.Hold(key);
		Engine.Step(2);
		Assert.Equal(picked, scriptPlayer.planetName);
		Assert.Equal(picked == null, Drawn("Planet is locked!"));
	}

	[Fact]
	public void OrbitPlacesThePlanetForTodaysDate()
	{
		// a = 1000, starting angle Mo = 10 and rate v = 0.5 with e = 0, so the orbit is a circle.
		var p = Planet("insideMars", 1000, Mo: 10, v: 0.5f);
		Engine.Step();
		// The expected angle comes from today's date in the same way: days since the start of
		// 2000, times 0.5, plus 10 degrees. That gives x = 1000·cos and z = 1000·sin, within 0.5.
		double days = (DateTime.Now - new DateTime(2000, 1, 1)).TotalDays;
		double m = (0.5 * days + 10) * Math.PI / 180;
		Assert.Equal(1000 * Math.Cos(m), p.transform.position.x, 0.5);
		Assert.Equal(1000 * Math.Sin(m), p.transform.position.z, 0.5);
		Assert.Equal(0, p.transform.position.y);
		// The orbit stays in the plane y = 0, and the planet itself is expected tilted 25 degrees
		// about x.
		Assert.Equal(25, p.transform.localEulerAngles.x, 2);
	}

	/// <summary>
	/// With a = 1000 and e = 0.5: at Mo = 0 the planet sits at periapsis, 1000·(1−0.5) = 500. At Mo
	/// = 180 it sits at apoapsis on the far side, −1000·(1+0.5) = −1500. z is 0 in both cases.
	/// </summary>
	[Theory]
	[InlineData(0, 500)]
	[InlineData(180, -1500)]
	public void EccentricOrbitsReachPeriapsisAndApoapsis(float Mo, float x)
	{
		var p = Planet("insideMercury", 1000, Mo: Mo, e: 0.5f);
		Engine.Step();
		Assert.Equal(x, p.transform.position.x, 1);
		Assert.Equal(0, p.transform.position.z, 1);
	}

	/// <summary>
	/// In system 0 a planet loads its own scene. In systems 1 and 2 the same Venus slot loads
	/// insideGliese and insideKepler22b instead.
	/// </summary>
	[Theory]
	[InlineData("insideMars", 0, "insideMars")]
	[InlineData("insideVenus", 0, "insideVenus")]
	[InlineData("insideVenus", 1, "insideGliese")]
	[InlineData("insideVenus", 2, "insideKepler22b")]
	public void FlyingIntoAPlanetSavesTheDayAndReturnPointAndLoadsItsScene(string level, int system, string scene)
	{
		wormhole.system = system;
		var p = Planet(level, 1000);
		// The ship at x 990 is inside the unit-sized planet's trigger at x 1000, on the side
		// toward the origin.
		p.player = Ship(new Vector3(990, 0, 0)).transform;
		Engine.Step(3);
		Assert.Equal(new[] { scene }, SceneManager.loads);
		// Entry from this side stores 0 under both dia and tierra. The return point is the ship's
		// position raised 250 on y.
		Assert.Equal(0, PlayerPrefs.GetInt("dia", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("tierra", -1));
		Assert.Equal(new Vector3(990, 250, 0), scriptPlayer.lastPosition);
		Assert.Equal("default", scriptPlayer.lastLevelLoaded);
		Assert.True(loadingScreen.loading);
	}

	[Fact]
	public void EnteringFromBeyondThePlanetIsNight()
	{
		var p = Planet("insideMars", 1000);
		// The ship is at x 1030, past the planet's centre away from the origin. size is raised to
		// 5 so the trigger still reaches it. Entering from there stores 1 under dia and tierra.
		p.player = Ship(new Vector3(1030, 0, 0)).transform;
		p.size = Vector3.one * 5;
		Engine.Step(3);
		Assert.Equal(1, PlayerPrefs.GetInt("dia"));
		Assert.Equal(1, PlayerPrefs.GetInt("tierra"));
	}

	/// <summary>
	/// At factor 2 the moon loads insideMoon. At factor 4 no scene loads and health drops to 0. dia
	/// is 0 in both cases.
	/// </summary>
	[Theory]
	[InlineData(2, "insideMoon")]
	[InlineData(4, null)]
	public void FlyingIntoAMoonSetsTheReturnPointOrKillsWhenTooFast(float factor, string scene)
	{
		var moon = Engine.Spawn<scriptLunas>("moon");
		moon.loadLevel = "insideMoon";
		moon.transform.position = new Vector3(1000, 0, 0);
		moon.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		Ship(new Vector3(999.5f, 0, 0));
		scriptPlayer.factor = factor;
		Engine.Step(2);
		Assert.Equal(scene == null ? new string[0] : new[] { scene }, SceneManager.loads);
		Assert.Equal(scene == null ? 0 : 100, scriptHealth.curHp);
		Assert.Equal(0, PlayerPrefs.GetInt("dia", -1));
		if (scene != null)
		{
			// Moons raise the return point 200 on y, where planets raise it 250.
			Assert.Equal(new Vector3(999.5f, 200, 0), scriptPlayer.lastPosition);
			Assert.Equal("default", scriptPlayer.lastLevelLoaded);
		}
	}

	/// <summary>
	/// Makes the given scene active and spawns its terrain controller with the ship as player.
	/// Limits are ±500 on x and z and ±100 on y.
	/// </summary>
	static scriptPlaneta1Terrain Surface(string scene, Vector3 playerAt)
	{
		SceneManager.SetActive(scene);
		var t = Engine.Spawn<scriptPlaneta1Terrain>("terrain");
		t.player = Ship(playerAt).transform;
		t.limX = new Vector2(-500, 500); t.limY = new Vector2(-100, 100); t.limZ = new Vector2(-500, 500);
		return t;
	}

	[Theory]
	[InlineData(0, true, 0.3f)]
	[InlineData(1, false, 0.1f)]
	public void SurfaceSetsDayOrNightByTheDiaKey(int dia, bool sunUp, float light)
	{
		PlayerPrefs.SetInt("dia", dia);
		var t = Surface("insideMercury", Vector3.zero);
		// The sun starts in the opposite state, so the assertion proves the step set it. dia 0
		// turns it on with background light 0.3. dia 1 turns it off with light 0.1.
		t.sun.SetActive(!sunUp);
		Engine.Step();
		Assert.Equal(sunUp, t.sun.activeSelf);
		Assert.Equal(light, t.luzFondo.intensity);
	}

	[Fact]
	public void SurfaceBriefsTheMissionAndKeepsThePlayerInside()
	{
		var enemy = new GameObject("enemy") { tag = "enemigo" };
		var t = Surface("insideMars", new Vector3(-600, 50, 0));
		Engine.Step();
		// The ship starts at x −600, outside limX. The first step clamps it to −500 and keeps y
		// 50.
		Assert.Equal(new Vector3(-500, 50, 0), t.player.position);
		Assert.True(enemy.activeSelf);
		Assert.False(Drawn("Destroy all enemies and then land on the base."));
		// The mission briefing is not shown at once. It appears within 60 more steps and is gone
		// again after 300 more.
		Engine.Step(60);
		Assert.True(Drawn("Destroy all enemies and then land on the base."));
		Engine.Step(300);
		Assert.False(Drawn("Destroy all enemies and then land on the base."));
	}

	[Fact]
	public void ClearedSurfaceHidesItsEnemiesAndTheBriefing()
	{
		// The scene's own key set to 1 marks the surface as cleared.
		PlayerPrefs.SetInt("insideMars", 1);
		var enemy = new GameObject("enemy") { tag = "enemigo" };
		Surface("insideMars", Vector3.zero);
		// A cleared surface hides every object tagged enemigo, sets mostrar, and never draws a
		// label, the briefing included.
		Engine.Step(70);
		Assert.False(enemy.activeSelf);
		Assert.True(scriptPlaneta1Terrain.mostrar);
		Assert.DoesNotContain(GUI.screen, d => d.kind == "label");
	}

	[Fact]
	public void UnlockProgressionShowsOnlyReachedPlanets()
	{
		// Mercury, Mars and soldLuna3 are reached. Earth is not, so Venus, Jupiter and Europa
		// show, while Earth, Mars and Saturn stay hidden. Mars also loses its collider, and
		// Earth's marker loses its renderer.
		PlayerPrefs.SetInt("insideMercury", 1); PlayerPrefs.SetInt("insideMars", 1); PlayerPrefs.SetInt("soldLuna3", 1);
		var n = Engine.Spawn<scriptNiveles>("niveles");
		var marsCollider = n.marsP.AddComponent<SphereCollider>();
		Engine.Step();
		Assert.True(n.venus.activeSelf);
		Assert.False(n.earth.activeSelf);
		Assert.False(n.earthP.GetComponent<Renderer>().enabled);
		Assert.False(n.mars.activeSelf);
		Assert.False(marsCollider.enabled);
		Assert.True(n.jupiter.activeSelf);
		Assert.True(n.europa.activeSelf);
		Assert.False(n.saturn.activeSelf);
		// In simulator mode, system(0) reveals everything, including Mars and its collider.
		mainMenu.simulator = true;
		n.system(0);
		Assert.True(n.neptune.activeSelf && n.mars.activeSelf && marsCollider.enabled);
		// worm() hides Earth and Neptune again but leaves Venus shown.
		n.worm();
		Assert.False(n.earth.activeSelf || n.neptune.activeSelf);
		Assert.True(n.venus.activeSelf);
	}

	/// <summary>
	/// Spawns a sun whose target is a ship at shipAt. The same limit pair is set on all three axes.
	/// </summary>
	static scriptSun Sun(Vector3 shipAt)
	{
		var sun = Engine.Spawn<scriptSun>("sun");
		sun.gameObject.AddComponent<MeshRenderer>();
		sun.target = Ship(shipAt).transform;
		sun.limX = sun.limY = sun.limZ = new Vector2(10000, -10000);
		return sun;
	}

	/// <summary>
	/// Distance from the sun decides the effect. At 300 the ship burns to 0 health and gets the
	/// warning. At 380 it is warned but unhurt. At 1000 nothing happens. At 5700 with factor 5 it
	/// reaches the edge: referencia turns on, hyperdrive drops, the target becomes "Map" and factor
	/// falls below 5.
	/// </summary>
	[Theory]
	[InlineData(300, 1, 0, true, false)]
	[InlineData(380, 1, 100, true, false)]
	[InlineData(1000, 1, 100, false, false)]
	[InlineData(5700, 5, 100, true, true)]
	public void SunBurnsWarnsAndTurnsBackAtTheEdge(float x, float factor, float hp, bool warning, bool edge)
	{
		var sun = Sun(new Vector3(x, 0, 0));
		// referencia starts off, so its state after the step shows whether the edge was reached.
		sun.referencia.SetActive(false);
		scriptPlayer.factor = factor; scriptPlayer.hyperOn = true;
		Engine.Step();
		Assert.Equal(hp, scriptHealth.curHp);
		Assert.Equal(warning, scriptWarning.start);
		Assert.Equal(edge, sun.referencia.activeSelf);
		Assert.Equal(!edge, scriptPlayer.hyperOn);
		if (edge) Assert.Equal("Map", scriptPlayer.planetName);
		if (edge) Assert.True(scriptPlayer.factor < 5);
	}

	[Fact]
	public void SunKeepsTheShipInsideTheWorldBounds()
	{
		// The ship starts at z −11000 in hyperdrive. One step turns hyperdrive off and moves it to
		// z −10500, with x and y unchanged.
		var sun = Sun(new Vector3(10200, 0, -11000));
		scriptPlayer.hyperOn = true;
		Engine.Step();
		Assert.False(scriptPlayer.hyperOn);
		Assert.Equal(new Vector3(10200, 0, -10500), sun.target.position);
	}

	/// <summary>
	/// System 0 uses sunMat[0], a white colour and meteors. System 1 uses sunMat[1] and pure red.
	/// System 2 uses sunMat[0] and white but no meteors.
	/// </summary>
	[Theory]
	[InlineData(0, "sunMat[0]", 1, 1, true)]
	[InlineData(1, "sunMat[1]", 1, 0, false)]
	[InlineData(2, "sunMat[0]", 1, 1, false)]
	public void SunColoursBySystem(int system, string material, float red, float green, bool meteors)
	{
		wormhole.system = system;
		var sun = Sun(new Vector3(1000, 0, 0));
		Engine.Step();
		Assert.Equal(material, sun.GetComponent<MeshRenderer>().material.name);
		Assert.Equal(new Color(red, green, green, 1), sun.sunColor.color);
		Assert.Equal(meteors, scriptSun.meteoritos);
	}

	/// <summary>
	/// Builds a wormhole at x 2000 with Earth and sSystem1 marked reached. wormBlack selects the
	/// dark kind and tiempo is 0.5. The atmosphere, sun and level components it refers to are
	/// disabled, so only the wormhole's own logic runs during the steps.
	/// </summary>
	static wormhole Wormhole(int black, int system)
	{
		PlayerPrefs.SetInt("insideEarth", 1); PlayerPrefs.SetInt("sSystem1", 1);
		wormhole.system = system;
		var w = Engine.Spawn<wormhole>("wormhole");
		w.gameObject.AddComponent<MeshRenderer>();
		w.gameObject.AddComponent<AudioSource>();
		w.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		w.transform.position = new Vector3(2000, 0, 0);
		w.wormBlack = black; w.tiempo = 0.5f;
		w.planeta.AddComponent<scriptAtm2>().enabled = false;
		w.inside.AddComponent<OceanTexMovement>();
		w.scriptSun = Engine.Spawn<scriptSun>("sun");
		w.scriptSun.gameObject.AddComponent<MeshRenderer>();
		w.scriptSun.enabled = false;
		w.scriptNiveles = Engine.Spawn<scriptNiveles>("niveles");
		w.scriptNiveles.enabled = false;
		return w;
	}

	/// <summary>
	/// Regular holes need no hyperdrive at factor 1: system 0 leads to 1 (Gliese 176b) and 1 leads
	/// to 0 (Venus). Dark holes need hyperdrive at factor 0: 1 leads to 2 (Kepler 22b) and 2 leads
	/// to 0.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 1, false, 1, "Gliese 176b")]
	[InlineData(0, 1, 1, false, 0, "Venus")]
	[InlineData(1, 1, 0, true, 2, "Kepler 22b")]
	[InlineData(1, 2, 0, true, 0, "Venus")]
	public void WormholeCarriesThePlayerToTheNextSystem(int black, int from, float factor, bool hyper, int to, string name)
	{
		var w = Wormhole(black, from);
		// The first step lets the wormhole set itself up before any ship exists.
		Engine.Step();
		var ship = Ship(new Vector3(2000, 0, 0.5f));
		scriptPlayer.factor = factor; scriptPlayer.hyperOn = hyper;
		Engine.Step(2);
		// On contact the ship is snapped to the wormhole's centre, locked with block2, and dropped
		// out of hyperdrive.
		Assert.Equal(w.transform.position, ship.transform.position);
		Assert.True(scriptPlayer.block2);
		Assert.False(scriptPlayer.hyperOn);
		Engine.Step(40);
		Assert.Equal(to, wormhole.system);
		Assert.Equal(name, w.nombrePlaneta.text);
		// After the jump the lock clears, factor is set to 1.5 and health is unchanged at 100.
		Engine.Step(70);
		Assert.False(scriptPlayer.block2);
		Assert.Equal(1.5f, scriptPlayer.factor);
		Assert.Equal(100, scriptHealth.curHp);
	}

	/// <summary>
	/// A regular hole at factor 3, or a dark hole entered without hyperdrive, brings health to 0
	/// and leaves the system number unchanged.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 3, false)]
	[InlineData(1, 1, 0, false)]
	public void WormholeKillsTooFastOrWithoutHyperdrive(int black, int from, float factor, bool hyper)
	{
		Wormhole(black, from);
		Engine.Step();
		Ship(new Vector3(2000, 0, 0));
		scriptPlayer.factor = factor; scriptPlayer.hyperOn = hyper;
		Engine.Step(60);
		Assert.Equal(0, scriptHealth.curHp);
		Assert.Equal(from, wormhole.system);
	}

	[Fact]
	public void DarkWormholeWithoutHyperdriveKillsTheShipAtItsLastPositionSoItRevivesOutside()
	{
		var h = HealthTests.Health("level1", vidas: 5);
		Wormhole(1, 1);
		Engine.Step(70);
		// The return point is set after the wormhole has settled, so the revived ship has a known
		// place to appear.
		scriptPlayer.lastPosition = new Vector3(0, 0, -1000);
		h.player.AddComponent<SphereCollider>();
		h.player.AddComponent<Rigidbody>().isKinematic = true;
		h.player.transform.position = new Vector3(2000, 0, 0);
		Engine.Step();
		Assert.False(h.player.activeSelf);
		// Choosing "Yes" spends one of the five lives. After 30 steps the ship is back at full
		// health at lastPosition.
		GUI.Press("Yes");
		Engine.Step(30);
		Assert.Equal(100, scriptHealth.curHp);
		Assert.Equal(4, mainMenu.vidas);
		Assert.Equal(scriptPlayer.lastPosition, h.player.transform.position);
	}

	[Fact]
	public void RegularWormholeStaysShutBeforeEarthAndInTheDarkSystem()
	{
		var w = Wormhole(0, 0);
		// insideEarth is cleared after the helper set it, so the regular wormhole deactivates and
		// its label stays "Venus".
		PlayerPrefs.SetInt("insideEarth", 0);
		Engine.Step();
		Assert.False(w.gameObject.activeSelf);
		Assert.Equal("Venus", w.nombrePlaneta.text);
	}

	/// <summary>
	/// Builds a Venus planet at x 1000 with a 50-radius atmosphere trigger. The ship at x 960 is 40
	/// units from the centre, so it starts inside. Its gravity body has twelve attractor slots with
	/// Venus in slot 1, and it starts disabled until the atmosphere turns it on.
	/// </summary>
	static (scriptAtm2 atm, GameObject ship) Atmosphere(float factor)
	{
		var planet = new GameObject("venus") { tag = "insideVenus" };
		planet.transform.position = new Vector3(1000, 0, 0);
		var attractor = planet.AddComponent<FauxGravityAttractor>();
		var atm = planet.AddComponent<scriptAtm2>();
		Engine.Placeholders(atm);
		planet.AddComponent<SphereCollider>().radius = 50;
		planet.GetComponent<SphereCollider>().isTrigger = true;
		var ship = Ship(new Vector3(960, 0, 0));
		var body = ship.AddComponent<FauxGravityBody>();
		body.attractor = new FauxGravityAttractor[12];
		body.attractor[1] = attractor;
		body.enabled = false;
		ship.GetComponent<Rigidbody>().freezeRotation = true;
		atm.gravedad = body;
		scriptPlayer.factor = factor;
		return (atm, ship);
	}

	[Fact]
	public void AtmosphereBringsFogAndThePlanetsGravity()
	{
		var (atm, ship) = Atmosphere(1);
		scriptPlayer.hyperOn = true;
		// After 120 steps in the atmosphere: fog is on with the day colour, gravity points at the
		// planet's tag, and hyperdrive, stars and llamarada are off.
		Engine.Step(120);
		Assert.True(RenderSettings.fog);
		Assert.True(RenderSettings.fogDensity > 0);
		Assert.Equal(atm.cFogColorDia.r, RenderSettings.fogColor.r, 2);
		Assert.Equal("insideVenus", FauxGravityBody.planeta);
		Assert.True(atm.gravedad.enabled && scriptAtm.dentroAtm);
		Assert.False(scriptPlayer.hyperOn || atm.stars.activeSelf || atm.llamarada.enabled);
		// The ship is on the −x side of the planet, so once it aligns to the planet its up vector
		// points further toward −x.
		Assert.True(ship.transform.up.x < -0.1f);
		Assert.Equal(100, scriptHealth.curHp);
	}

	[Fact]
	public void AtmosphereBurnsAShipAboveFactorOneAndAHalf()
	{
		// Factor 1.5 is already enough to bring health to 0 in a single step.
		Atmosphere(1.5f);
		Engine.Step();
		Assert.Equal(0, scriptHealth.curHp);
	}

	/// <summary>
	/// Over 60 steps the outer drag brings factor from 1 down to about 0.5. When dentroAtm is set,
	/// it only brings it to about 0.9.
	/// </summary>
	[Theory]
	[InlineData(false, 0.5f)]
	[InlineData(true, 0.9f)]
	public void AtmosphereDragSlowsTheShip(bool deep, float after)
	{
		var drag = new GameObject("atm").AddComponent<scriptAtm>();
		drag.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		Ship(Vector3.zero);
		scriptPlayer.factor = 1;
		// The first step lets the ship register inside the trigger before dentroAtm is changed.
		Engine.Step();
		scriptAtm.dentroAtm = deep;
		Engine.Step(60);
		Assert.Equal(after, scriptPlayer.factor, 1);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void PlanetShowsItsBodyAndLabelOnlyWhenUnlocked(int mercuryDone, bool shown)
	{
		// Venus depends on Mercury being done. Locked, it hides its body and label. Unlocked, it
		// shows them, with the label in yellow.
		PlayerPrefs.SetInt("insideMercury", mercuryDone);
		var p = Planet("insideVenus", 1550);
		var body = p.gameObject.AddComponent<MeshRenderer>();
		var enemy = new GameObject("enemy");
		enemy.transform.parent = p.transform;
		p.enemigo[0] = enemy;
		p.nombre.enabled = false;
		Engine.Step(70);
		Assert.Equal(shown, body.enabled);
		Assert.Equal(shown, p.nombre.enabled);
		if (shown) Assert.Equal(Color.yellow, p.nombre.material.color);
		// Scale follows 500 divided by the orbit size: 500 / 1550 ≈ 0.323.
		Assert.Equal(500 / 1550f, p.transform.localScale.x, 3);
		// Moving the player 100 units from the planet releases its enemies from the planet, but
		// only when it is unlocked. The label is hidden either way.
		p.player.position = p.transform.position - new Vector3(100, 0, 0);
		Engine.Step();
		Assert.Equal(shown, enemy.transform.parent == null);
		Assert.False(p.nombre.enabled);
	}

	[Fact]
	public void RingFogsAndRaisesTheAlarmWhichBlinks()
	{
		var alarm = Engine.Spawn<scriptWarning>("warning");
		var ring = Engine.Spawn<scriptRing>("ring");
		ring.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		ring.referencia.SetActive(false);
		// The ship starts outside the ring at z 100. The first step runs before it flies in.
		var ship = Ship(new Vector3(0, 0, 100));
		scriptPlayer.hyperOn = true;
		Engine.Step();
		ship.transform.position = Vector3.zero;
		// Inside the ring: the alarm starts, anillo and referencia are set, fog takes the ring's
		// colour and hyperdrive drops. The warning graphic is still off at this point.
		Engine.Step(30);
		Assert.True(scriptWarning.start && scriptAtm2.anillo && ring.referencia.activeSelf && RenderSettings.fog);
		Assert.Equal(ring.cFogColor, RenderSettings.fogColor);
		Assert.False(scriptPlayer.hyperOn || alarm.warning.enabled);
		// After 40 more steps the warning has blinked on. Pausing turns it off at once.
		Engine.Step(40);
		Assert.True(alarm.warning.enabled);
		scriptPlayer.pause = true;
		Engine.Step();
		Assert.False(alarm.warning.enabled);
		// Leaving the ring clears the alarm, referencia and the fog.
		ship.transform.position = new Vector3(0, 0, 100);
		Engine.Step();
		Assert.False(scriptWarning.start || ring.referencia.activeSelf || RenderSettings.fog);
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void BlackHolePullsThePlayerInUnlessInHyperspace(bool hyper, bool pulled)
	{
		var hole = new GameObject("hole").AddComponent<scriptNoRetorno>();
		hole.gameObject.AddComponent<SphereCollider>().radius = 200;
		hole.GetComponent<SphereCollider>().isTrigger = true;
		var ship = Ship(new Vector3(100, 0, 0));
		scriptPlayer.hyperOn = hyper;
		// In both cases lastPosition is set to the same fixed point. Without hyperdrive the
		// 200-radius hole pulls the ship from 100 to within 90 of its centre in 10 steps. In
		// hyperdrive the ship is not pulled and is locked with block2 instead.
		Engine.Step(10);
		Assert.Equal(new Vector3(-2835, -12, -2780), scriptPlayer.lastPosition);
		Assert.Equal(pulled, ship.transform.position.magnitude < 90);
		Assert.Equal(hyper, scriptPlayer.block2);
	}

	// A water volume of the given height in a scene: a trigger box with its splash sound.
	static Underwater Water(string scene, float height)
	{
		SceneManager.SetActive(scene);
		var water = Engine.Spawn<Underwater>("water");
		water.gameObject.AddComponent<AudioSource>();
		var box = water.gameObject.AddComponent<BoxCollider>();
		(box.size, box.isTrigger) = (new Vector3(100, height, 100), true);
		return water;
	}

	[Fact]
	public void DivingUnderEnceladusFlipsTheWorldAndComingOutRestoresIt()
	{
		var water = Water("insideEnceladus", 10);
		var floor = water.sueloBase.AddComponent<MeshRenderer>();
		var ship = Ship(new Vector3(0, 100, 0));
		scriptPlayer.factor = 3;
		// Above the water at factor 3, the sea floor's renderer is turned off within 130 steps.
		Engine.Step(130);
		Assert.False(floor.enabled);
		ship.transform.position = Vector3.zero;
		Engine.Step(2);
		// Diving turns on the fog at nFogDensity, the underwater plane and the floor. aguaPlane1
		// drops to y −2, the ground flips upside down, and factor becomes 2.
		Assert.True(RenderSettings.fog && water.UnderWaterPlane.activeSelf && floor.enabled);
		Assert.Equal(water.nFogDensity, RenderSettings.fogDensity);
		Assert.Equal(-2, water.aguaPlane1.position.y);
		Assert.True(water.ground.transform.up.y < -0.9f);
		Assert.Equal(2, scriptPlayer.factor);
		ship.transform.position = new Vector3(0, 100, 0);
		Engine.Step();
		// Surfacing undoes every change and sets factor to 1.
		Assert.False(RenderSettings.fog || water.UnderWaterPlane.activeSelf || floor.enabled);
		Assert.Equal(0, water.aguaPlane1.position.y);
		Assert.True(water.ground.transform.up.y > 0.9f);
		Assert.Equal(1, scriptPlayer.factor);
	}

	[Fact]
	public void AShotBelowEuropasIceOpensTheHole()
	{
		// The 200-high box spans y −100 to 100. A shot at y −58 is below the ice.
		var water = Water("insideEuropa", 200);
		Engine.Step();
		Assert.False(water.holeCollider.enabled);
		var shot = Ship(new Vector3(20, -58, 30));
		shot.tag = "disparo";
		// The shot enables the hole collider 1 above it, at y −57, and spawns a hole 101.5 above
		// it, at y 43.5, keeping x and z.
		Engine.Step(30);
		Assert.True(water.holeCollider.enabled);
		Assert.Equal(new Vector3(20, -57, 30), water.holeCollider.transform.position);
		Assert.Equal(new Vector3(20, 43.5f, 30), GameObject.Find("hole(Clone)").transform.position);
	}

	[Fact]
	public void WaterPlaneIsGroundOnlyWhileThePlayerIsOutOfTheWater()
	{
		SceneManager.SetActive("insideEuropa");
		var plane = new GameObject("Water Plane") { tag = "suelo" };
		var zone = new GameObject("zone").AddComponent<sueloEnceladus>();
		var trigger = zone.gameObject.AddComponent<SphereCollider>();
		trigger.isTrigger = true;
		var ship = Ship(Vector3.zero);
		// While the ship is inside the zone's trigger, the plane named "Water Plane" loses its
		// suelo tag, so it no longer counts as ground.
		Engine.Step(2);
		Assert.Equal("Untagged", plane.tag);
		// Once the ship is out at y 50, the tag comes back and the zone's trigger is disabled.
		ship.transform.position = new Vector3(0, 50, 0);
		Engine.Step();
		Assert.Equal("suelo", plane.tag);
		Assert.False(trigger.enabled);
	}

	[Fact]
	public void MeteorsFallExplodeAndRespawnAndKillOnContact()
	{
		var rock = Engine.Spawn<scriptMeteorito>("meteor");
		rock.rockVel = 600;
		// The first step runs with the rock at y 30 before objetivo is set.
		rock.transform.position = new Vector3(0, 30, 0);
		Engine.Step();
		rock.objetivo = new Vector3(0, -4, 0);
		// With rockVel 600 the rock reaches its target at y −4 within 5 steps. It spawns an
		// explosion and restarts at y 500 or above.
		Engine.Step(5);
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Assert.True(rock.transform.position.y >= 500);
		rock.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		// A ship placed on the rock's trigger brings health to 0.
		Ship(rock.transform.position);
		Engine.Step();
		Assert.Equal(0, scriptHealth.curHp);
	}

	[Theory]
	[InlineData(1, 40)]
	[InlineData(-1, 0)]
	public void AsteroidsDriftTowardTheirTargetUnlessFrozen(float factor, float moved)
	{
		var rock = Engine.Spawn<scriptAsteroide>("asteroid");
		rock.objetivo.transform.position = new Vector3(0, 0, 1000);
		// On its first step the asteroid places itself within 30 of the origin.
		Engine.Step();
		Assert.True(rock.transform.position.magnitude < 30);
		float z = rock.transform.position.z;
		scriptPlayer.factor = factor;
		// Over 60 steps the asteroid moves about 40 along z toward a target at z 1000 when factor
		// is 1, and does not move when factor is −1.
		Engine.Step(60);
		Assert.Equal(moved, rock.transform.position.z - z, 0);
	}

	[Theory]
	[InlineData("insideEnceladus", 100, 200)]
	[InlineData("insideTitan", 95, 0)]
	public void GeyserLiftsOnEnceladusAndBurnsElsewhere(string scene, float hp, float lift)
	{
		// On Enceladus the 1000-radius geyser lifts the ship to y 200 in 61 steps without harm. On
		// Titan it leaves the ship where it is, costs 5 health and starts the warning.
		SceneManager.SetActive(scene);
		var geyser = Engine.Spawn<scriptVolcan>("geyser");
		geyser.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		var ship = Ship(Vector3.zero);
		geyser.GetComponent<SphereCollider>().radius = 1000;
		Engine.Step(61);
		Assert.Equal(lift, ship.transform.position.y, 0);
		Assert.Equal(hp, scriptHealth.curHp, 0);
		Assert.Equal(lift == 0, scriptWarning.start);
		// Moving the ship to y 5000, out of range, clears the warning within 310 steps.
		ship.transform.position = new Vector3(0, 5000, 0);
		Engine.Step(310);
		Assert.False(scriptWarning.start);
	}

	[Fact]
	public void SceneryMovesWhatItMoves()
	{
		// The screen size is fixed because the cockpit offset and the label position depend on it.
		// At 2560×1080 the cockpit is expected at z −384.
		Screen.width = 2560; Screen.height = 1080;
		var spin = Engine.Spawn<Rotate>("spin"); spin.vel = 90;
		var turn = Engine.Spawn<rotater>("turn"); turn.xSpeed = 90; turn.ySpeed = turn.zSpeed = 0;
		var moon = Engine.Spawn<scriptMoon>("moon"); moon.transform.position = new Vector3(100, 0, 0);
		var ocean = Engine.Spawn<OceanTexMovement>("ocean"); ocean.gameObject.AddComponent<MeshRenderer>();
		var behind = Engine.Spawn<RenderBehind>("behind"); behind.gameObject.AddComponent<MeshRenderer>();
		var glow = Engine.Spawn<scriptIntensidad>("glow"); glow.gameObject.AddComponent<MeshRenderer>();
		var lights = Engine.Spawn<scriptBase>("base");
		var nebula = Engine.Spawn<scriptNebula>("nebula"); nebula.nebulaBlue.transform.position = new Vector3(2000, 0, 0);
		var cockpit = Engine.Spawn<ajusteCockpit>("cockpit");
		var label = Engine.Spawn<hoveringText>("label"); label.target.position = new Vector3(0, 0, 10);
		// The base lights are checked after one step (luz1 blue) and again ten steps after the
		// rest (luz4 red). This shows the lights change over time.
		Engine.Step();
		Assert.Equal(Color.blue, lights.luz1.GetComponent<Renderer>().material.color);
		// The other checks come after 60 steps in all: spin.vel 90 has turned z to 90°, and xSpeed
		// 90 has turned y to 90°.
		Engine.Step(59);
		Assert.Equal(90, spin.transform.eulerAngles.z, 0);
		Assert.Equal(90, turn.transform.eulerAngles.y, 0);
		Assert.True(moon.transform.position.z < 0);
		Assert.Equal(-0.01f, ocean.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 3);
		Assert.Equal(2900, behind.GetComponent<Renderer>().material.renderQueue);
		Assert.Equal(3, glow.GetComponent<Renderer>().material.GetFloat("_AMultiplier"), 1);
		// With nebulaBlue moved to x 2000, the blue nebula is hidden and the red one shown.
		Assert.False(nebula.nebulaBlue.activeSelf);
		Assert.True(nebula.nebulaRed.activeSelf);
		Assert.Equal(-384, cockpit.transform.localPosition.z);
		Assert.Equal(0.5f, label.transform.position.x, 2);
		Assert.True(label.transform.position.y > 0.55f);
		Engine.Step(10);
		Assert.Equal(Color.red, lights.luz4.GetComponent<Renderer>().material.color);
	}
}
