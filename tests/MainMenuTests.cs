using SIS;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class MainMenuTests : Scene
{
	[Fact]
	public void StartUpReadsTheSaveAndGrantsTheFirstRun()
	{
		DBManager.SetFunds("coins", 300);
		DBManager.SetPlayerData("playerType", new JSONData(3));
		var menu = Menu();
		Assert.Equal(300, mainMenu.coins);
		Assert.Equal(3, mainMenu.playerType);
		Assert.Equal(5, DBManager.GetPlayerData("vidas").AsInt);
		Assert.Equal(5, mainMenu.misiles);
		Assert.Equal(2, PlayerPrefs.GetInt("quality"));
		Assert.Equal(1, PlayerPrefs.GetInt("insideTitan"));
		Assert.Equal(3, PlayerPrefs.GetInt("towns"));
		Assert.True(menu.play.enabled);
		Assert.Equal(new Rect(80, 465, 354.1f, 60.9f), menu.play.pixelInset);
	}
}
