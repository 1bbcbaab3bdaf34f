/*
 * Runs the combat scripts in scenes built on the stub engine. Each test picks a scene with
 * SceneManager.SetActive, builds bodies with the helpers below and runs Engine.Step for a number
 * of frames. It then checks the scripts' fields, the objects spawned or destroyed, the GUI text
 * and PlayerPrefs. The constructor resets the static fields the scripts share, because xUnit makes
 * a new instance for each test while statics keep their values from the test before. Tests treat
 * 60 steps as one second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CombatTests : Scene
{
	public CombatTests()
	{
		scriptHealth.curHp = 100; scriptHealth.damage = false; scriptHealth.aleatorio = 0;
		scriptPlayer.explota = false; scriptPlayer.factor = 0; scriptPlayer.salNave = false;
		scriptPlayer.averia1 = 0; scriptPlayer.pause = false; scriptPlayer.tilt = 0;
		scriptEnemigo.pause = false; scriptAtm.dentroAtm = false; wormhole.system = 0;
		scriptDisparo.target = null; scriptNucleo.restaVida = 0; scriptWarning.start = false;
		Radar.llamada = false; scriptVistas.contador = 0; loadingScreen.loading = false;
		mainMenu.coins = 0; mainMenu.language = 0;
	}

	// A collider that meets others: a sphere with a kinematic Rigidbody, as trigger messages need.
	static void Solid(GameObject g, float radius)
	{
		var c = g.AddComponent<SphereCollider>();
		c.radius = radius;
		// As a trigger, every overlap reaches the scripts as an OnTriggerEnter carrying the other
		// Collider, not a Collision.
		c.isTrigger = true;
		var rb = g.AddComponent<Rigidbody>();
		// Physics.Step already leaves a kinematic body where it is. The Rigidbody is needed
		// because the physics stub only checks pairs in which one collider has an attached
		// Rigidbody.
		rb.isKinematic = true;
		rb.useGravity = false;
	}

	static GameObject Body(string name, string tag, Vector3 at, float radius)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = at;
		Solid(g, radius);
		return g;
	}

	/// <summary>
	/// The player is a radius-2 sphere tagged player0. Tests that must keep it out of play place it
	/// far away, for example at z 5000.
	/// </summary>
	static GameObject Player(Vector3 at) => Body("player", "player0", at, 2);

	static scriptEnemigo Enemy(int tipo, Vector3 at)
	{
		var e = Engine.Spawn<scriptEnemigo>("enemy");
		e.tag = "enemigo";
		e.enemigoTipo = tipo;
		e.transform.position = at;
		// Both entries are the spawn point, so the enemy stays at at when its first step moves it
		// to an entry of posicion, as the first test shows with two different points.
		e.posicion = new[] { at, at };
		Solid(e.gameObject, 2);
		e.gameObject.AddComponent<AudioSource>();
		return e;
	}

	// An enemy script that is only read and written by others (its own loop stays off).
	static scriptEnemigo Target(string tag, Vector3 at, float life)
	{
		var e = Body("target", tag, at, 2).AddComponent<scriptEnemigo>();
		// Disabled, so others can read and change restaVida, tocado and mirar while the script's
		// own updates never run.
		e.enabled = false;
		e.restaVida = life;
		return e;
	}

	static T Shot<T>(Vector3 at) where T : MonoBehaviour
	{
		// Every shot is named disparoE, the name tests search for when they look for enemy fire;
		// Bolt renames its own shot.
		var s = Engine.Spawn<T>("disparoE");
		s.transform.position = at;
		Solid(s.gameObject, 0.5f);
		return s;
	}

	static scriptDisparo Bolt(string name)
	{
		var b = Shot<scriptDisparo>(Vector3.zero);
		b.name = name;
		b.tag = "disparo";
		b.gameObject.AddComponent<AudioSource>();
		return b;
	}

	internal static powerLaser Laser()
	{
		var g = new GameObject("laser");
		// The object stays inactive while its parts are added. The first step after
		// SetActive(true) then runs the script with the placeholders, the clip of length 5 and the
		// looping second sound already in place. gunLine is switched on only after that step, so
		// firing starts with the test.
		g.SetActive(false);
		var l = g.AddComponent<powerLaser>();
		l.laser = "right";
		Engine.Placeholders(l);
		g.AddComponent<AudioSource>().clip = new AudioClip { length = 5 };
		l.laserSound2.loop = true;
		g.SetActive(true);
		Engine.Step();
		l.gunLine.enabled = true;
		return l;
	}

	[Fact]
	public void EnemySpawnsAtTheRunsPointWithTheDifficultyAndHidden()
	{
		SceneManager.SetActive("insideGliese");
		wormhole.system = 1;
		PlayerPrefs.SetInt("dificultad", 3);
		scriptHealth.aleatorio = 2;
		// The player sits 5000 units away, so the enemy starts hidden and its renderer is switched
		// off.
		Player(new Vector3(0, 0, 5000));
		var e = Enemy(4, Vector3.zero);
		e.posicion = new[] { new Vector3(1, 2, 3), new Vector3(4, 5, 6) };
		var look = e.gameObject.AddComponent<MeshRenderer>();
		Engine.Step();
		// Of the two posicion entries, the enemy ends at the second, (4, 5, 6). The speeds checked
		// below follow from dificultad 3 in this scene.
		Assert.Equal(new Vector3(4, 5, 6), e.transform.localPosition);
		Assert.Equal(60, e.enemyVel);
		Assert.Equal(2.3f, e.velocidadGiro, 4);
		Assert.Equal(2.7f, e.velDisparo, 4);
		Assert.False(look.enabled);
	}

	[Fact]
	public void EnemyShowsWithinDistVistaAndHidesBeyond()
	{
		SceneManager.SetActive("level1");
		// The player is 50 units away, inside distVista 100; after the move it is 150 away, beyond
		// it.
		var p = Player(new Vector3(0, 0, 50));
		var e = Enemy(0, Vector3.zero);
		e.distVista = 100;
		var look = e.gameObject.AddComponent<MeshRenderer>();
		Engine.Step();
		Assert.True(look.enabled);
		p.transform.position = new Vector3(0, 0, 150);
		Engine.Step();
		Assert.False(look.enabled);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EnemyInRangeChasesAndFiresOnlyWhenItSeesThePlayer(bool wall)
	{
		SceneManager.SetActive("level1");
		Player(new Vector3(100, 0, 0));
		// A 1-unit BoxCollider at x 50 lies on the line from the enemy at the origin to the player
		// at x 100. With it present, the enemy neither fires, nor moves past x 10, nor turns.
		if (wall) new GameObject("wall").AddComponent<BoxCollider>().transform.position = new Vector3(50, 0, 0);
		var e = Enemy(4, Vector3.zero);
		e.distanciaUmbral = 300;
		Engine.Step(30);
		Assert.Equal(!wall, GameObject.Find("disparoE") != null);
		Assert.Equal(!wall, e.transform.position.x > 10);
		Assert.Equal(!wall, e.transform.forward.x < -0.5f);
	}

	[Theory]
	[InlineData("level1", 1f)]
	[InlineData("insideMoon", 1.5f)]
	[InlineData("insideEuropa", 2f)]
	[InlineData("insideUranus", 4f)]
	[InlineData("insideTitan", 3f)]
	public void EnemyShotHitsThePlayerForTheScenesDamage(string scene, float damage)
	{
		SceneManager.SetActive(scene);
		// factor is set to 1 so the test can see the hit reset it to 0. curHp drops by the scene's
		// damage, for example 100 - 1.5 = 98.5 on insideMoon.
		scriptPlayer.factor = 1;
		Player(new Vector3(0, 20, 0));
		var shot = Shot<scriptDisparoE>(Vector3.zero);
		Engine.Step(30);
		Assert.Equal(100 - damage, scriptHealth.curHp);
		Assert.True(scriptHealth.damage && scriptPlayer.explota);
		Assert.Equal(0, scriptPlayer.factor);
		Assert.False(shot);
	}

	[Fact]
	public void HomingShotFindsThePlayerAndTheGroundStopsShots()
	{
		SceneManager.SetActive("insideMars");
		Player(new Vector3(30, 0, 40));
		// The ground sphere at y -10 with radius 3 lies between the straight shot at y -20 and the
		// player. Only the homing shot reaches the player, so 98 is a single hit of 2.
		Body("ground", "suelo", new Vector3(0, -10, 0), 3);
		var homing = Shot<scriptDisparoE1>(Vector3.zero);
		homing.tag = "disparo";
		var straight = Shot<scriptDisparoE>(new Vector3(0, -20, 0));
		Engine.Step(70);
		Assert.Equal(98, scriptHealth.curHp);
		Assert.True(scriptPlayer.explota);
		Assert.False(homing);
		Assert.False(straight);
	}

	[Fact]
	public void ShotAlertsTheEnemyForFifteenSeconds()
	{
		SceneManager.SetActive("level1");
		Player(new Vector3(0, 0, 500));
		var e = Enemy(0, Vector3.zero);
		Engine.Step();
		// A bolt tagged disparo spawned on top of the enemy alerts it. mirar is still true after
		// 14 s and false after 16 s.
		Body("bolt", "disparo", Vector3.zero, 1);
		Engine.Step();
		Assert.True(e.mirar);
		Engine.Step(60 * 14);
		Assert.True(e.mirar);
		Engine.Step(60 * 2);
		Assert.False(e.mirar);
	}

	[Fact]
	public void TypeOnePatrolsThePlanetInLevel1UntilAlerted()
	{
		SceneManager.SetActive("level1");
		Player(new Vector3(600, 0, 500));
		var far = Enemy(1, new Vector3(1000, 0, 0));
		var near = Enemy(1, new Vector3(200, 0, 0));
		Engine.Step(60);
		// The far enemy closes in to 960–980 from the origin. The near one keeps its radius of 200
		// and only circles 5 degrees in 60 steps, and neither fires until mirar is set.
		Assert.InRange(far.transform.position.magnitude, 960, 980);
		Assert.Equal(200, near.transform.position.magnitude, 2);
		Assert.Equal(5, Vector3.Angle(Vector3.right, near.transform.position), 1);
		Assert.Null(GameObject.Find("disparoE"));
		near.mirar = true;
		Engine.Step();
		Assert.NotNull(GameObject.Find("disparoE"));
	}

	[Theory]
	[InlineData(8, "suelo", true)]
	[InlineData(1, "enemigo", true)]
	[InlineData(2, "suelo", false)]
	public void ContactExplodesTypesOneAndEight(int tipo, string tag, bool explodes)
	{
		SceneManager.SetActive("level1");
		Player(new Vector3(0, 0, 5000));
		var e = Enemy(tipo, Vector3.zero);
		// The other body at z 2 overlaps the enemy's radius-2 sphere from the start. The last row
		// shows that type 2 survives contact with the ground.
		Body("other", tag, new Vector3(0, 0, 2), 1);
		Engine.Step(20);
		Assert.Equal(!explodes, (bool)e);
		Assert.Equal(explodes, Radar.llamada);
	}

	[Fact]
	public void DeadEnemyExplodesDropsAGemInABreakdownAndCallsTheRadar()
	{
		SceneManager.SetActive("insideMars");
		scriptPlayer.averia1 = 1;
		Player(new Vector3(0, 0, 100));
		var e = Enemy(2, Vector3.zero);
		e.restaVida = 0;
		Engine.Step(5);
		Assert.True(e.explosion.activeSelf);
		Engine.Step(10);
		Assert.False(e);
		Assert.True(Radar.llamada);
		// The enemy died at the origin and the gem appears 5 units above it, at (0, 5, 0).
		Assert.Equal(new Vector3(0, 5, 0), GameObject.Find("gema(Clone)").transform.position);
	}

	// A fish shot down on Kepler 22b comes back once, 5 s later, and a second shot downs it again.
	[Fact]
	public void AKeplerFishRespawnsOnceAfterItsDeath()
	{
		SceneManager.SetActive("insideKepler22b");
		scriptHealth.aleatorio = 1;
		Player(new Vector3(0, 0, 100));
		var e = Enemy(12, Vector3.zero);
		e.tag = "pez";
		e.posicion = new[] { new Vector3(0, 0, 50), new Vector3(0, 0, -50) };
		e.gameObject.AddComponent<Animation>();
		Engine.Step();
		e.restaVida = 0;
		// 5 s and 5 steps after death, the fish is back with restaVida 1 and a kinematic
		// Rigidbody. After the next drop to 0 it stays at 0.
		Engine.Step(60 * 5 + 5);
		Assert.Equal(1, e.restaVida);
		Assert.True(e.GetComponent<Rigidbody>().isKinematic);
		e.restaVida = 0;
		Engine.Step(60);
		Assert.Equal(0, e.restaVida);
	}

	[Fact]
	public void TurretsDropAMineralOneTimeInTwenty()
	{
		SceneManager.SetActive("level1");
		Player(new Vector3(500, 0, 100));
		// 100 turrets die at once, 5 units apart along x. One in twenty gives about 5 minerals;
		// the range 1 to 12 allows for chance. Setting mineral.tag lets the dropped clones be
		// found by tag.
		for (int i = 0; i < 100; i++)
		{
			var e = Engine.Spawn<scriptEnemigo>("enemy");
			e.tag = "enemigo";
			e.enemigoTipo = 2;
			e.transform.position = new Vector3(i * 5, 0, 0);
			e.restaVida = 0;
			e.mineral.tag = "mineral";
		}
		Engine.Step(20);
		Assert.InRange(GameObject.FindGameObjectsWithTag("mineral").Count(g => g.name == "mineral(Clone)"), 1, 12);
		Assert.Empty(GameObject.FindGameObjectsWithTag("enemigo"));
	}

	[Fact]
	public void PlayerBoltTakesOneLifeAndAlertsTheEnemy()
	{
		SceneManager.SetActive("level1");
		Player(new Vector3(0, 0, -500));
		var e = Enemy(0, new Vector3(0, 0, 20));
		var bolt = Bolt("disparo1");
		Engine.Step(30);
		// The bolt starts at the origin and the enemy sits at z 20. One hit takes one from
		// restaVida, leaving 3, and turns off the bolt's collider so it cannot hit twice.
		Assert.Equal(3, e.restaVida);
		Assert.True(e.tocado && e.mirar);
		Assert.True(bolt.explosionSpace.activeSelf);
		Assert.False(bolt.GetComponent<Collider>().enabled);
	}

	[Theory]
	[InlineData("battleship2")]
	[InlineData("nucleo")]
	[InlineData("crucero")]
	public void BoltTakesOneFromShipsCoresAndCruisers(string tag)
	{
		SceneManager.SetActive("level1");
		var target = Body("target", tag, new Vector3(0, 0, 20), 2);
		var ship = target.AddComponent<scriptBarco>();
		ship.enabled = false;
		var cruiser = new GameObject("cruiser").AddComponent<scriptEnemigo>();
		cruiser.enabled = false;
		// The target sits under a disabled cruiser so that the bolt's single hit can land on
		// whichever owner the tag selects. Only that owner's life drops by one: the ship 50 to 49,
		// the core 20 to 19, the cruiser 4 to 3.
		target.transform.SetParent(cruiser.transform);
		scriptNucleo.restaVida = 20;
		Bolt("disparo1");
		Engine.Step(30);
		float left = tag == "battleship2" ? ship.restaVida : tag == "nucleo" ? scriptNucleo.restaVida : cruiser.restaVida;
		Assert.Equal(tag == "battleship2" ? 49 : tag == "nucleo" ? 19 : 3, left);
	}

	[Fact]
	public void MissileFliesThroughThePlayerHomesOnTheLockAndExplodesByItsRay()
	{
		SceneManager.SetActive("level1");
		// The player at z 8 is in the missile's path. After 60 steps the missile still exists,
		// showing it passed through the player. It then blows up 5 to 25 units short of the locked
		// target at z 200, before touching its radius-5 sphere.
		Player(new Vector3(0, 0, 8));
		scriptDisparo.target = Body("preEnemigo1", "enemigo", new Vector3(20, 0, 200), 5);
		var m = Bolt("torpedo1");
		Engine.Step(60);
		Assert.True(m);
		Engine.Step(240);
		Assert.False(m);
		var boom = GameObject.Find("explosionSpace(Clone)").transform.position;
		Assert.InRange(boom.z, 175, 195);
		Assert.InRange(boom.x, 15, 20);
	}

	[Fact]
	public void BeamDrainsRestarPerSecondAndTurnsTheCrosshairRed()
	{
		SceneManager.SetActive("level1");
		var e = Target("enemigo", new Vector3(0, 0, 50), 20);
		var l = Laser();
		Engine.Step(60);
		// The beam takes 20 down to 5 in 60 steps, so 15 per second. The crosshair turns red while
		// it hits and back to green once the target is gone.
		Assert.Equal(5, e.restaVida, 3);
		Assert.True(e.tocado && e.mirar);
		Assert.Equal(Color.red, l.miraMat.color);
		e.gameObject.SetActive(false);
		Engine.Step();
		Assert.Equal(Color.green, l.miraMat.color);
	}

	[Fact]
	public void SecondLaserSoundStartsOnlyAfterOnePointFourSecondsOfFiring()
	{
		var l = Laser();
		// After 60 steps, 1 s of firing, only the first sound plays. After 90 steps, 1.5 s, the
		// second has started. Both checks fall around the 1.4 s mark.
		Engine.Step(60);
		Assert.True(l.GetComponent<AudioSource>().isPlaying);
		Assert.False(l.laserSound2.isPlaying);
		Engine.Step(30);
		Assert.True(l.laserSound2.isPlaying);
		l.gunLine.enabled = false;
		Engine.Step();
		Assert.False(l.laserSound2.isPlaying);
	}

	[Fact]
	public void ExplosionVolumeHurtsWhatItTouchesAndIsCleanedUp()
	{
		SceneManager.SetActive("insideMars");
		var e = Target("enemigo", new Vector3(3, 0, 0), 30);
		Body("walker", "playerX", new Vector3(-3, 0, 0), 1);
		var person = Body("man", "people", new Vector3(0, 3, 0), 1);
		Body("core", "nucleo", new Vector3(0, -3, 0), 1);
		scriptNucleo.restaVida = 25;
		var boom = Engine.Spawn<scriptExplosion>("explosion");
		// The radius-5 blast sphere at the origin reaches every body placed 3 units away. The
		// target loses 20 (30 to 10), the playerX walker takes curHp from 100 to 80, and the core
		// goes from 25 to 5. The person is destroyed.
		Solid(boom.gameObject, 5);
		boom.gameObject.AddComponent<AudioSource>();
		var debris = Engine.Spawn<destruirExplosion>("debris");
		Engine.Step();
		Assert.Equal(10, e.restaVida);
		Assert.True(e.tocado);
		Assert.Equal(80, scriptHealth.curHp);
		Assert.Equal(5, scriptNucleo.restaVida);
		Assert.False(person);
		// The explosion still exists after 116 steps and is gone by 126. The debris lasts until
		// somewhere between 126 and 186 steps.
		Engine.Step(115);
		Assert.True(boom && debris);
		Engine.Step(10);
		Assert.False(boom);
		Assert.True(debris);
		Engine.Step(60);
		Assert.False(debris);
	}

	[Fact]
	public void BattleshipOrbitsFiresBelowSinksAndIsDestroyed()
	{
		SceneManager.SetActive("insideEarth");
		var b = Engine.Spawn<scriptBarco>("battleship");
		// superficie is set far below the ship, and its Rigidbody is kinematic, so the ship keeps
		// its height of 50 while it orbits 30 degrees in one second.
		b.transform.position = new Vector3(100, 50, 0);
		b.superficie = -1000;
		var body = b.gameObject.AddComponent<Rigidbody>();
		body.isKinematic = true;
		Engine.Step(60);
		Vector3 p = b.transform.position;
		Assert.Equal(30, Vector3.Angle(Vector3.right, new Vector3(p.x, 0, p.z)), 1);
		Assert.Equal(50, p.y);
		Assert.NotNull(GameObject.Find("disparoE"));
		b.restaVida = 0;
		Engine.Step();
		Assert.True(Radar.llamada);
		Assert.False(b.enemigo1);
		// 11 s after death, the Rigidbody is no longer kinematic and the ship has sunk below 50.
		// 30 s later it has been destroyed.
		Engine.Step(60 * 11);
		Assert.False(body.isKinematic);
		Assert.True(b.transform.position.y < 50);
		Engine.Step(60 * 30);
		Assert.False(b);
	}

	static scriptNucleo Core(string scene, float playerAt)
	{
		SceneManager.SetActive(scene);
		var n = Engine.Spawn<scriptNucleo>("nucleo");
		n.gameObject.AddComponent<MeshRenderer>();
		n.gameObject.AddComponent<AudioSource>();
		// The first step runs the core's setup with tiempoDestruccion 2 and distancia 100. Setting
		// restaVida to 0 afterwards starts the countdown from the next step.
		n.tiempoDestruccion = 2;
		n.distancia = 100;
		n.player.position = new Vector3(0, 0, playerAt);
		Engine.Step();
		scriptNucleo.restaVida = 0;
		return n;
	}

	[Theory]
	[InlineData(0, 25)]
	[InlineData(1, 5)]
	public void CoreCountdownClearsTheLevel(int clearedBefore, int coins)
	{
		// Clearing the level the first time raises coins from 5 to 25; a repeat clear leaves 5.
		// Either way the level is marked as cleared, and level1 loads 3 s after the countdown
		// ends.
		mainMenu.coins = 5;
		PlayerPrefs.SetInt("insideSaturn", clearedBefore);
		var n = Core("insideSaturn", 500);
		Engine.Step(60);
		Assert.Equal("Self Destruct System \n1", n.tiempo.text);
		Assert.True(n.tiempo.enabled && scriptWarning.start);
		Engine.Step(65);
		Assert.Equal(coins, mainMenu.coins);
		Assert.Equal(1, PlayerPrefs.GetInt("insideSaturn"));
		Assert.Empty(SceneManager.loads);
		Engine.Step(60 * 3);
		Assert.Equal(new[] { "level1" }, SceneManager.loads);
		Assert.True(loadingScreen.loading);
	}

	[Fact]
	public void CoreKillsThePlayerWithinRange()
	{
		var n = Core("insideJupiter", 50);
		// The player at z 50 is within distancia 100, so the end of the countdown kills it and no
		// level load follows.
		Engine.Step(160);
		Assert.Equal(0, scriptHealth.curHp);
		Assert.False(n.nave.activeSelf);
		Assert.True(n.background.enabled);
		Assert.Empty(SceneManager.loads);
	}

	/// <summary>
	/// Finds the one GUI item drawn with the text blip and returns its screen position.
	/// </summary>
	static Vector2 Blip() { Rect r = GUI.screen.Single(d => d.text == "blip").rect; return new Vector2(r.x, r.y); }

	[Fact]
	public void RadarShowsTheNearestEnemyTheCountAndPaysForKills()
	{
		SceneManager.SetActive("level1");
		mainMenu.coins = 10;
		Player(new Vector3(0, 0, -500));
		var near = Enemy(0, new Vector3(0, 0, 30));
		Enemy(0, new Vector3(0, 0, 200));
		Enemy(0, new Vector3(-250, 0, 0));
		var r = Engine.Spawn<Radar>("radar");
		Engine.Step(40);
		Assert.Equal("3", r.enemyCount.text);
		Assert.Equal("Credits: 10", r.credits.text);
		// Three enemies give the count "3". Killing the nearest one brings the count to 2, pays
		// one coin (10 to 11) and moves the blip.
		Assert.Equal(new Vector2(1184, 351), Blip());
		near.restaVida = 0;
		Engine.Step(3);
		Assert.Equal("2", r.enemyCount.text);
		Assert.Equal(11, mainMenu.coins);
		Assert.Equal("Credits: 11", r.credits.text);
		Assert.Equal(new Vector2(1184, 300), Blip());
	}

	[Fact]
	public void RadarArrowPointsAtTheNearestEnemyForFiveSeconds()
	{
		SceneManager.SetActive("level1");
		scriptVistas.contador = 1;
		Player(new Vector3(0, 0, -500));
		Enemy(0, new Vector3(100, 0, 0));
		Enemy(0, new Vector3(0, 0, 300));
		var r = Engine.Spawn<Radar>("radar");
		Engine.Step();
		r.StartCoroutine(r.flechaF());
		Assert.True(r.flecha.gameObject.activeSelf);
		// After 3 s the arrow points along +x, toward the enemy at x 100. By 5.5 s it has been
		// hidden.
		Engine.Step(180);
		Assert.True(r.flecha.forward.x > 0.95f);
		Engine.Step(150);
		Assert.False(r.flecha.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("insideKepler22b")]
	[InlineData("insideNeptune")]
	public void RadarWithNoEnemiesLeftMarksKeplerAndHintsOnNeptune(string scene)
	{
		SceneManager.SetActive(scene);
		Engine.Spawn<Radar>("radar");
		Engine.Step(2);
		// With no enemies, Kepler 22b is marked as cleared in PlayerPrefs, and only Neptune prints
		// the hint.
		Assert.Equal(scene == "insideKepler22b" ? 1 : 0, PlayerPrefs.GetInt("insideKepler22b"));
		Assert.Equal(scene == "insideNeptune", Engine.ScreenLines().Any(l => l.Contains("search the final enemy")));
	}
}
