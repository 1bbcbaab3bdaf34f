/*
 * Drives scriptHealth, the HUD that owns the health bar, the death and quit prompts, the pause
 * menu, the mission hints and the end credits, through a stepped engine. Health builds one beside
 * a player ship whose scriptPlayer stays disabled, so only the HUD reacts. Each test then moves
 * time with Engine.Step, changes statics such as scriptHealth.curHp or presses OnGUI buttons. It
 * checks statics, PlayerPrefs, DBManager funds and SceneManager.loads. mainMenu, scriptPlayer and
 * scriptHealth keep their state in statics, so Health resets the ones these tests depend on before
 * it builds anything.
 */
using System.Linq;
using SIS;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HealthTests : Scene
{
	// The HUD's scriptHealth beside the player's ship (its scriptPlayer present but not running),
	// with the level's "Loading" object; Start runs on the first step.
	internal static scriptHealth Health(string scene, float hp = 100, int vidas = 0, bool simulator = false)
	{
		// Statics outlive a test, so every one this HUD reads is set to a known value before the
		// scene is built: language, hp, kits, coins, the pause and breakdown flags, calibration,
		// wormhole state and listener pause. hp seeds mainMenu.vida, and vidas is the health-kit
		// count that the death prompt spends.
		mainMenu.simulator = simulator; mainMenu.language = 0; mainMenu.vida = hp; mainMenu.vidas = vidas; mainMenu.coins = 0;
		scriptPlayer.pause = scriptPlayer.block2 = scriptPlayer.salNave = scriptPlayer.hyperOn = false;
		scriptPlayer.tilt = 0; scriptPlayer.averia1 = 0; scriptPlayer.gDirY = 0;
		scriptEnemigo.pause = false; wormhole.system = 0; wormhole.stay = false; AudioListener.pause = false;
		loadingScreen.loading = false;
		SceneManager.SetActive(scene);
		// Created before the HUD is spawned, so it already exists when the HUD's Start runs on the
		// first step.
		new GameObject("Loading").AddComponent<loadingScreen>();
		var ship = new GameObject("player") { tag = "player0" };
		// The ship stays inactive while its scripts are added and given placeholder references,
		// and the player script is then disabled. Nothing of the ship runs before it is complete,
		// and only the HUD drives these tests.
		ship.SetActive(false);
		var player = ship.AddComponent<scriptPlayer>();
		Engine.Placeholders(player);
		player.enabled = false;
		Engine.Placeholders(ship.AddComponent<Radar>());
		ship.SetActive(true);
		var health = Engine.Spawn<scriptHealth>("health");
		health.ScriptP = player;
		health.player = ship;
		// Fourteen slots, indices 0 to 13. Start fills them from the saved progress, as the
		// settings test checks for slots 0, 1 and 13.
		health.planeta = new int[14];
		return health;
	}

	/// <summary>
	/// Matches by prefix against everything drawn through GUI, so a prompt that has more text after
	/// it still counts.
	/// </summary>
	static bool Shows(string text) => GUI.screen.Any(d => d.text.StartsWith(text));

	/// <summary>
	/// Holds the key across exactly one step and releases it afterwards, so the HUD sees a single
	/// press rather than a held key.
	/// </summary>
	static void Key(string key)
	{
		Input.Hold(key);
		Engine.Step();
		Input.Release(key);
	}

	/// <summary>
	/// Sets each comma-separated key to 1 in PlayerPrefs. Empty entries are dropped, so an empty
	/// string sets nothing and leaves every planet unfreed.
	/// </summary>
	static void SetAll(string keys)
	{
		foreach (string k in keys.Split(',', System.StringSplitOptions.RemoveEmptyEntries)) PlayerPrefs.SetInt(k, 1);
	}

	[Fact]
	public void SceneStartReadsSettingsProgressAndSizesTheHud()
	{
		Screen.width = 1920; Screen.height = 1080;
		PlayerPrefs.SetFloat("sensibility", 7);
		PlayerPrefs.SetInt("music", 1);
		SetAll("insideMercury,insideKepler22b");
		var h = Health("insideMars");
		Engine.Step();
		Assert.Equal(7, h.ScriptP.sensibility);
		// Mercury is saved as freed and Venus is not, so slot 0 reads 1 and slot 1 reads 0. The
		// saved Kepler22b shows up in the last slot, 13.
		Assert.Equal(new[] { 1, 0 }, new[] { h.planeta[0], h.planeta[1] });
		Assert.Equal(1, h.planeta[13]);
		Assert.Equal(20, scriptNucleo.restaVida);
		// At 1920 by 1080 the expected base position 19.2, 820.8 is 1% of the width and 76% of the
		// height, so these values move with Screen.width and Screen.height. The background covers
		// the whole screen.
		Assert.Equal(19.2f, h.@base.pixelInset.x, 3);
		Assert.Equal(820.8f, h.@base.pixelInset.y, 3);
		Assert.Equal(300, h.@base.pixelInset.width, 3);
		Assert.Equal(new Rect(0, 0, 1920, 1080), h.background.pixelInset);
		// A stored music value of 1 leaves the music tracks off while the flight sound stays on,
		// matching the music cycle test below.
		Assert.False(h.musica1.enabled);
		Assert.True(h.flight.enabled);
		Assert.False(h.cam.activeSelf);
	}

	[Fact]
	public void HealthBarFollowsCurHpAndDamageFlashes()
	{
		var h = Health("level1");
		Engine.Step();
		scriptHealth.curHp = 60;
		scriptHealth.damage = true;
		Engine.Step();
		// The HUD reads curHp and the damage flag on each step. At 60 hp the bar is 120 wide,
		// twice curHp, and mainMenu.vida follows curHp.
		Assert.Equal(120, h.vida.pixelInset.width, 3);
		Assert.Equal(60, mainMenu.vida);
		Assert.True(h.damageText.enabled);
		// Twenty more steps are enough for the damage flash to end and clear its flag.
		Engine.Step(20);
		Assert.False(scriptHealth.damage);
		Assert.False(h.damageText.enabled);
	}

	/// <summary>
	/// The rows bracket the breakdown threshold on a planet. In normal mode (0), 50 hp starts a
	/// breakdown and 65 does not. In hard mode (1) even 70 does. level1 never breaks down, and the
	/// ship stays active in every row.
	/// </summary>
	[Theory]
	[InlineData("insideMars", 0, 50, 1)]
	[InlineData("insideMars", 0, 65, 0)]
	[InlineData("insideMars", 1, 70, 1)]
	[InlineData("level1", 0, 50, 0)]
	public void BreakdownStartsAtTheRandomLimitOnAPlanet(string scene, int mode, float hp, int averia)
	{
		var h = Health(scene);
		Engine.Step();
		h.ScriptP.mode = mode;
		Engine.Step(40);
		scriptHealth.curHp = hp;
		Engine.Step();
		Assert.Equal(averia, scriptPlayer.averia1);
		Assert.True(h.player.activeSelf);
	}

	/// <summary>
	/// Outside the simulator the prompt offers a health kit and Yes spends one (2 to 1). In the
	/// simulator it asks to try again and the kit count stays at 2. Either way hp returns to 100,
	/// the ship comes back unpaused and no scene is loaded.
	/// </summary>
	[Theory]
	[InlineData(false, "Use health kit?", 1)]
	[InlineData(true, "Try again?", 2)]
	public void DeathPromptYesRevivesWithAHealthKit(bool simulator, string prompt, int kitsLeft)
	{
		var h = Health("level1", vidas: 2, simulator: simulator);
		// Seventy steps put the death after the opening fade, unlike the fade test below, which
		// dies at step 10.
		Engine.Step(70);
		scriptHealth.curHp = 30;
		Engine.Step();
		Assert.False(h.player.activeSelf);
		Assert.True(scriptPlayer.pause);
		Assert.True(Shows(prompt));
		GUI.Press("Yes");
		Engine.Step();
		Assert.Equal(100, scriptHealth.curHp);
		Assert.Equal(kitsLeft, mainMenu.vidas);
		Assert.True(h.player.activeSelf);
		Assert.False(scriptPlayer.pause);
		Assert.Empty(SceneManager.loads);
	}

	// Dying in the fade that follows the start: the fade reads the hidden ship's radar and throws,
	// after the prompt is drawn, until the revived ship lets it end.
	[Fact]
	public void ADeathDuringTheFadeStillAsksAndRevives()
	{
		var h = Health("level1", vidas: 2);
		// Ten steps in, the start fade is still running when hp drops, and two steps later the
		// prompt is up.
		Engine.Step(10);
		scriptHealth.curHp = 30;
		Engine.Step(2);
		Assert.True(Shows("Use health kit?"));
		// Expects the NullReferenceException that the fade throws while the ship is hidden to have
		// been logged, rather than letting it fail the test.
		Logged<System.NullReferenceException>();
		GUI.Press("Yes");
		// After Yes the fade can end. 120 steps later the ship is back, one kit is spent (2 to 1)
		// and the fade's background is off.
		Engine.Step(120);
		Assert.True(h.player.activeSelf);
		Assert.Equal(1, mainMenu.vidas);
		Assert.False(h.background.enabled);
	}

	/// <summary>
	/// With kits left, the prompt offers one and No declines it. With none, it asks to add health
	/// and Ok is the only answer. Both paths load mainMenu and mark the load as in progress.
	/// </summary>
	[Theory]
	[InlineData(2, "Use health kit?", "No")]
	[InlineData(0, "Add health to continue", "Ok")]
	public void DeathPromptLeavesToTheMenuSavingWhileItLoads(int vidas, string prompt, string answer)
	{
		Health("level1", vidas: vidas);
		Engine.Step(70);
		scriptHealth.curHp = 30;
		// Coins earned before the answer must still reach the save.
		mainMenu.coins = 70;
		Engine.Step();
		Assert.True(Shows(prompt));
		GUI.Press(answer);
		Engine.Step();
		Assert.Equal(new[] { "mainMenu" }, SceneManager.loads);
		Assert.True(Application.isLoadingLevel);
		Assert.True(loadingScreen.loading);
		// The save happens while the load runs, not at the press. Funds are still 0 right after
		// the answer and 70 one step later, the kit count is saved unchanged, and mainMenu is then
		// the active scene.
		Assert.Equal(0, DBManager.GetFunds("coins"));
		Engine.Step();
		Assert.Equal(70, DBManager.GetFunds("coins"));
		Assert.Equal(vidas, DBManager.GetPlayerData("vidas").AsInt);
		Assert.Equal("mainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void PauseMenuButtonsChangeAndSaveTheirSettings()
	{
		var h = Health("level1");
		Engine.Step(40);
		Key("p");
		Assert.True(Shows("PAUSE..."));
		Assert.True(scriptPlayer.pause);
		Assert.True(h.cam.activeSelf);
		// Each press flips one setting on screen: space mode on, normal to hard, Y inverted, music
		// on to off, and tilt to joystick. The slider then sets sensitivity to 8.
		foreach (string label in new[] { "Space Mode: Off", "Normal mode", "Invert Y axe", "Music: On", "Tilt" }) GUI.Press(label);
		GUI.Slide(new Rect(320, 570, 270, 30), 8);
		Engine.Step(2);
		Assert.True(Shows("Space mode: On") && Shows("Hard mode") && Shows("Music: Off") && Shows("Joystick") && Shows("+8"));
		GUI.Press("Return");
		Engine.Step(10);
		// Return needs ten steps to close the menu. After that the stored values are checked, and
		// inv -1 and sensibility 8 have reached the player script too.
		Assert.False(scriptHealth.mostrarMenu);
		Assert.False(scriptPlayer.pause);
		Assert.Equal(1, PlayerPrefs.GetInt("sMode"));
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.Equal(-1, PlayerPrefs.GetFloat("inv"));
		Assert.Equal(-1, h.ScriptP.inv);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(1, PlayerPrefs.GetInt("tilt"));
		Assert.Equal(8, PlayerPrefs.GetFloat("sensibility"));
		Assert.Equal(8, h.ScriptP.sensibility);
	}

	[Fact]
	public void PauseMenuResetsSensitivityAndMenuLoadsTheMainMenu()
	{
		// Sensibility resets the stored value from 3 to 5, and Menu then loads mainMenu with the
		// loading flag set.
		PlayerPrefs.SetFloat("sensibility", 3);
		Health("level1");
		Engine.Step(40);
		Key("p");
		GUI.Press("Sensibility");
		Engine.Step();
		GUI.Press("Menu");
		Engine.Step();
		Assert.Equal(5, PlayerPrefs.GetFloat("sensibility"));
		Assert.Equal(new[] { "mainMenu" }, SceneManager.loads);
		Assert.True(loadingScreen.loading);
	}

	/// <summary>
	/// Calibrate stores the raw y and z and derives gDirY. With z negative, gDirY is y minus z
	/// (−0.5 − −0.7 = 0.2). The positive-z row expects −1.7, so the sign of z changes the result.
	/// Afterwards the pause background shows fondoM[1].
	/// </summary>
	[Theory]
	[InlineData(-0.5f, -0.7f, 0.2f)]
	[InlineData(-0.5f, 0.2f, -1.7f)]
	public void CalibrateStoresTheVerticalReference(float y, float z, float gDirY)
	{
		var h = Health("level1");
		Engine.Step(40);
		Key("p");
		Input.acceleration = new Vector3(0, y, z);
		GUI.Press("Calibrate");
		Engine.Step();
		Assert.Equal(gDirY, scriptPlayer.gDirY, 4);
		Assert.Equal(y, scriptPlayer.gDirY2);
		Assert.Equal(z, scriptPlayer.gDirZ);
		Assert.Same(h.fondoM[1], h.fondo.material);
	}

	/// <summary>
	/// Each press advances the stored music value 0 to 1, 1 to 2 and 2 back to 0, and the label
	/// names the current value. At 1 the tracks are off and the flight sound is on. At 2 the
	/// AudioListener is paused as well. At 0 the tracks play and the flight sound is off.
	/// </summary>
	[Theory]
	[InlineData(0, "Music: On", 1, false, true, false)]
	[InlineData(1, "Music: Off", 2, false, true, true)]
	[InlineData(2, "Mute: On", 0, true, false, false)]
	public void MusicButtonCyclesPlayOffMute(int stored, string label, int next, bool tracks, bool flight, bool listenerPaused)
	{
		PlayerPrefs.SetInt("music", stored);
		var h = Health("level1");
		Engine.Step(40);
		Key("p");
		GUI.Press(label);
		Engine.Step();
		Assert.Equal(next, PlayerPrefs.GetInt("music"));
		Assert.Equal(tracks, h.musica1.enabled);
		Assert.Equal(flight, h.flight.enabled);
		Assert.Equal(listenerPaused, AudioListener.pause);
	}

	[Fact]
	public void EscapeAsksToQuitAndYesSavesAndQuits()
	{
		Health("level1");
		Engine.Step();
		// Coins set after start must reach the save. Yes both requests the quit and writes the 40
		// coins to DBManager.
		mainMenu.coins = 40;
		Key("escape");
		Engine.Step();
		Assert.True(Shows("Do you want to quit?"));
		Assert.True(scriptPlayer.pause);
		GUI.Press("Yes");
		Engine.Step();
		Assert.True(Application.quitRequested);
		Assert.Equal(40, DBManager.GetFunds("coins"));
	}

	[Fact]
	public void QuitPromptNoResumesTheGame()
	{
		Health("level1");
		Engine.Step();
		Key("escape");
		GUI.Press("No");
		// Within ten steps, No clears the quit flag and unpauses without quitting, and the prompt
		// is no longer drawn.
		Engine.Step(10);
		Assert.False(scriptHealth.salir);
		Assert.False(scriptPlayer.pause);
		Assert.False(Application.quitRequested);
		Assert.False(Shows("Do you want to quit?"));
	}

	[Fact]
	public void MissionHintNamesTheNextPlanetUntilATouch()
	{
		// With only Mercury freed, the hint names Venus. While the hint shows, mira's renderer is
		// off. One tap (a Began frame, then no touch) dismisses the hint and turns mira back on.
		SetAll("insideMercury");
		var h = Health("level1");
		Engine.Step(70);
		Assert.True(Shows("Go to Venus and liberate it"));
		Assert.False(h.mira.GetComponent<Renderer>().enabled);
		Input.SetTouches(new Touch { phase = TouchPhase.Began, tapCount = 1 });
		Engine.Step();
		Input.SetTouches();
		Engine.Step();
		Assert.False(Shows("Go to"));
		Assert.True(h.mira.GetComponent<Renderer>().enabled);
	}

	/// <summary>
	/// The hint names the first planet still to free, in a fixed order. None freed gives Mercury.
	/// After Earth comes the Moon with a wormhole note. With Jupiter freed and soldLuna3 set, the
	/// next is Europa. With everything through Neptune freed, only the wormhole remains.
	/// </summary>
	[Theory]
	[InlineData("", "Go to Mercury")]
	[InlineData("insideMercury,insideVenus,insideEarth", "Go to Moon and liberate it from enemies. Also, a Wormhole")]
	[InlineData("insideMercury,insideVenus,insideEarth,insideMoon,insideMars,insideJupiter,soldLuna3", "Go to Europa")]
	[InlineData("insideMercury,insideVenus,insideEarth,insideMoon,insideMars,insideJupiter,insideSaturn,insideUranus,insideNeptune", "Almost done!! \n Go through a Wormhole")]
	public void MissionHintFollowsTheProgressOrder(string freed, string hint)
	{
		SetAll(freed);
		Health("level1");
		Engine.Step(70);
		Assert.True(Shows(hint));
	}

	[Fact]
	public void EverythingFreedRollsTheCreditsThenLoadsTheMenu()
	{
		// With everything freed, the HUD turns music off in PlayerPrefs after the start, pauses
		// the player, hides the health bar and shows the credits.
		Freed();
		PlayerPrefs.SetInt("music", 1);
		var h = Health("level1");
		h.musica2.clip = new AudioClip { length = 111 };
		Engine.Step(70);
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.True(Shows("Congratulations!"));
		Assert.True(Shows("Design - Programming"));
		Assert.True(scriptPlayer.pause);
		Assert.False(h.vida.enabled);
		// At 0.5 s per step, 228 steps are 114 s and the menu is not loaded yet. Four more steps
		// (116 s) load it and lift the pause.
		Time.deltaTime = 0.5f;
		Engine.Step(2 * 114);
		Assert.Empty(SceneManager.loads);
		Engine.Step(2 * 2);
		Assert.Equal(new[] { "mainMenu" }, SceneManager.loads);
		Assert.False(scriptPlayer.pause);
	}
}
