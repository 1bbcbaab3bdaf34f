// The level1 scene as the example builds it, the plainest way the scripts allow: the player's
// ship tagged player0 with its scripts, the objects the scripts find by name, the sun, the
// planets, the minimap, the unlocks and one enemy. Every other reference is a blank placeholder.
// scriptHealth has an object of its own: it hides the ship on death and asks to go on.
using System.Collections.Generic;
using UnityEngine;

public static class Level1
{
	static readonly string[] planets = { "Mercury", "Venus", "Earth", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune" };
	static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

	public static scriptPlayer Build()
	{
		scripts.Clear();
		new GameObject("preEnemyCredits");
		var ship = Object("Feisar_Ship", "player0", new Vector3(0, 0, -1000));
		new GameObject("prePlayer").transform.SetParent(ship.transform, false);
		ship.AddComponent<AudioSource>();
		var player = Add<scriptPlayer>(ship);
		var health = Add<scriptHealth>(Object("scriptHealth"));
		player.radarScript = Add<Radar>(ship);
		player.vistasScript = Add<scriptVistas>(ship);
		player.vistasScript.vistasText = new[] { Blank("vistasText[0]"), Blank("vistasText[1]"), Blank("vistasText[2]") };
		player.vistasScript.vistas = player.vistasScript.vistasText[0];
		player.powerLaser = new[] { Laser(ship, -3.3f), Laser(ship, 3.3f) };
		Add<FPSInputController>(ship);
		(health.ScriptP, health.player, health.planeta) = (player, ship, new int[14]);
		player.radarScript.centerObject = ship.transform;

		var sun = Add<scriptSun>(Object("Sun"));
		sun.gameObject.AddComponent<MeshRenderer>();
		(sun.target, sun.limX, sun.limY, sun.limZ) = (ship.transform, new Vector2(6000, -6000), new Vector2(6000, -6000), new Vector2(6000, -6000));
		var map = Add<plane>(Object("plane"));
		(map.player, map.centerObject, player.map) = (ship, ship.transform, map.gameObject);
		var niveles = Add<scriptNiveles>(Object("scriptNiveles"));
		for (int i = 0; i < planets.Length; i++)
		{
			var planet = Add<scriptPlaneta>(Object(planets[i]));
			planet.gameObject.AddComponent<MeshRenderer>();
			(planet.loadLevel, planet.player, planet.a, planet.size, planet.planeta) = ("inside" + planets[i], ship.transform, 600 + 500 * i, Vector3.one * 50, new int[12]);
			typeof(plane).GetField(planets[i].ToLower()).SetValue(map, planet.gameObject);
			if (i > 0) typeof(scriptNiveles).GetField(planets[i].ToLower() + "P").SetValue(niveles, planet.gameObject);
		}
		var enemy = Add<scriptEnemigo>(Object("enemigo", "enemigo", new Vector3(0, 0, -800)));
		enemy.powerLaser = Laser(enemy.gameObject, 0);

		foreach (var s in scripts) Engine.Placeholders(s);
		(player.fireButton.texture, player.disparoAire.tag) = (player.laserText, "disparo");
		foreach (var s in scripts) s.gameObject.SetActive(true);
		return player;
	}

	static GameObject Object(string name, string tag = "Untagged", Vector3 position = default)
	{
		var g = new GameObject(name) { tag = tag };
		g.SetActive(false);
		g.transform.position = position;
		return g;
	}

	static T Add<T>(GameObject g) where T : MonoBehaviour
	{
		T script = g.AddComponent<T>();
		scripts.Add(script);
		return script;
	}

	static GUITexture Blank(string name) => new GameObject(name).AddComponent<GUITexture>();

	static powerLaser Laser(GameObject holder, float x)
	{
		var g = Object("powerLaser", "Untagged", new Vector3(x, 0, 0));
		g.transform.SetParent(holder.transform, false);
		g.AddComponent<AudioSource>();
		var laser = Add<powerLaser>(g);
		laser.laser = holder.tag == "player0" ? "right" : "enemigo";
		return laser;
	}
}
