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
		scriptNucleo.restaVida = 100; scriptDisparo.target = null;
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
}
