/*
 * Exercises the main menu: reading the save at start-up, the settings panel and its toggles, coin
 * purchases, language switching, the play, simulation and tutorial paths into level1, the update
 * and support prompts, and quitting. Each test gets a menu from Menu() and drives it with taps on
 * its GUITexture elements (Engine.Tap), OnGUI button presses or keys. It then checks mainMenu
 * statics, PlayerPrefs, DBManager funds and player data, and SceneManager.loads. The constructor
 * resets statics an earlier test may have left set, and Press and Key add the steps the menu needs
 * to act on an input.
 */
using SIS;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests : Scene
{
	/// <summary>
	/// The save holds only 300 coins and ship type 3. The first start copies both into statics and
	/// grants the first-run defaults: 5 kits saved to DBManager, 5 missiles, and PlayerPrefs
	/// quality 2, insideTitan 1 and towns 3. The play rect checked here is also what the touch test
	/// below aims at.
	/// </summary>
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

	// Game statics the menu tests rely on, as a fresh launch has them.
	public MainMenuTests()
	{
		mainMenu.simulator = mainMenu.retirada = mainMenu.muestraHelp = false;
		tutorial.ns = loadingScreen.loading = AudioListener.pause = false;
	}

	// Presses an OnGUI button and lets the menu act on it.
	static void Press(params string[] labels)
	{
		// Two steps follow each press, so a chain such as "Yes", "Yes" reaches the second dialog
		// before its button is pressed.
		foreach (string label in labels)
		{
			GUI.Press(label);
			Engine.Step(2);
		}
	}

	/// <summary>
	/// Searches the lines the engine reports on screen for a substring, so text anywhere in a line
	/// matches.
	/// </summary>
	static bool Shows(string text) => Engine.ScreenLines().Exists(l => l.Contains(text));

	static void Key(string name)
	{
		Input.Hold(name);
		Engine.Step();
		Input.Release(name);
		// Forty steps after the release let the menu finish what the key started, such as opening
		// a panel or a quit prompt.
		Engine.Step(40);
	}

	// Lets the intro's title fly past z 5, then a tap skips the rest and the level loads.
	static void SkipIntro(mainMenu menu)
	{
		Engine.Step(30);
		Assert.True(menu.title2.transform.localPosition.z > 5);
		Assert.Empty(SceneManager.loads);
		// The touch lasts one frame and is cleared before stepping on, so it counts as a single
		// tap.
		Input.SetTouches(new Touch { position = new Vector2(640, 360), phase = TouchPhase.Ended });
		Engine.Step();
		Input.SetTouches();
		Engine.Step(2);
		Assert.Equal("level1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ComingBackFromTheStoreOpensSettings()
	{
		// The shop flag marks a return from the store. The menu consumes it and opens on the
		// settings panel with play hidden.
		UIButtonScene.shop = true;
		var menu = Menu();
		Assert.False(UIButtonScene.shop);
		Assert.True(menu.control.enabled);
		Assert.False(menu.play.enabled);
	}

	[Fact]
	public void TouchesHighlightOpenSettingsReturnAndOpenTheShop()
	{
		var menu = Menu();
		// (200, 480) falls inside the play rect, x 80 to 434.1 and y 465 to 525.9. A stationary
		// finger there turns the button yellow without pressing it.
		Input.SetTouches(new Touch { position = new Vector2(200, 480), phase = TouchPhase.Stationary });
		Engine.Step();
		Input.SetTouches();
		Assert.Equal(Color.yellow, menu.play.color);
		Engine.Tap(menu.settings);
		Assert.False(menu.play.enabled);
		Assert.True(menu.music.enabled && menu.returnMenu.enabled && menu.life.enabled);
		Engine.Tap(menu.returnMenu);
		Assert.True(menu.play.enabled);
		Assert.False(menu.music.enabled);
		Engine.Tap(menu.help);
		Assert.True(Shows("Watch turorial?"));
		Press("No");
		// Coins set just before the shop tap are saved as the store scene, Vertical, loads.
		mainMenu.coins = 77;
		Engine.Tap(menu.shopMenu);
		Assert.Equal(77, DBManager.GetFunds("coins"));
		Assert.Equal(new[] { "Vertical" }, SceneManager.loads);
	}

	[Fact]
	public void SettingsTogglesCycleAndSave()
	{
		var menu = Menu();
		menu.musica2.loop = true;
		Engine.Tap(menu.settings);
		Engine.Tap(menu.control);
		Assert.Equal(1, PlayerPrefs.GetInt("tilt"));
		Assert.Equal("textures[20]", menu.control.texture.name);
		// Three taps cycle the music. The first turns musica2 off, the second pauses the
		// AudioListener, and the third unpauses it and plays musica2, leaving the stored value
		// back at 0.
		Engine.Tap(menu.music);
		Assert.False(menu.musica2.enabled);
		Assert.Equal("textures[22]", menu.music.texture.name);
		Engine.Tap(menu.music);
		Assert.True(AudioListener.pause);
		Engine.Tap(menu.music);
		Assert.False(AudioListener.pause);
		Assert.True(menu.musica2.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		// Quality taps store 0, 1, 2 in PlayerPrefs, but the engine level goes 1, 0, 2. The stored
		// value and the QualitySettings level differ for the first two.
		foreach (var (stored, level) in new[] { (0, 1), (1, 0), (2, 2) })
		{
			Engine.Tap(menu.quality);
			Assert.Equal(stored, PlayerPrefs.GetInt("quality"));
			Assert.Equal(level, QualitySettings.GetQualityLevel());
		}
		Engine.Tap(menu.mode);
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.Equal("textures[35]", menu.mode.texture.name);
	}

	[Fact]
	public void LanguageSwitchesTextsAndTextures()
	{
		// Language 1 swaps the play and flag textures and the intro texts, and the settings
		// credits label reads Créditos: 0. Tapping the flag goes back to 0 and the English labels.
		var menu = Menu();
		Engine.Tap(menu.idioma);
		Assert.Equal(1, PlayerPrefs.GetInt("language"));
		Assert.Equal("textures[1]", menu.play.texture.name);
		Assert.Equal("textures[15]", menu.flag.texture.name);
		Assert.True(menu.introduccionText[1].activeSelf);
		Assert.False(menu.introduccionText[0].activeSelf);
		Engine.Tap(menu.settings);
		Assert.Equal("Créditos: 0", menu.credits.text);
		Engine.Tap(menu.returnMenu);
		Engine.Tap(menu.flag);
		Assert.Equal(0, PlayerPrefs.GetInt("language"));
		Assert.Equal("textures[0]", menu.play.texture.name);
		Assert.Equal("Spaceship: 1", menu.player.text);
	}

	/// <summary>
	/// Yes takes each item's price from 150 coins: 100 for a kit, 10 for a missile, 20 for stealth.
	/// One purchase brings the count and its label to 6, and the menu does not leave.
	/// </summary>
	[Theory]
	[InlineData("life", 100)]
	[InlineData("missile", 10)]
	[InlineData("invisible", 20)]
	public void ConsumablesCostTheirPrice(string item, int price)
	{
		DBManager.SetFunds("coins", 150);
		var menu = Menu();
		Engine.Tap(menu.settings);
		Engine.Tap(Engine.Element(item));
		Press("Yes");
		Assert.Equal(150 - price, mainMenu.coins);
		Assert.Equal(6, item == "life" ? mainMenu.vidas : item == "missile" ? mainMenu.misiles : mainMenu.manto);
		Assert.Equal("6", Engine.Element(item).GetComponent<GUIText>().text);
		Assert.Empty(SceneManager.loads);
	}

	[Fact]
	public void TooFewCoinsOpensTheStoreInstead()
	{
		DBManager.SetFunds("coins", 99);
		var menu = Menu();
		Engine.Tap(menu.settings);
		Engine.Tap(menu.life);
		Press("Yes");
		Assert.Equal(5, mainMenu.vidas);
		Assert.Equal(99, DBManager.GetFunds("coins"));
		Assert.Equal(new[] { "Vertical" }, SceneManager.loads);
	}

	[Fact]
	public void ALockedShipIsBoughtOrDeclined()
	{
		DBManager.SetFunds("coins", 200);
		var menu = Menu();
		Engine.Tap(menu.settings);
		Engine.Tap(menu.player);
		Assert.True(Shows("Ship Cost"));
		Press("Yes");
		Assert.Equal(0, mainMenu.coins);
		Assert.Equal(2, mainMenu.playerType);
		Engine.Tap(menu.player);
		Press("No");
		Assert.Equal(1, mainMenu.playerType);
		Engine.Tap(menu.returnMenu);
		Engine.Tap(menu.quit);
		Assert.Equal(1, DBManager.GetPlayerData("soldNave2").AsInt);
		Assert.Equal(0, DBManager.GetPlayerData("soldNave3").AsInt);
	}

	[Fact]
	public void LasersAreBoughtAndChosen()
	{
		DBManager.SetFunds("coins", 1000);
		var menu = Menu();
		Engine.Tap(menu.settings);
		Engine.Tap(menu.laser);
		// Pressing textures[43] only shows a Red Laser cost. textures[42] with Yes spends all 1000
		// coins and saves laserType1 and laserChosen as 1. textures[41] picks laser 0, and
		// textures[42] reselects the owned laser without a prompt.
		Press("textures[43]");
		Assert.True(Shows("Red Laser cost"));
		Press("textures[42]", "Yes");
		Assert.Equal(0, mainMenu.coins);
		Assert.Equal(1, PlayerPrefs.GetInt("laserType1"));
		Assert.Equal(1, PlayerPrefs.GetInt("laserChosen"));
		Press("textures[41]");
		Assert.Equal(0, PlayerPrefs.GetInt("laserChosen"));
		Press("textures[42]");
		Assert.Equal(1, PlayerPrefs.GetInt("laserChosen"));
		Assert.Equal("textures[45]", menu.laser.texture.name);
		Press("textures[43]");
		Assert.Equal(1, PlayerPrefs.GetInt("laserChosen"));
		Assert.True(Shows("Red Laser cost"));
	}

	[Fact]
	public void MoonsDialogEnlargesCyclesAndOpensTheStore()
	{
		// With soldLuna2 owned, the dialog opens on Enceladus. textures[53] enlarges that picture
		// to width 1277 and hides Yes. Pressing it again and then No leads to Europa, and Yes
		// there stores lunaType 3 and opens the store.
		PlayerPrefs.SetInt("soldLuna2", 1);
		var menu = Menu();
		Engine.Tap(menu.settings);
		Engine.Tap(menu.lunas);
		Assert.True(Shows("Enceladus"));
		Press("textures[53]");
		Assert.Contains(GUI.screen, d => d.text == "textures[53]" && d.rect.width == 1277);
		Assert.False(Shows("button: Yes"));
		Press("textures[53]", "No");
		Assert.True(Shows("Europa"));
		Assert.Equal("textures[49]", menu.lunas.texture.name);
		Press("Yes");
		Assert.Equal(3, PlayerPrefs.GetInt("lunaType"));
		Assert.Equal(new[] { "Vertical" }, SceneManager.loads);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void PlayStartsANewGameOrContinues(bool newGame)
	{
		// primeraVez 1 skips the first-run tutorial offer. A new game needs two Yes answers and
		// clears the saved insideMars, while continuing keeps it. Calibrating with y −0.5 and z
		// −0.7 stores gDirY 0.2, and the intro replaces the menu buttons.
		PlayerPrefs.SetInt("primeraVez", 1);
		PlayerPrefs.SetInt("insideMars", 1);
		Input.acceleration = new Vector3(0, -0.5f, -0.7f);
		var menu = Menu();
		Engine.Tap(menu.play);
		Assert.True(Shows("New Game?"));
		if (newGame)
			Press("Yes", "Yes");
		else
			Press("No");
		Assert.True(Shows("Tap ''Ok'' to calibrate"));
		Press("Ok");
		Assert.Equal(0.2f, scriptPlayer.gDirY, 4);
		Assert.Equal(newGame ? 0 : 1, PlayerPrefs.GetInt("insideMars"));
		Assert.True(menu.title2.activeSelf);
		Assert.False(menu.play.enabled);
		SkipIntro(menu);
		// Assert.All also passes on an empty list, so the active-scene check inside SkipIntro is
		// what proves level1 loaded. An ad has been shown and vida 100 saved.
		Assert.All(SceneManager.loads, s => Assert.Equal("level1", s));
		Assert.NotEmpty(Advertisement.shows);
		Assert.True(loadingScreen.loading);
		Assert.Equal(100, DBManager.GetPlayerData("vida").AsFloat);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 0)]
	public void SimulationSetsTheFlagAndLoadsLevel1(int noAds, int ads)
	{
		// noAds funds of 1 suppress the ad and 0 lets exactly one show. Either way the simulator
		// flag is set and level1 loads once.
		PlayerPrefs.SetInt("primeraVez", 1);
		PlayerPrefs.SetInt("tilt", 1);
		DBManager.SetFunds("noAds", noAds);
		var menu = Menu();
		Engine.Tap(menu.simulation);
		Engine.Step(2);
		Assert.True(mainMenu.simulator);
		Assert.Equal(ads, Advertisement.shows.Count);
		Assert.Equal(new[] { "level1" }, SceneManager.loads);
	}

	[Fact]
	public void FirstRunAsksForTheTutorialThenPlaysWithoutAnAd()
	{
		// A fresh save has no primeraVez, so Play first offers the tutorial. Yes sets tutorial.ns,
		// saves primeraVez 1 and goes on to calibration, and this first play shows no ad.
		var menu = Menu();
		Engine.Tap(menu.play);
		Assert.True(Shows("Watch turorial?"));
		Press("Yes");
		Assert.True(tutorial.ns);
		Assert.Equal(1, PlayerPrefs.GetInt("primeraVez"));
		Assert.True(Shows("Tap ''Ok'' to calibrate"));
		Press("Ok");
		Assert.True(menu.title2.activeSelf);
		SkipIntro(menu);
		Assert.Empty(Advertisement.shows);
	}

	[Fact]
	public void HelpsModeButtonLeadsIntoSimulation()
	{
		// The help dialog's Game mode button with Yes starts the simulation with the tutorial flag
		// set, one ad and a single level1 load.
		PlayerPrefs.SetInt("primeraVez", 1);
		PlayerPrefs.SetInt("tilt", 1);
		var menu = Menu();
		Engine.Tap(menu.help);
		Press("Game mode", "Yes");
		Assert.True(tutorial.ns);
		Assert.True(mainMenu.simulator);
		Assert.Single(Advertisement.shows);
		Assert.Equal(new[] { "level1" }, SceneManager.loads);
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(0, false)]
	public void UpdateCheckShowsInfoWhenTheRemoteBuildIsNewer(int remote, bool shown)
	{
		// A remote bundleVersionCode of 5 counts as newer than the running build and 0 does not.
		// Only a newer build shows the info button. Its Yes opens one URL, closes the prompt and
		// stores mensaje 0.
		RemoteSettings.Set("bundleVersionCode", remote);
		var menu = Menu();
		Engine.Step();
		Assert.Equal(shown, menu.info.enabled);
		if (!shown) return;
		Engine.Tap(menu.info);
		Assert.True(Shows("New version Available Update?"));
		Press("Yes");
		Assert.Single(Application.openedURLs);
		Assert.False(Shows("New version"));
		Assert.Equal(0, PlayerPrefs.GetInt("mensaje"));
	}

	[Theory]
	[InlineData("Yes")]
	[InlineData("No")]
	public void AnUpdatePromptLeftPendingBringsTheButtonsBack(string answer)
	{
		// mensaje 2 is an update prompt still pending from before. The menu opens on it with its
		// buttons hidden, and either answer clears mensaje and brings play, settings and quit
		// back.
		PlayerPrefs.SetInt("mensaje", 2);
		var menu = Menu();
		Assert.False(menu.play.enabled);
		Assert.True(Shows("New version Available Update?"));
		Press(answer);
		Assert.True(menu.play.enabled && menu.settings.enabled && menu.quit.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("mensaje"));
	}

	[Theory]
	[InlineData("Yes", 1)]
	[InlineData("No", 0)]
	public void SupportMessageOpensTheStoreOrCloses(string answer, int loads)
	{
		// mensaje 1, which the ship sets after the first departure (see PlayerTests), opens a
		// message from the developer instead. Yes loads the store scene and No just closes it, and
		// both clear mensaje and restore the buttons.
		PlayerPrefs.SetInt("mensaje", 1);
		var menu = Menu();
		Assert.False(menu.play.enabled);
		Assert.True(Shows("Developer: Alex Rivera"));
		Press(answer);
		Assert.True(menu.play.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("mensaje"));
		Assert.Equal(loads, SceneManager.loads.Count);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void QuitSavesFirst(bool escape)
	{
		// Both the quit button and escape followed by Yes save the 42 coins to DBManager along
		// with the quit request.
		var menu = Menu();
		mainMenu.coins = 42;
		if (escape)
		{
			Key("escape");
			Assert.True(Shows("Do you want to quit?"));
			Press("Yes");
		}
		else
			Engine.Tap(menu.quit);
		Assert.True(Application.quitRequested);
		Assert.Equal(42, DBManager.GetFunds("coins"));
	}

	[Fact]
	public void ANewStartReadsBackWhatTheMenuSaved()
	{
		// Engine.Reset ends the run, so the second Menu reads only what was saved. The 10 coins
		// buy one missile, leaving 0 coins and 1 missile, since primeraVez 1 gives no first-run
		// grant. The language and tilt choices are kept, and the shop tap saves the funds before
		// the reset.
		PlayerPrefs.SetInt("primeraVez", 1);
		DBManager.SetFunds("coins", 10);
		var menu = Menu();
		Engine.Tap(menu.settings);
		Engine.Tap(menu.control);
		Engine.Tap(menu.missile);
		Press("Yes");
		Engine.Tap(menu.returnMenu);
		Engine.Tap(menu.idioma);
		Engine.Tap(menu.shopMenu);
		Engine.Reset();
		menu = Menu();
		Assert.Equal(0, mainMenu.coins);
		Assert.Equal(1, mainMenu.misiles);
		Assert.Equal(1, mainMenu.language);
		Assert.Equal("textures[20]", menu.control.texture.name);
		Assert.Equal("textures[1]", menu.play.texture.name);
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsEditor, true)]
	[InlineData(RuntimePlatform.Android, false)]
	public void EditorKeysDriveTheMenu(RuntimePlatform platform, bool editor)
	{
		// Keys work only in the editor. On Android, c leaves settings closed and the test stops.
		// In the editor, c opens settings, h cycles music to 1, l offers a health kit, j returns
		// to the menu, z switches language and f opens the store.
		Application.platform = platform;
		var menu = Menu();
		Key("c");
		Assert.Equal(editor, menu.music.enabled);
		if (!editor) return;
		Key("h");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Key("l");
		Assert.True(Shows("Health Cost"));
		Key("j");
		Assert.True(menu.play.enabled);
		Key("z");
		Assert.Equal(1, mainMenu.language);
		Key("f");
		Assert.Equal(new[] { "Vertical" }, SceneManager.loads);
	}
}
