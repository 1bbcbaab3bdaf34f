using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SurfaceTests : Scene
{
	public SurfaceTests()
	{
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
		g.AddComponent<Rigidbody>().isKinematic = true;
		return g;
	}

	static BoxCollider Trigger(Component c, float size)
	{
		var box = c.gameObject.AddComponent<BoxCollider>();
		box.size = Vector3.one * size;
		box.isTrigger = true;
		return box;
	}

	static Animation Clips(Component c, float length, params string[] names)
	{
		var a = c.gameObject.AddComponent<Animation>();
		foreach (var n in names) a.AddClip(new AnimationClip { length = length }, n);
		return a;
	}

	[Fact]
	public void ShelterOpensForThePilotRefillsOxygenAndStopsOnceFlooded()
	{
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
		Body("agua", new Vector3(0, -4, 0), 4);
		Engine.Step();
		pilot.transform.position = Vector3.zero;
		Engine.Step();
		Assert.True(shelter.agua);
		Assert.True(doors.IsPlaying("abrirP"));
		Assert.False(shelter.O2refield.isPlaying);
		pilot.transform.position = new Vector3(0, 0, 50);
		Engine.Step();
		Assert.False(doors.IsPlaying("cerrarP"));
	}

	[Fact]
	public void ShelterOpensForTheRobotWithoutOxygenAndShotsDestroyIt()
	{
		Body("player0", new Vector3(0, 0, 500));
		var shelter = Engine.Spawn<refugioScript>("refugio");
		var doors = Clips(shelter, 1, "abrirP", "cerrarP");
		Trigger(shelter, 10);
		shelter.O2refield.loop = true;
		var wall = Engine.Spawn<destruyeRefugio>("pared");
		wall.refugio = shelter.gameObject;
		wall.explosion.SetActive(false);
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
		Engine.Step(30);
		Assert.False(wall.explosion.activeSelf);
		Assert.False(shelter.gameObject.activeSelf);
	}

	static ea Robot(Vector3 ship)
	{
		Body("playerX", ship, 4, true);
		var robot = Engine.Spawn<ea>("robot");
		robot.gameObject.AddComponent<Rigidbody>().useGravity = false;
		robot.gameObject.AddComponent<AudioSource>().loop = true;
		Trigger(robot, 1);
		var holder = new GameObject("nave");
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
		var robot = Robot(new Vector3(60, 0, 60));
		Engine.Step(480);
		Assert.InRange(robot.transform.position.x, 20, 30);
		Assert.Equal(8.8f, robot.transform.position.z, 0.2f);
		Assert.True(robot.GetComponent<AudioSource>().isPlaying);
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
		var robot = Robot(new Vector3(600, 0, 600));
		Engine.Step(60);
		Body("disparo", robot.transform.position);
		Engine.Step();
		Assert.False(robot.reparar);
		Assert.Equal(Vector3.zero, robot.transform.position);
		robot.reparar = true;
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
		Assert.Equal(Color.blue, b.luz4.GetComponent<Renderer>().material.color);
		Assert.True(door.IsPlaying("doorOpen"));
		b.player.position = new Vector3(0, 0, 250);
		Engine.Step(69);
		Assert.Equal(Color.red, b.luz1.GetComponent<Renderer>().material.color);
		Engine.Step(631);
		Assert.True(door.IsPlaying("doorOpen"));
		b.player.position = new Vector3(0, 0, 350);
		Engine.Step(590);
		Assert.False(door.IsPlaying("doorClose"));
		Engine.Step(20);
		Assert.True(door.IsPlaying("doorClose"));
	}
}
