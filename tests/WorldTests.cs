using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : Scene
{
	public WorldTests()
	{
		mainMenu.simulator = false; mainMenu.language = 0; wormhole.system = 0; wormhole.stay = false;
		scriptPlayer.factor = 0; scriptPlayer.findPlanet = false; scriptPlayer.planetName = null;
		scriptPlayer.hyperOn = false; scriptPlayer.pause = false; scriptPlayer.despegar = false; scriptPlayer.salNave = false;
		scriptPlayer.lastPosition = Vector3.zero; scriptPlayer.lastLevelLoaded = null; scriptPlayer.block2 = false;
		scriptHealth.curHp = 100; scriptWarning.start = false; loadingScreen.loading = false;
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

	static bool Drawn(string text) => GUI.screen.Any(d => d.text == text);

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
		var map = Engine.Spawn<plane>("map");
		map.venus = new GameObject("Venus");
		map.venus.transform.position = new Vector3(100, 0, 0);
		// The blip of Venus: 100 × 0.0275 px right of the bottom-left map centre (96, 624).
		var tap = new Touch { position = new Vector2(98.75f, 96), phase = TouchPhase.Ended, tapCount = 1 };
		Input.SetTouches(tap);
		Engine.Step();
		Assert.True(Drawn("Planet is locked!"));
		Assert.True(Drawn("venusTexDisabled"));
		Assert.False(scriptPlayer.findPlanet);
		PlayerPrefs.SetInt("insideMercury", 1);
		Engine.Step(61);
		Assert.True(Drawn("venusTexActive"));
		Assert.False(Drawn("Planet is locked!"));
		Assert.True(scriptPlayer.findPlanet);
		Assert.Equal("Venus", scriptPlayer.planetName);
	}

	[Theory]
	[InlineData("1", 0, "Mercury")]
	[InlineData("4", 0, null)]
	[InlineData("4", 1, "Mars")]
	public void MinimapEditorKeysPickByTheUnlockRule(string key, int earthAndMoon, string picked)
	{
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
		var p = Planet("insideMars", 1000, Mo: 10, v: 0.5f);
		Engine.Step();
		double days = (DateTime.Now - new DateTime(2000, 1, 1)).TotalDays;
		double m = (0.5 * days + 10) * Math.PI / 180;
		Assert.Equal(1000 * Math.Cos(m), p.transform.position.x, 0);
		Assert.Equal(1000 * Math.Sin(m), p.transform.position.z, 0);
		Assert.Equal(0, p.transform.position.y);
		Assert.Equal(25, p.transform.localEulerAngles.x, 2);
	}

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

	[Theory]
	[InlineData("insideMars", 0, "insideMars")]
	[InlineData("insideVenus", 0, "insideVenus")]
	[InlineData("insideVenus", 1, "insideGliese")]
	[InlineData("insideVenus", 2, "insideKepler22b")]
	public void FlyingIntoAPlanetSavesTheDayAndReturnPointAndLoadsItsScene(string level, int system, string scene)
	{
		wormhole.system = system;
		var p = Planet(level, 1000);
		p.player = Ship(new Vector3(990, 0, 0)).transform;
		Engine.Step(3);
		Assert.Equal(new[] { scene }, SceneManager.loads);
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
		p.player = Ship(new Vector3(1030, 0, 0)).transform;
		p.size = Vector3.one * 5;
		Engine.Step(3);
		Assert.Equal(1, PlayerPrefs.GetInt("dia"));
		Assert.Equal(1, PlayerPrefs.GetInt("tierra"));
	}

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
			Assert.Equal(new Vector3(999.5f, 200, 0), scriptPlayer.lastPosition);
			Assert.Equal("default", scriptPlayer.lastLevelLoaded);
		}
	}
}
