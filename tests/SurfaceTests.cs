/*
 * Runs the surface and planet scripts through the Scene test base. Each test spawns objects with
 * Engine.Spawn, shapes them with the Body, Trigger and Clips helpers, advances time with
 * Engine.Step, and then checks static flags, PlayerPrefs and object states. The constructor resets
 * the statics these scripts share, so one test's values cannot carry into the next. Tests that
 * need another scene or saved progress set it before spawning, because the checked results come
 * from what the scripts see on their first steps. A destroyed object is checked with == null,
 * which Unity's overloaded equality makes true once the object is gone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SurfaceTests : Scene
{
	public SurfaceTests()
	{
		// insideMars is the default scene; a test that needs another scene switches before it
		// spawns anything.
		SceneManager.SetActive("insideMars");
		mainMenu.simulator = false;
		scriptPlayer.salNave = false; scriptPlayer.averia1 = 0; scriptPlayer.roloevivo = false;
		scriptHealth.curHp = 100;
		scriptPeople.corre = false; scriptTown.refrescar = false;
		Radar.enemigos = new GameObject[0]; Radar.llamada = false;
	}

	// A moving body (kinematic Rigidbody) with a box collider, as shots, the pilot and water are.
	static GameObject Body(string tag, Vector3 at, float size = 1, bool trigger = false)
	{
		var g = new GameObject(tag) { tag = tag };
		g.transform.position = at;
		var box = g.AddComponent<BoxCollider>();
		box.size = Vector3.one * size;
		box.isTrigger = trigger;
		// Kinematic keeps each body exactly where the test puts it, so it moves only when the test
		// sets transform.position. The Rigidbody still lets its collider raise trigger and
		// collision events.
		g.AddComponent<Rigidbody>().isKinematic = true;
		return g;
	}

	/// <summary>
	/// Adds a cube trigger with the given edge length, so the zone reaches half that length from
	/// the object's centre. For example, a size of 10 reaches 5 units each way.
	/// </summary>
	static BoxCollider Trigger(Component c, float size)
	{
		var box = c.gameObject.AddComponent<BoxCollider>();
		box.size = Vector3.one * size;
		box.isTrigger = true;
		return box;
	}

	/// <summary>
	/// Registers an empty clip under each name, so the scripts can play those names and the test
	/// can query IsPlaying. length is the same for every clip.
	/// </summary>
	static Animation Clips(Component c, float length, params string[] names)
	{
		var a = c.gameObject.AddComponent<Animation>();
		foreach (var n in names) a.AddClip(new AnimationClip { length = length }, n);
		return a;
	}

	[Fact]
	public void ShelterOpensForThePilotRefillsOxygenAndStopsOnceFlooded()
	{
		// At z = 50 the pilot is outside the shelter's trigger, which reaches only 5 units from
		// the centre. The first step therefore shows the closed state.
		var pilot = Body("player0", new Vector3(0, 0, 50));
		var shelter = Engine.Spawn<refugioScript>("refugio");
		var doors = Clips(shelter, 1, "abrirP", "cerrarP");
		Trigger(shelter, 10);
		shelter.O2refield.loop = true;
		Engine.Step();
		Assert.True(doors.IsPlaying("cerrarP"));
		Assert.True(shelter.puertad2.GetComponent<Collider>().isTrigger);
		Engine.Step(60);
		pilot.transform.position = Vector3.zero;
		Engine.Step();
		Assert.True(doors.IsPlaying("abrirP"));
		Assert.True(shelter.O2refield.isPlaying);
		pilot.transform.position = new Vector3(0, 0, 50);
		Engine.Step();
		Assert.True(doors.IsPlaying("cerrarP"));
		Engine.Step(60);
		shelter.O2refield.Stop();
		// A 4-unit water box at y = -4 spans y from -6 to -2, which overlaps the shelter's trigger
		// (-5 to 5). Its entry sets shelter.agua before the pilot returns.
		Body("agua", new Vector3(0, -4, 0), 4);
		Engine.Step();
		pilot.transform.position = Vector3.zero;
		Engine.Step();
		Assert.True(shelter.agua);
		Assert.True(doors.IsPlaying("abrirP"));
		Assert.False(shelter.O2refield.isPlaying);
		pilot.transform.position = new Vector3(0, 0, 50);
		Engine.Step();
		// O2refield was stopped by hand above, so its staying off shows that the flood blocks the
		// refill. Once flooded, the doors also no longer close when the pilot leaves.
		Assert.False(doors.IsPlaying("cerrarP"));
	}

	[Fact]
	public void ShelterOpensForTheRobotWithoutOxygenAndShotsDestroyIt()
	{
		// The pilot starts 500 units away, so only the robot's entry can open the doors.
		Body("player0", new Vector3(0, 0, 500));
		var shelter = Engine.Spawn<refugioScript>("refugio");
		var doors = Clips(shelter, 1, "abrirP", "cerrarP");
		Trigger(shelter, 10);
		shelter.O2refield.loop = true;
		var wall = Engine.Spawn<destruyeRefugio>("pared");
		wall.refugio = shelter.gameObject;
		wall.explosion.SetActive(false);
		// At x = 100 the wall's trigger is far from the shelter's, so the shot below reaches only
		// the wall.
		wall.transform.position = new Vector3(100, 0, 0);
		Trigger(wall, 10);
		Engine.Step(61);
		Body("robot", Vector3.zero);
		Engine.Step();
		Assert.True(doors.IsPlaying("abrirP"));
		Assert.False(shelter.O2refield.isPlaying);
		Body("disparo", new Vector3(100, 0, 0));
		Engine.Step();
		Assert.True(wall.explosion.activeSelf);
		// Thirty steps after the hit, the explosion is off again and the object given as refugio
		// has been deactivated.
		Engine.Step(30);
		Assert.False(wall.explosion.activeSelf);
		Assert.False(shelter.gameObject.activeSelf);
	}

	/// <summary>
	/// Builds the repair setup: a 4-unit trigger tagged playerX at ship, and the robot with gravity
	/// off, a looping sound and a 1-unit trigger. salNave true, averia1 = 1, curHp = 50 and reparar
	/// true are the starting values the tests expect to change.
	/// </summary>
	static ea Robot(Vector3 ship)
	{
		Body("playerX", ship, 4, true);
		var robot = Engine.Spawn<ea>("robot");
		robot.gameObject.AddComponent<Rigidbody>().useGravity = false;
		robot.gameObject.AddComponent<AudioSource>().loop = true;
		Trigger(robot, 1);
		var holder = new GameObject("nave");
		// The holder is made inactive before scriptPlayer is added, so that script's Awake and
		// Update never run. It serves only as a place for ScriptP and averiaHumo.
		holder.SetActive(false);
		robot.ScriptP = holder.AddComponent<scriptPlayer>();
		robot.ScriptP.averiaHumo = new GameObject("humo");
		robot.referencia.position = new Vector3(0, 0, 0);
		scriptPlayer.salNave = true; scriptPlayer.averia1 = 1; scriptHealth.curHp = 50;
		robot.reparar = true;
		return robot;
	}

	[Fact]
	public void RobotFliesItsPathHomesOnTheShipAndEndsTheBreakdown()
	{
		// The ship sits at (60, 0, 60) and referencia at the origin. After 480 steps the robot is
		// expected part of the way along its path, with x between 20 and 30 and z near 8.8.
		var robot = Robot(new Vector3(60, 0, 60));
		Engine.Step(480);
		Assert.InRange(robot.transform.position.x, 20, 30);
		Assert.Equal(8.8f, robot.transform.position.z, 0.2f);
		Assert.True(robot.GetComponent<AudioSource>().isPlaying);
		// After 1200 more steps, every value Robot set is expected back at its repaired state. The
		// robot is also expected to sit under refugio, kinematic again.
		Engine.Step(1200);
		Assert.False(robot.ScriptP.averiaHumo.activeSelf);
		Assert.Equal(0, scriptPlayer.averia1);
		Assert.Equal(100, scriptHealth.curHp);
		Assert.False(robot.reparar);
		Assert.Same(robot.refugio, robot.transform.parent);
		Assert.True(robot.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void RobotGoesHomeWhenShotOrThePilotIsAboard()
	{
		// With the ship 600 units away, the robot is still in flight after 60 steps, and the shot
		// placed on it overlaps its trigger at once.
		var robot = Robot(new Vector3(600, 0, 600));
		Engine.Step(60);
		Body("disparo", robot.transform.position);
		Engine.Step();
		Assert.False(robot.reparar);
		// Vector3.zero is where referencia was placed, so the shot sends the robot straight back
		// there.
		Assert.Equal(Vector3.zero, robot.transform.position);
		robot.reparar = true;
		// With reparar set again and salNave false, the next step also sends the robot home, and
		// averia1 stays 1, showing that no repair took place.
		scriptPlayer.salNave = false;
		Engine.Step();
		Assert.False(robot.reparar);
		Assert.Same(robot.refugio, robot.transform.parent);
		Assert.Equal(1, scriptPlayer.averia1);
	}

	[Fact]
	public void BaseLightsBlinkAndItsDoorOpensWithin200AndClosesBeyond300()
	{
		var b = Engine.Spawn<b>("base");
		var door = Clips(b, 100, "doorOpen", "doorClose");
		b.gameObject.AddComponent<AudioSource>();
		b.player.position = new Vector3(0, 0, 150);
		Engine.Step();
		// Colours are sampled at set step counts: luz4 is blue on the first step and luz1 is red
		// 69 steps later.
		Assert.Equal(Color.blue, b.luz4.GetComponent<Renderer>().material.color);
		Assert.True(door.IsPlaying("doorOpen"));
		// 250 lies between the open limit of 200 and the close limit of 300. The door is therefore
		// expected to keep its state rather than switch either way.
		b.player.position = new Vector3(0, 0, 250);
		Engine.Step(69);
		Assert.Equal(Color.red, b.luz1.GetComponent<Renderer>().material.color);
		Engine.Step(631);
		Assert.True(door.IsPlaying("doorOpen"));
		b.player.position = new Vector3(0, 0, 350);
		// Beyond 300 the close is not immediate. It has not started after 590 steps and is playing
		// by 610, so a delay of that length comes between.
		Engine.Step(590);
		Assert.False(door.IsPlaying("doorClose"));
		Engine.Step(20);
		Assert.True(door.IsPlaying("doorClose"));
	}

	/// <summary>
	/// Saves the town count before spawning, so scriptTown reads it when it starts. Both town
	/// objects are then switched off, so a test can see which ones the script turns back on.
	/// </summary>
	static scriptTown Towns(int saved)
	{
		PlayerPrefs.SetInt("towns", saved);
		var town = Engine.Spawn<scriptTown>("towns", 2);
		foreach (var t in town.town) t.SetActive(false);
		return town;
	}

	/// <summary>
	/// Spawns count houses 10 units apart along x, each tagged casa, linked to town and given a
	/// 2-unit trigger. Eight houses span x = 0 to 70.
	/// </summary>
	static scriptCasas[] Houses(scriptTown town, int count)
	{
		var houses = new scriptCasas[count];
		for (int i = 0; i < count; i++)
		{
			houses[i] = Engine.Spawn<scriptCasas>("casa");
			houses[i].tag = "casa";
			houses[i].town = town;
			houses[i].explosion.SetActive(false);
			houses[i].transform.position = new Vector3(10 * i, 0, 0);
			Trigger(houses[i], 2);
		}
		return houses;
	}

	[Fact]
	public void ShotHousesExplodeAndEightOfThemCostATown()
	{
		// With 3 saved, the first step is expected to turn both town objects on. The test then
		// switches them off again before the houses are lost.
		var town = Towns(3);
		Engine.Step();
		Assert.True(town.town[0].activeSelf && town.town[1].activeSelf);
		foreach (var t in town.town) t.SetActive(false);
		var houses = Houses(town, 8);
		// A 100-unit shot centred at x = 35 spans x from -15 to 85, so it hits all eight houses on
		// the same step.
		Body("disparo", new Vector3(35, 0, 0), 100);
		Engine.Step();
		Assert.True(houses[7].explosion.activeSelf);
		Engine.Step(30);
		Assert.False(houses[7].explosion.activeSelf);
		Assert.True(houses[0] == null && houses[7] == null);
		Assert.Equal(1, PlayerPrefs.GetInt("towns"));
		Assert.True(town.town[0].activeSelf);
	}

	// The beam keeps hitting the house until it is gone; it explodes and counts once.
	[Fact]
	public void ABeamedHouseCountsOnce()
	{
		var town = Towns(2);
		var houses = Houses(town, 7);
		// At z = 20, house 0 stands apart from the row and alone in the beam that
		// CombatTests.Laser fires.
		houses[0].transform.position = new Vector3(0, 0, 20);
		CombatTests.Laser();
		Engine.Step(120);
		Assert.True(houses[0] == null);
		// The shot then takes the other six houses. With house 0 counted once, the loss is seven,
		// short of eight, so the saved count stays 2.
		Body("disparo", new Vector3(35, 0, 0), 100);
		Engine.Step(40);
		Assert.Equal(2, PlayerPrefs.GetInt("towns"));
	}

	/// <summary>
	/// Each row gives the saved count, the number of houses lost, and the count the test expects
	/// after 40 steps.
	/// </summary>
	[Theory]
	[InlineData(2, 8, 1)]
	[InlineData(2, 7, 2)]
	[InlineData(3, 16, 0)]
	public void EveryEightLostHousesTakeOneTownOff(int saved, int lost, int left)
	{
		var town = Towns(saved);
		Houses(town, lost);
		// A 400-unit shot centred at x = 100 spans x from -100 to 300, so it covers every house,
		// up to the sixteenth at x = 150.
		Body("disparo", new Vector3(100, 0, 0), 400);
		Engine.Step(40);
		Assert.Equal(left, PlayerPrefs.GetInt("towns"));
	}

	[Fact]
	public void HousesSpareThePilotOnFootAndSinkUncountedInWater()
	{
		var town = Towns(2);
		var houses = Houses(town, 2);
		// With salNave true, the pilot standing on house 0 is on foot, and the test expects no
		// explosion.
		scriptPlayer.salNave = true;
		var pilot = Body("player0", Vector3.zero);
		Engine.Step();
		Assert.False(houses[0].explosion.activeSelf);
		scriptPlayer.salNave = false;
		pilot.transform.position = new Vector3(10, 0, 0);
		// Water of size 1 at y = -1 spans y from -1.5 to -0.5. That touches house 0's trigger but
		// not house 1 at x = 10, which the pilot, now with salNave false, reaches instead.
		Body("agua", new Vector3(0, -1, 0));
		Engine.Step();
		Assert.True(houses[0] == null);
		Assert.True(houses[1].explosion.activeSelf);
		Engine.Step(30);
		Assert.True(houses[1] == null);
		// House 0 sank without an explosion and house 1 was lost to the pilot; the saved count is
		// expected to stay at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("towns"));
	}

	[Fact]
	public void CiviliansRunToThePilotWhileCorreIsSet()
	{
		SceneManager.SetActive("insideGliese");
		var person = Engine.Spawn<scriptPeople>("people");
		var animator = person.gameObject.AddComponent<Animator>();
		person.player.position = new Vector3(10, 0, 0);
		Engine.Step(60);
		Assert.Equal(Vector3.zero, person.transform.position);
		// distancia already holds the 10 units to player while the person stands still, before
		// corre is set.
		Assert.Equal(10, person.distancia);
		scriptPeople.corre = true;
		Engine.Step(60);
		Assert.True(animator.GetBool("run"));
		Assert.Equal(4, person.transform.position.x, 0.1f);
		// With player moved to x = 100, the person is expected to stay within 0.2 of x = 4. So
		// corre alone does not keep the run going when player is that far.
		person.player.position = new Vector3(100, 0, 0);
		Engine.Step(60);
		Assert.InRange(person.transform.position.x, 4, 4.2f);
	}

	[Fact]
	public void KeplerWalkersLeaveAfterTenSecondsAndTheTownsComeBack()
	{
		SceneManager.SetActive("insideKepler22b");
		var town = Towns(1);
		var person = Engine.Spawn<scriptPeople>("people");
		person.gameObject.AddComponent<Animator>();
		Engine.Step();
		town.town[0].SetActive(false);
		// After 590 steps the walker has covered 39.4 along z, about 0.067 per step. Within 10
		// more steps it is destroyed.
		Engine.Step(590);
		Assert.Equal(39.4f, person.transform.position.z, 0.1f);
		Engine.Step(10);
		Assert.True(person == null);
		// The town object comes back between 895 and 905 steps after it was switched off, well
		// after the walker has left.
		Engine.Step(295);
		Assert.False(town.town[0].activeSelf);
		Engine.Step(10);
		Assert.True(town.town[0].activeSelf);
	}

	/// <summary>
	/// On Gliese the person shows only when the scene's entry is 0. On Earth it needs the entry at
	/// 1, with people needing sSystem1 0 and people2 needing 1. Simulator mode hides it either way.
	/// </summary>
	[Theory]
	[InlineData("insideGliese", 0, 0, "people", false, true)]
	[InlineData("insideGliese", 1, 0, "people", false, false)]
	[InlineData("insideEarth", 0, 0, "people", false, false)]
	[InlineData("insideEarth", 1, 0, "people2", false, false)]
	[InlineData("insideEarth", 1, 0, "people", false, true)]
	[InlineData("insideEarth", 1, 1, "people2", false, true)]
	[InlineData("insideGliese", 0, 0, "people", true, false)]
	public void CiviliansShowByTheSavedProgress(string scene, int freed, int system, string tag, bool simulator, bool shown)
	{
		SceneManager.SetActive(scene);
		PlayerPrefs.SetInt(scene, freed);
		PlayerPrefs.SetInt("sSystem1", system);
		mainMenu.simulator = simulator;
		var person = Engine.Spawn<scriptPeople>("people");
		person.tag = tag;
		person.gameObject.AddComponent<Animator>();
		Engine.Step();
		Assert.Equal(shown, person.gameObject.activeSelf);
	}

	static scriptPyramid Pyramid()
	{
		var pyramid = Engine.Spawn<scriptPyramid>("piramide");
		// The four child objects named bloque are the blocks; the fall test removes one of them.
		for (int i = 0; i < 4; i++) new GameObject("bloque").transform.parent = pyramid.transform;
		pyramid.transform.position = new Vector3(100, 0, 0);
		pyramid.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		Trigger(pyramid, 20);
		return pyramid;
	}

	[Fact]
	public void PyramidSwaysAndHurtsThePilot()
	{
		var pyramid = Pyramid();
		var pilot = Engine.Spawn<scriptPlayer>("nave");
		// Disabling the pilot's script keeps its own update from acting, so the pilot moves only
		// where the test places it.
		pilot.enabled = false;
		pilot.tag = "player0";
		pilot.gameObject.AddComponent<BoxCollider>();
		pilot.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		pilot.transform.position = new Vector3(0, 500, 0);
		Engine.Step(60);
		Assert.Equal(2, pyramid.transform.eulerAngles.y, 0.1f);
		pilot.transform.position = pyramid.transform.position;
		Engine.Step();
		// One touch costs 5 health from the 100 set in the constructor and turns the pilot's
		// explosion on.
		Assert.Equal(95, scriptHealth.curHp);
		Assert.True(pilot.explosion.activeSelf);
		pilot.transform.position = new Vector3(0, 500, 0);
		// The yaw reads 2 again 110 steps after the pilot leaves and 1 forty steps later. The two
		// samples trace the sway.
		Engine.Step(110);
		float still = pyramid.transform.eulerAngles.y;
		Assert.Equal(2, still, 0.1f);
		Engine.Step(40);
		Assert.Equal(1, pyramid.transform.eulerAngles.y, 0.05f);
	}

	[Fact]
	public void PyramidFallsWhenABlockIsLostAndHurtsTheEnemiesOnLanding()
	{
		var pyramid = Pyramid();
		var holder = new GameObject("enemigo");
		holder.SetActive(false);
		var enemy = holder.AddComponent<scriptEnemigo>();
		enemy.restaVida = 4;
		// Only slot 3 of the eight is filled. Its holder is inactive, so restaVida changes only
		// through the pyramid.
		pyramid.enemigos = new GameObject[8];
		pyramid.enemigos[3] = holder;
		// The ground's top is at y = -20 and the pyramid's trigger reaches down to -10. The
		// pyramid must therefore fall 10 units before it lands.
		Body("suelo", new Vector3(100, -30, 0), 20);
		Engine.Step();
		// GetComponentsInChildren lists the pyramid's own transform first, so index 1 is the first
		// block.
		Object.Destroy(pyramid.GetComponentsInChildren<Transform>()[1].gameObject);
		Engine.Step(2);
		Assert.False(pyramid.GetComponent<Rigidbody>().isKinematic);
		Engine.Step(180);
		// The landing takes restaVida from 4 to 1. The pyramid's explosion comes only later,
		// within 200 further steps.
		Assert.Equal(1, enemy.restaVida);
		Assert.False(pyramid.explosion.activeSelf);
		Engine.Step(200);
		Assert.True(pyramid.explosion.activeSelf);
	}

	/// <summary>
	/// A saved 1 for insideMars hides the enemy; 0 shows it, unless simulator mode is on.
	/// </summary>
	[Theory]
	[InlineData(1, false, false)]
	[InlineData(0, false, true)]
	[InlineData(0, true, false)]
	public void BeatenEnemiesStayHiddenByTheSavedProgress(int beaten, bool simulator, bool shown)
	{
		PlayerPrefs.SetInt("insideMars", beaten);
		mainMenu.simulator = simulator;
		var enemy = Engine.Spawn<scriptDestruirEnemigo>("enemigo");
		enemy.planeta = "insideMars";
		Engine.Step();
		Assert.Equal(shown, enemy.gameObject.activeSelf);
	}

	/// <summary>
	/// The flag shows on Mars with nothing saved. On Earth it shows only when insideEarth and
	/// sSystem1 are both 1, and it never shows while roloevivo is set.
	/// </summary>
	[Theory]
	[InlineData("insideMars", 0, 0, false, true)]
	[InlineData("insideEarth", 1, 1, false, true)]
	[InlineData("insideEarth", 1, 0, false, false)]
	[InlineData("insideEarth", 0, 1, false, false)]
	[InlineData("insideMars", 0, 0, true, false)]
	public void EarthFlagShowsByTheSavedProgress(string scene, int freed, int system, bool peopleAboard, bool shown)
	{
		SceneManager.SetActive(scene);
		PlayerPrefs.SetInt("insideEarth", freed);
		PlayerPrefs.SetInt("sSystem1", system);
		scriptPlayer.roloevivo = peopleAboard;
		var flag = Engine.Spawn<scriptFlagEarth>("bandera");
		Engine.Step();
		Assert.Equal(shown, flag.gameObject.activeSelf);
	}

	static tapa1 Lid(string scene, int enemies, float distance, float scale)
	{
		SceneManager.SetActive(scene);
		// Only the array's length is set, with every slot null; tests change the length to change
		// the enemy count.
		Radar.enemigos = new GameObject[enemies];
		var lid = Engine.Spawn<tapa1>("tapa");
		lid.gameObject.AddComponent<AudioSource>().loop = true;
		lid.transform.position = new Vector3(0, 0, distance);
		lid.transform.localScale = Vector3.one * scale;
		// The core and the cruiser start off, so whichever one becomes active shows which branch
		// ran.
		lid.nucleoSaturn.SetActive(false);
		lid.naveCrucero.SetActive(false);
		return lid;
	}

	[Fact]
	public void SaturnLidOpensOnTheCoreOnceFortyEnemiesAreLeft()
	{
		var lid = Lid("insideSaturn", 40, 700, 1);
		Engine.Step(60);
		Assert.True(lid.nucleoSaturn.activeSelf);
		Assert.True(lid.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0.8f, lid.transform.localScale.x, 0.01f);
		// Raising the count to 50 afterwards does not stop it: once opened, the lid is destroyed
		// within 250 more steps.
		Radar.enemigos = new GameObject[50];
		Engine.Step(250);
		Assert.True(lid == null);
	}

	/// <summary>
	/// Forty-one enemies at 700, or forty at 800, keep the lid shut. That puts the limits at forty
	/// enemies and a distance between 700 and 800.
	/// </summary>
	[Theory]
	[InlineData(41, 700)]
	[InlineData(40, 800)]
	public void LidStaysShutWithMoreEnemiesOrThePilotFar(int enemies, float distance)
	{
		var lid = Lid("insideSaturn", enemies, distance, 1);
		Engine.Step(60);
		Assert.False(lid.nucleoSaturn.activeSelf);
		Assert.Equal(1, lid.transform.localScale.x);
	}

	[Fact]
	public void NeptuneLidReleasesTheCruiserAndCallsTheRadar()
	{
		// Here the scale starts at 100, and the lid shrinks to about 90 within 60 steps while
		// releasing the cruiser.
		var lid = Lid("insideNeptune", 10, 100, 100);
		Engine.Step(60);
		Assert.True(lid.naveCrucero.activeSelf);
		Assert.True(Radar.llamada);
		Assert.Equal(90, lid.transform.localScale.x, 0.1f);
	}

	[Fact]
	public void SecondLidHidesOneSecondAfterLoadWhenFewEnemiesAreLeft()
	{
		Radar.enemigos = new GameObject[5];
		var lid = Engine.Spawn<tapa2>("tapa2");
		lid.enemigosRestantes = 5;
		// The lid is still shown after 59 steps and hidden by 64 with five enemies left.
		Engine.Step(59);
		Assert.True(lid.gameObject.activeSelf);
		Engine.Step(5);
		Assert.False(lid.gameObject.activeSelf);
	}

	/// <summary>
	/// Returns the renderers of the interior and of one child, so tests can check that both switch
	/// together.
	/// </summary>
	static Renderer[] Interior(string scene, int enemies, float distance, out interno inside)
	{
		SceneManager.SetActive(scene);
		Radar.enemigos = new GameObject[enemies];
		inside = Engine.Spawn<interno>("interno");
		inside.transform.position = new Vector3(0, 0, distance);
		var part = new GameObject("pieza");
		part.transform.parent = inside.transform;
		return new Renderer[] { inside.gameObject.AddComponent<MeshRenderer>(), part.AddComponent<MeshRenderer>() };
	}

	[Fact]
	public void SaturnInteriorStaysHiddenUntilFortyEnemiesAreLeftThenStaysShown()
	{
		var parts = Interior("insideSaturn", 41, 700, out _);
		Engine.Step();
		Assert.False(parts[0].enabled || parts[1].enabled);
		Radar.enemigos = new GameObject[40];
		Engine.Step();
		Assert.True(parts[0].enabled && parts[1].enabled);
		// Going back to 41 enemies leaves the child shown, so once revealed the interior does not
		// hide again.
		Radar.enemigos = new GameObject[41];
		Engine.Step();
		Assert.True(parts[1].enabled);
	}

	/// <summary>
	/// Saturn at 800 stays hidden even with forty enemies. Jupiter is shown at 1300 with a hundred
	/// enemies and hidden at 1301 with none, so there the distance decides.
	/// </summary>
	[Theory]
	[InlineData("insideSaturn", 40, 800, false)]
	[InlineData("insideJupiter", 100, 1300, true)]
	[InlineData("insideJupiter", 0, 1301, false)]
	public void InteriorsShowByDistanceAndEnemiesLeft(string scene, int enemies, float distance, bool shown)
	{
		var parts = Interior(scene, enemies, distance, out _);
		Engine.Step();
		Assert.Equal(shown, parts[1].enabled);
	}

	[Fact]
	public void GemsAppearAfterSevenSecondsAndVanishFarBelow()
	{
		var gem = Engine.Spawn<destruyeGema>("gema");
		var look = gem.gameObject.AddComponent<MeshRenderer>();
		look.enabled = false;
		// Still hidden after 419 steps and shown by step 422.
		Engine.Step(419);
		Assert.False(look.enabled);
		Engine.Step(3);
		Assert.True(look.enabled);
		// Just below y = -2500, the gem is destroyed on the next step.
		gem.transform.position = new Vector3(0, -2501, 0);
		Engine.Step();
		Assert.True(gem == null);
	}

	[Fact]
	public void HolesKeepTheirSizeFiveSecondsThenShrinkAway()
	{
		var hole = Engine.Spawn<scriptDestoryHole>("agujero");
		hole.transform.localScale = new Vector3(10, 1, 10);
		Engine.Step(290);
		Assert.Equal(10, hole.transform.localScale.x);
		// Seventy steps into the shrink, z has roughly halved from 10 to 5 while y stays at 1.
		// Within 70 more steps the hole is gone.
		Engine.Step(70);
		Assert.Equal(5, hole.transform.localScale.z, 0.2f);
		Assert.Equal(1, hole.transform.localScale.y);
		Engine.Step(70);
		Assert.True(hole == null);
	}
}
