// The scenes as the example builds them, the plainest way the scripts allow: mainMenu; level1 with
// the player's ship, the sun, the planets on their orbits and the Moon, the map with its nebulae,
// the unlocks, an enemy that hunts, a wormhole, the tutorial and the info panel; and any planet or
// moon surface (inside...) with the same ship, a solid floor with the ground's trigger in it, the
// sea, the base, the terrain limits, the shelter and its robot, an enemy that hunts, the alien core,
// the tutorial and the info panel. Every other reference is a blank placeholder. What scripts
// instantiate (shots, blasts, gems) sits under an inactive holder, as a prefab sits outside the scene.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	// Orbital elements at 1 Jan 2000 (degrees; v in degrees a day): eccentricity, inclination,
	// ascending node, argument of perihelion, mean anomaly, mean motion.
	static readonly (string name, float e, float i, float n, float w, float Mo, float v)[] planets = {
		("Mercury", 0.2056f, 7.005f, 48.331f, 29.124f, 174.796f, 4.0923f),
		("Venus", 0.0068f, 3.395f, 76.68f, 54.884f, 50.115f, 1.6021f),
		("Earth", 0.0167f, 0, 348.739f, 114.208f, 358.617f, 0.9856f),
		("Mars", 0.0934f, 1.85f, 49.558f, 286.502f, 19.373f, 0.524f),
		("Jupiter", 0.0489f, 1.303f, 100.464f, 273.867f, 20.02f, 0.0831f),
		("Saturn", 0.0565f, 2.485f, 113.665f, 339.392f, 317.02f, 0.0335f),
		("Uranus", 0.0457f, 0.773f, 74.006f, 96.998f, 142.238f, 0.0117f),
		("Neptune", 0.0113f, 1.77f, 131.784f, 273.187f, 256.228f, 0.006f) };
	static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	static GameObject prefabs;

	public static void Build(string scene)
	{
		scripts.Clear();
		prefabs = new GameObject("prefabs");
		prefabs.SetActive(false);
		new GameObject("Loading").AddComponent<loadingScreen>();
		if (scene == "mainMenu")
			Engine.Spawn<mainMenu>("mainMenu").actualizacion = new GameObject("unityRemote").AddComponent<unityRemote>();
		else if (scene == "level1")
			Level1();
		else if (scene.StartsWith("inside"))
			Surface();
		foreach (var s in scripts) Engine.Placeholders(s);
		foreach (var s in scripts) s.gameObject.SetActive(true);
	}

	// The ship starts 800 above the Sun, whence no planet lies behind it.
	static void Level1()
	{
		var player = Ship(new Vector3(0, 800, 0));
		var sun = Add<scriptSun>(Object("Sun", "sun"));
		sun.gameObject.AddComponent<MeshRenderer>();
		Trigger(sun.gameObject, 100);
		(sun.target, sun.limX, sun.limY, sun.limZ) = (player.transform, new Vector2(6000, -6000), new Vector2(6000, -6000), new Vector2(6000, -6000));
		var map = Add<plane>(Object("plane"));
		(map.player, map.centerObject, player.map) = (player.gameObject, sun.transform, map.gameObject);
		(map.nebulaRed, map.nebulaBlue) = (Place("Nebula_R", new Vector3(-3000, 0, 2500)), Place("Nebula_B", new Vector3(3500, 0, -2000)));
		var niveles = Add<scriptNiveles>(Object("scriptNiveles"));
		for (int k = 0; k < planets.Length; k++)
		{
			var o = planets[k];
			var planet = Add<scriptPlaneta>(Object(o.name, "inside" + o.name));
			planet.gameObject.AddComponent<MeshRenderer>();
			Trigger(planet.gameObject, 0.5f);
			(planet.loadLevel, planet.player, planet.size, planet.planeta, planet.nombre) = ("inside" + o.name, player.transform, Vector3.one * 50, new int[12], Label(o.name));
			(planet.a, planet.e, planet.i, planet.n, planet.w, planet.Mo, planet.v) = (600 + 500 * k, o.e, o.i, o.n, o.w, o.Mo, o.v);
			typeof(plane).GetField(o.name.ToLower()).SetValue(map, planet.gameObject);
			if (k > 0) typeof(scriptNiveles).GetField(o.name.ToLower() + "P").SetValue(niveles, planet.gameObject);
		}
		var moon = Add<scriptLunas>(Object("Moon", "insideMoon"));
		moon.loadLevel = "insideMoon";
		moon.transform.SetParent(map.earth.transform, false);
		(moon.transform.localPosition, moon.transform.localScale) = (new Vector3(1.5f, 0, 0), Vector3.one * 0.27f);
		moon.gameObject.AddComponent<MeshRenderer>();
		Trigger(moon.gameObject, 0.5f);
		// The wormhole recolours Venus and its atmosphere, renames its label, and opens its tunnel.
		Add<scriptAtm2>(Place("atmosphere", Vector3.zero, map.venus.transform));
		var hole = Add<wormhole>(Object("wormhole", "wormhole", new Vector3(-1200, 0, 1200)));
		hole.gameObject.AddComponent<MeshRenderer>();
		hole.gameObject.AddComponent<AudioSource>();
		Trigger(hole.gameObject, 20);
		(hole.planeta, hole.nombrePlaneta, hole.scriptSun, hole.scriptNiveles) = (map.venus, map.venus.GetComponent<scriptPlaneta>().nombre, sun, niveles);
		hole.inside = Object("inside");
		hole.inside.AddComponent<MeshRenderer>();
		hole.inside.AddComponent<OceanTexMovement>();
		Enemy(new Vector3(0, 800, 600));
		Guides(player);
	}

	// A planet or moon surface, 2000 from the origin (its play area out of the tutorial's sun
	// warning): the ship 20 above the ground, whose trigger is the floor (the ship lands where the
	// pilot walks), the base ahead, the enemy between. The terrain starts first, so that a cleared
	// scene's enemies are gone before the ship's radar counts them.
	static void Surface()
	{
		var o = new Vector3(2000, 0, 0);
		var terrain = Add<scriptPlaneta1Terrain>(Object("terrain"));
		var player = Ship(o + new Vector3(0, 20, 0));
		Box("ground", "suelo", o + new Vector3(0, -2, 0), new Vector3(2000, 2, 2000), true);
		Box("floor", "Untagged", o + new Vector3(0, -2, 0), new Vector3(2000, 2, 2000), false);
		Box("base", "base", o + new Vector3(0, 10, 70), new Vector3(40, 40, 40), true);
		Place("Agua", o + new Vector3(0, -100, 0)).AddComponent<MeshRenderer>(); // the sea the Earth, Uranus and Neptune surfaces recolour
		(terrain.player, terrain.limX, terrain.limY, terrain.limZ) = (player.transform, new Vector2(1000, 3000), new Vector2(-100, 1000), new Vector2(-1000, 1000));
		// The shelter, with its robot inside, stays off until the pilot builds it 30 above the
		// pilot, so its inside is 30 below its pivot, and the robot stands on its floor.
		var shelter = Object("refugio", "refugio", o + new Vector3(-100, 0, 0)).AddComponent<refugioScript>();
		shelter.gameObject.AddComponent<Animation>();
		Box(shelter.gameObject, 20, true);
		shelter.GetComponent<BoxCollider>().center = new Vector3(0, -30, 0);
		var robot = Place("robot", new Vector3(0, -29, 0), shelter.transform).AddComponent<ea>();
		(robot.tag, robot.refugio, robot.referencia, robot.ScriptP, player.refugio) = ("robot", shelter.transform, Place("floor", new Vector3(0, -29, 0), shelter.transform).transform, player, shelter.gameObject);
		robot.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		robot.gameObject.AddComponent<AudioSource>();
		Box(robot.gameObject, 2, true);
		Engine.Placeholders(shelter);
		Engine.Placeholders(robot);
		Enemy(o + new Vector3(0, 20, 40));
		var core = Add<scriptNucleo>(Object("nucleo", "nucleo", o + new Vector3(300, 20, 300)));
		core.gameObject.AddComponent<MeshRenderer>();
		core.gameObject.AddComponent<AudioSource>();
		Trigger(core.gameObject, 5);
		(core.player, core.distancia, core.nave) = (player.transform, 200, player.target);
		Guides(player);
	}

	// The tutorial and the info panel.
	static void Guides(scriptPlayer player)
	{
		var guide = Add<tutorial>(Object("tutorial"));
		(guide.ScriptP, guide.joystick) = (player, player.joystic.GetComponent<GUITexture>());
		(guide.aro, guide.finger) = (Blank("aro"), new[] { Blank("finger[0]"), Blank("finger[1]") });
		Add<scriptSimulator>(Object("scriptSimulator"));
	}

	// The player's ship tagged player0 with its scripts: a collider and a kinematic body so that
	// planets, shots and triggers meet it; the model in its own units under a holder at the scale
	// the views assume, with the gun point on it; the bolt, the missile with its trail and blast,
	// the shot on foot and the gem a breakdown drops; the lasers, the joystick and the pause
	// button; the health and the HUD alarm.
	static scriptPlayer Ship(Vector3 at)
	{
		new GameObject("preEnemyCredits");
		var ship = Object("prePlayer", "player0", at);
		ship.AddComponent<SphereCollider>();
		ship.AddComponent<Rigidbody>().isKinematic = true;
		ship.AddComponent<AudioSource>();
		var player = Add<scriptPlayer>(ship);
		var holder = Place("model", Vector3.zero, ship.transform);
		holder.transform.localScale = Vector3.one * 0.01f;
		player.target = Place("Feisar_Ship", new Vector3(0, 8.163452f, 0), holder.transform);
		player.Player = new GameObject[6]; // the six ships' models, one shown
		for (int i = 0; i < 6; i++)
			(player.Player[i] = Place("Player[" + i + "]", Vector3.zero, player.target.transform)).AddComponent<MeshRenderer>();
		player.arma1 = Place("arma1", new Vector3(-0.5457652f, 9.791024f, 100.7979f), player.target.transform).transform;
		player.referencia = Place("referencia", Vector3.zero, ship.transform).transform;
		(player.disparoAire, player.proyectil, player.disparoTierra) = (Template<scriptDisparo>("disparo1", "disparo"), Template<scriptDisparo>("torpedo1", "disparo"), Template<scriptDisparo>("disparoTierra", "disparo"));
		var missile = player.proyectil.GetComponent<scriptDisparo>();
		missile.estela = Place("estela", Vector3.zero, missile.transform).AddComponent<ParticleSystem>();
		missile.explosionSpace = missile.explosionPlanet = Template<scriptExplosion>("explosion", "Untagged", 20).gameObject;
		player.gema = Place("gema", Vector3.zero, prefabs.transform);
		player.gema.tag = "gema";
		Trigger(player.gema, 2).gameObject.AddComponent<BoxCollider>();
		player.gema.AddComponent<Rigidbody>();
		player.radarScript = Add<Radar>(ship);
		player.radarScript.centerObject = ship.transform;
		player.vistasScript = Add<scriptVistas>(ship);
		player.vistasScript.vistasText = new[] { Blank("vistasText[0]"), Blank("vistasText[1]"), Blank("vistasText[2]") };
		player.vistasScript.vistas = player.vistasScript.vistasText[0];
		player.powerLaser = new[] { Laser(ship, -3.3f), Laser(ship, 3.3f) };
		Add<FPSInputController>(ship).enabled = false;
		ship.GetComponent<CharacterMotor>().enabled = false;
		player.joystic = Blank("joystick", new Rect(40, 40, 200, 200)).gameObject;
		player.joystic.AddComponent<Joystick>();
		player.pauseButton = Blank("pauseButton", new Rect(20, 640, 60, 60));
		Engine.Placeholders(player);
		player.fireButton.texture = player.laserText;
		var health = Add<scriptHealth>(Object("scriptHealth"));
		(health.ScriptP, health.player, health.planeta) = (player, ship, new int[14]);
		Add<scriptWarning>(Object("scriptWarning"));
		return player;
	}

	// An enemy that hunts (type 4): within 300, or once shot, it chases and shoots the player. It
	// faces away from its target, so its shots leave from a launcher at its back.
	static void Enemy(Vector3 at)
	{
		var enemy = Add<scriptEnemigo>(Object("enemigo", "enemigo", at));
		(enemy.enemigoTipo, enemy.distanciaUmbral, enemy.posicion) = (4, 300, new[] { at, at });
		enemy.gameObject.AddComponent<MeshRenderer>();
		enemy.gameObject.AddComponent<AudioSource>();
		Trigger(enemy.gameObject, 2).gameObject.AddComponent<Rigidbody>().isKinematic = true;
		enemy.lanzador1 = Place("lanzador1", new Vector3(0, 0, -3), enemy.transform).transform;
		enemy.lanzador1.localRotation = Quaternion.Euler(-90, 0, 0);
		enemy.disparo = Template<scriptDisparoE>("disparoE", "disparo");
	}

	static GameObject Object(string name, string tag = "Untagged", Vector3 position = default)
	{
		var g = new GameObject(name) { tag = tag };
		g.SetActive(false);
		g.transform.position = position;
		return g;
	}

	static GameObject Place(string name, Vector3 at, Transform parent = null)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent, false);
		g.transform.localPosition = at;
		return g;
	}

	static T Add<T>(GameObject g) where T : MonoBehaviour
	{
		T script = g.AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	// A shot (or what else scripts instantiate) as they do: a trigger sphere with a kinematic body
	// and its sound.
	static Transform Template<T>(string name, string tag, float radius = 0.5f) where T : MonoBehaviour
	{
		var g = Place(name, Vector3.zero, prefabs.transform);
		g.tag = tag;
		Trigger(g, radius).gameObject.AddComponent<Rigidbody>().isKinematic = true;
		g.AddComponent<AudioSource>();
		Add<T>(g);
		return g.transform;
	}

	static SphereCollider Trigger(GameObject g, float radius)
	{
		var c = g.AddComponent<SphereCollider>();
		(c.radius, c.isTrigger) = (radius, true);
		return c;
	}

	static void Box(GameObject g, float size, bool trigger)
	{
		var c = g.AddComponent<BoxCollider>();
		(c.size, c.isTrigger) = (Vector3.one * size, trigger);
	}

	static void Box(string name, string tag, Vector3 at, Vector3 size, bool trigger)
	{
		var c = Place(name, at).AddComponent<BoxCollider>();
		(c.tag, c.size, c.isTrigger) = (tag, size, trigger);
	}

	// A HUD texture; one without a size starts hidden until its script shows it.
	static GUITexture Blank(string name, Rect inset = default)
	{
		var t = new GameObject(name).AddComponent<GUITexture>();
		(t.pixelInset, t.enabled) = (inset, inset.width > 0);
		return t;
	}

	static GUIText Label(string name)
	{
		var label = new GameObject(name + " label").AddComponent<GUIText>();
		label.enabled = false;
		return label;
	}

	static powerLaser Laser(GameObject holder, float x)
	{
		var g = Place("powerLaser", new Vector3(x, 0, 0), holder.transform);
		g.AddComponent<AudioSource>();
		var laser = Add<powerLaser>(g);
		laser.laser = "right";
		return laser;
	}
}
