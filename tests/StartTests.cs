using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : Scene
{
	[Fact]
	public void Level1AsTheExampleBuildsItRunsAndShowsTheHud()
	{
		(mainMenu.playerType, mainMenu.simulator, mainMenu.vida, mainMenu.language, wormhole.system, scriptPlayer.gDirY) = (1, false, 100, 0, 0, -2);
		// gDirY -2 is what the menu's calibration gives with the device at rest, as in the example.
		SceneManager.SetActive("level1");
		var player = Level1.Build();
		Engine.Step(60);
		Assert.Contains("pauseButton, boostButton, fireButton=laserText, menuButton", Engine.ScreenLines()[0]);
		Engine.Tap(player.boostButton);
		Engine.Step(60);
		Assert.InRange(scriptPlayer.factor, 0.1f, 0.3f);
		Assert.InRange(player.transform.position.z, -999.5f, -995f);
	}
}
