using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : Scene
{
	static string Message() => GUI.screen.FirstOrDefault(d => d.rect.Equals(new Rect(240, 170, 800, 300))).text;

	static void StepUntil(System.Func<bool> done, int seconds)
	{
		for (int i = 0; i < 60 * seconds && !done(); i++) Engine.Step();
	}

	// The README's trips, from level1 as the menu leaves it after "Watch tutorial?" Yes: in the
	// game the enemy is shot down first; in the simulator there is none to shoot.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheTripGoesFromTheTutorialByTheMapToMercurysBaseAndBackToTheReturnPoint(bool simulator)
	{
		(mainMenu.playerType, mainMenu.vida, mainMenu.manto, scriptPlayer.gDirY, tutorial.ns, mainMenu.simulator) = (1, 100, 5, -2, true, simulator);
		Engine.sceneBuilder = Scenes.Build;
		SceneManager.SetActive("level1");
		Scenes.Build("level1");
		Engine.Step(60 * 8);
		Assert.StartsWith("SPACESHIP MOVEMENT", Message());
		GUI.Press("Ok");
		Engine.Step(60 * 6);
		Assert.StartsWith("SPEED UP", Message());
		GUI.Press("X");
		Engine.Step();
		GUI.Press("Yes");
		Engine.Step();
		Engine.Tap(GUI.At("Map"));
		Engine.Step();
		Engine.Tap(GUI.At("mercuryTex"));
		Assert.Equal("Mercury", scriptPlayer.planetName);
		Engine.Tap(Engine.Element("boostButton"));
		StepUntil(() => SceneManager.GetActiveScene().name != "level1", 120);
		Assert.Equal("insideMercury", SceneManager.GetActiveScene().name);
		Vector3 back = scriptPlayer.lastPosition;
		var player = GameObject.FindWithTag("player0").GetComponent<scriptPlayer>();
		Engine.Step(60 * 2);
		if (!simulator)
		{
			Assert.Contains(GUI.screen, d => d.text == "Destroy all enemies and then land on the base.");
			Engine.Tap(player.menuButton);
			Engine.Tap(GUI.At("Stealth: 5"));
			Engine.Step(120);
			for (int i = 0; i < 4; i++) { Engine.Tap(player.fireButton); Engine.Step(60); }
			Engine.Step(60 * 6);
		}
		Assert.Empty(Radar.enemigos);
		Engine.Tap(new Vector2(640, 360), 2);
		Engine.Tap(player.boostButton);
		StepUntil(() => player.landed, 15);
		Assert.True(player.landed);
		GUI.Press("Take off");
		StepUntil(() => SceneManager.GetActiveScene().name == "level1", 25);
		Engine.Step();
		Assert.Equal(simulator ? 0 : 50 + 1, mainMenu.coins); // the first departure and the kill
		Assert.Equal(simulator ? 0 : 1, PlayerPrefs.GetInt("insideMercury"));
		Assert.Equal(back, GameObject.FindWithTag("player0").transform.position);
	}

	// Landing by tilt on a surface's ground, the ship stops a little inside the floor; the pilot
	// who steps out stands on it.
	[Fact]
	public void ThePilotWhoStepsOutOnTheGroundStandsOnTheFloor()
	{
		(mainMenu.playerType, mainMenu.vida) = (1, 100);
		PlayerPrefs.SetInt("insideMars", 1);
		SceneManager.SetActive("insideMars");
		Scenes.Build("insideMars");
		Engine.Step(60);
		Engine.Tap(new Vector2(640, 360), 2);
		Input.acceleration = new Vector3(0, -0.3f, -0.95f);
		StepUntil(() => scriptPlayer.salNave, 20);
		Assert.True(scriptPlayer.salNave);
		var pilot = GameObject.FindWithTag("player0").transform;
		Engine.Step(60 * 2);
		Assert.InRange(pilot.position.y, -0.1f, 0.6f);
	}
}
