/*
 * Runs the game's main menu. Start loads the saved counters from PlayerPrefs and DBManager, lays
 * out the GUITexture buttons scaled from a 1280x720 reference, and applies the chosen language.
 * Each frame, Update sends touches to botones (and, in the Windows editor, key presses to the pc
 * coroutine), runs moverTexto when a panel-switch flag is set, and runs intro while the title
 * animation plays. OnGUI draws the immediate-mode dialogs chosen by mensaje, salir2 and the
 * confirmation array. Purchases change only the in-memory counters until refrescar writes them
 * back, and refrescar runs before each scene load and each quit. Input handlers set the flags
 * (retirada, settings2, quit2, return2, menuPpal, inicio), and a later moverTexto, intro or OnGUI
 * call consumes them.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using SIS;
using SimpleJSON;

[Serializable]
public class mainMenu : MonoBehaviour
{
	/// <summary>
	/// Compared in OnGUI with actualizacion.bundleVersionCode. When this value is lower, the info
	/// button is enabled, and that button opens the update prompt (mensaje 2).
	/// </summary>
	public int bundleVersionCode;
	public unityRemote actualizacion;
	public Transform introduccion;
	/// <summary>
	/// Index 0 is shown for English (language 0) and index 1 for Spanish; aEnglish and aSpanish
	/// each activate one and deactivate the other.
	/// </summary>
	public GameObject[] introduccionText;
	public GameObject nebulosas;
	/// <summary>
	/// Read by fixed index throughout. Button art comes in pairs, the even index for English and
	/// the next odd index for Spanish (for example 0/1 for play and 16/17 for the shop), so the
	/// array must hold at least index 61.
	/// </summary>
	public Texture[] textures;
	[NonSerialized]
	static public bool simulator;
	/// <summary>
	/// Loaded from DBManager funds "coins". Each purchase subtracts from this copy, and the new
	/// total is only persisted when refrescar calls DBManager.SetFunds.
	/// </summary>
	[NonSerialized]
	static public int coins;
	/// <summary>
	/// Nonzero suppresses Advertisement.Show before level1 is loaded.
	/// </summary>
	int noAds;
	[NonSerialized]
	static public int vidas;
	[NonSerialized]
	static public int misiles;
	[NonSerialized]
	static public int manto;
	/// <summary>
	/// Reset to 100 on both start paths before level1 is loaded.
	/// </summary>
	[NonSerialized]
	static public float vida;
	/// <summary>
	/// 0 means the calibration prompt appears before a game or simulation starts, and 1 skips it.
	/// The control button toggles it, and it is saved in PlayerPrefs "tilt".
	/// </summary>
	int tilt;
	[NonSerialized]
	static public int playerType;
	/// <summary>
	/// soldNave2..soldNave6 are 1 when that ship is owned. Ship 1 has no flag and is never reverted
	/// or offered for sale.
	/// </summary>
	int soldNave2;
	int soldNave3;
	int soldNave4;
	int soldNave5;
	int soldNave6;
	public GUITexture idioma;
	public GUIText credits;
	public GUITexture title;
	public GameObject title2;
	public Material[] title2Mat;
	public GUITexture play;
	public GUITexture simulation;
	public GUITexture settings;
	public GUITexture help;
	public GUITexture quit;
	public GUITexture control;
	public GUITexture music;
	public AudioSource musica2;
	public GUITexture mode;
	public GUITexture quality;
	[NonSerialized]
	static public int language;
	public GUITexture flag;
	public GUITexture returnMenu;
	public GUITexture shopMenu;
	public GUIText player;
	/// <summary>
	/// Index 0 is a parent object that is toggled active. Indices 1..6 hold one renderer per ship,
	/// so the array needs at least seven entries.
	/// </summary>
	public GameObject[] Player;
	public GUITexture lunas;
	public GUITexture info;
	/// <summary>
	/// soldLuna1..3 and sSystem1 are 1 when that extra world is owned. lunaType (1..4) picks which
	/// of them the lunas icon and the store dialog advertise.
	/// </summary>
	int soldLuna1;
	int soldLuna2;
	int soldLuna3;
	int sSystem1;
	int lunaType;
	public AudioSource checkButton;
	/// <summary>
	/// One-shot request consumed by moverTexto: it hides the main-menu buttons and then clears
	/// itself.
	/// </summary>
	[NonSerialized]
	static public bool retirada;
	/// <summary>
	/// True while the settings panel is open. It gates most settings-panel input, and it keeps
	/// moverTexto refreshing that panel every frame.
	/// </summary>
	bool settings2;
	bool quit2;
	bool return2;
	bool menuPpal;
	/// <summary>
	/// Dialog flags read by OnGUI. Index 0 is the new-game flow, 1 buys health, 2 buys a missile, 3
	/// buys a ship, 4 is the extra-world store prompt, 5 buys stealth, 6 is the laser picker and 7
	/// starts a simulation. Most openers clear indices 0..6 so that only one purchase dialog shows.
	/// </summary>
	bool[] confirmation;
	public GUITexture life;
	public GUITexture missile;
	public GUITexture invisible;
	public GUITexture laser;
	/// <summary>
	/// Reference resolution. Every layout value is multiplied by Screen.width/width or
	/// Screen.height/height.
	/// </summary>
	float width = 1280f;
	float height = 720f;
	bool showCredits;
	bool salir2;
	public GUITexture background;
	string creditsText;
	string playerText;
	string yes;
	/// <summary>
	/// Set while the first (ampliar) or second (ampliar2) preview image of the store dialog is
	/// shown enlarged. Touch handling is suspended while either is set.
	/// </summary>
	bool ampliar;
	bool ampliar2;
	/// <summary>
	/// Which laser option the picker is describing (0, 1 or 2). It starts from the saved
	/// "laserChosen".
	/// </summary>
	float muestraText;
	[NonSerialized]
	static public bool muestraHelp;
	/// <summary>
	/// Pending message: 0 none, 1 the support message, 2 the update prompt. It is saved by
	/// refrescar, so a message survives a restart, and touches are ignored while it is nonzero.
	/// </summary>
	int mensaje;
	/// <summary>
	/// True while the intro animation runs before level1. It blocks the escape dialog and main-menu
	/// touches.
	/// </summary>
	bool inicio;
	bool arranca;
	/// <summary>
	/// Step counter for the start flows in OnGUI. 0 asks for a new game, 1 confirms it, 2 and 22
	/// wait for calibration (2 resets progress, 22 keeps it), 3 resets and starts, 4 starts with
	/// progress kept, and 5 starts a simulation.
	/// </summary>
	float interruptor;
	/// <summary>
	/// Tilt baseline computed when the calibration Ok is pressed. Its y component is handed to
	/// scriptPlayer.gDirY.
	/// </summary>
	public Vector2 newAcceleration;
	/// <summary>
	/// True only in a session where "primeraVez" was 0 at Start. It suppresses the advert on that
	/// first launch.
	/// </summary>
	bool anuncio;
	/// <summary>
	/// 0 sends the tutorial prompt's Yes into the game flow (retirada), and 1 sends it into the
	/// simulation flow (confirmation[7]).
	/// </summary>
	int modo;
	string modoText;
	
	public mainMenu()
	{
		width = 1280f;
		height = 720f;
	}
	/// <summary>
	/// Reads all saved state before any layout or text is built, because aEnglish and aSpanish
	/// format labels from coins, playerType and lunaType.
	/// </summary>
	public virtual void Start()
	{
		// The second argument is Unity Ads' test-mode flag.
		Advertisement.Initialize("YOUR_GAME_ID", true);
		inicio = false;
		arranca = false;
		// Allocated here, and both Update and OnGUI index it. Unity runs Start before the first
		// Update, so the array exists by then.
		confirmation = new bool[8];
		muestraText = PlayerPrefs.GetInt("laserChosen");
		muestraHelp = false;
		// -1 is SleepTimeout.NeverSleep, which keeps the screen on while the menu is open.
		Screen.sleepTimeout = -1;
		// Coming back from the shop scene reopens the settings panel. retirada and settings2 make
		// the first moverTexto call hide the main buttons and show settings.
		if (UIButtonScene.shop)
		{
			retirada = true;
			settings2 = true;
			UIButtonScene.shop = false;
		}
		ampliar = false;
		ampliar2 = false;
		mensaje = PlayerPrefs.GetInt("mensaje");
		lunaType = PlayerPrefs.GetInt("lunaType");
		soldLuna1 = PlayerPrefs.GetInt("soldLuna1");
		soldLuna2 = PlayerPrefs.GetInt("soldLuna2");
		soldLuna3 = PlayerPrefs.GetInt("soldLuna3");
		sSystem1 = PlayerPrefs.GetInt("sSystem1");
		// Each extra world that is not owned gets its "inside" flag set to 1. A new game in OnGUI
		// only clears these flags for owned worlds.
		if (soldLuna1 == 0)
			PlayerPrefs.SetInt("insideEnceladus", 1);
		if (soldLuna2 == 0)
			PlayerPrefs.SetInt("insideTitan", 1);
		if (soldLuna3 == 0)
			PlayerPrefs.SetInt("insideEuropa", 1);
		if (sSystem1 == 0)
		{
			PlayerPrefs.SetInt("insideKepler22b", 1);
			PlayerPrefs.SetInt("towns", 3);
		}
		// Picks the first unowned world in the order 1..4. For example, soldLuna1=1 and
		// soldLuna2=0 give lunaType 2. If all four are owned, the stored value is kept.
		if (soldLuna1 == 0)
			lunaType = 1;
		else if (soldLuna2 == 0)
			lunaType = 2;
		else if (soldLuna3 == 0)
			lunaType = 3;
		else if (sSystem1 == 0)
			lunaType = 4;
		salir2 = false;
		background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		Input.multiTouchEnabled = true;
		simulator = false;
		coins = DBManager.GetFunds("coins");
		noAds = DBManager.GetFunds("noAds");
		vidas = DBManager.GetPlayerData("vidas").AsInt;
		misiles = DBManager.GetPlayerData("misiles").AsInt;
		manto = DBManager.GetPlayerData("manto").AsInt;
		vida = DBManager.GetPlayerData("vida").AsFloat;
		tilt = PlayerPrefs.GetInt("tilt");
		playerType = DBManager.GetPlayerData("playerType").AsInt;
		soldNave2 = DBManager.GetPlayerData("soldNave2").AsInt;
		soldNave3 = DBManager.GetPlayerData("soldNave3").AsInt;
		soldNave4 = DBManager.GetPlayerData("soldNave4").AsInt;
		soldNave5 = DBManager.GetPlayerData("soldNave5").AsInt;
		soldNave6 = DBManager.GetPlayerData("soldNave6").AsInt;
		language = PlayerPrefs.GetInt("language");
		showCredits = false;
		// Font size scales with screen width. At 1920 px wide it is 40*1920/1280 = 60.
		player.fontSize = (int)((40 * Screen.width) / width);
		player.pixelOffset = new Vector2(0.67f * Screen.width, 0.2f * Screen.height);
		((GUIText)lunas.GetComponent(typeof(GUIText))).fontSize = (int)((30 * Screen.width) / width);
		((GUIText)lunas.GetComponent(typeof(GUIText))).pixelOffset = new Vector2(0.37f * Screen.width, 0.7f * Screen.height);
		// While a message is pending, the main buttons stay hidden, so only the OnGUI dialog can
		// be used.
		if (mensaje == 1 || mensaje == 2)
		{
			play.enabled = shopMenu.enabled = simulation.enabled = settings.enabled = help.enabled = quit.enabled = flag.enabled = info.enabled = idioma.enabled = shopMenu.enabled = false;
		}
		lunas.enabled = false;
		((GUIText)lunas.GetComponent(typeof(GUIText))).enabled = false;
		control.enabled = false;
		music.enabled = false;
		quality.enabled = false;
		mode.enabled = false;
		returnMenu.enabled = false;
		player.enabled = false;
		life.enabled = false;
		((GUIText)life.GetComponent(typeof(GUIText))).enabled = false;
		missile.enabled = false;
		((GUIText)missile.GetComponent(typeof(GUIText))).enabled = false;
		laser.enabled = false;
		invisible.enabled = false;
		((GUIText)invisible.GetComponent(typeof(GUIText))).enabled = false;
		credits.enabled = false;
		credits.pixelOffset = new Vector2(0.785f * Screen.width, 0.63f * Screen.height);
		credits.fontSize = (int)((30 * Screen.width) / width);
		// A profile that never saved a ship reads back 0, so it falls back to ship 1.
		if (playerType == 0)
		{
			playerType = 1;
		}
		if (language == 0)
			aEnglish();
		else
			aSpanish();
		// The laser icon follows the saved choice. Any value other than 0 or 1 shows the third
		// icon.
		if (PlayerPrefs.GetInt("laserChosen") == 0)
			laser.texture = textures[44];
		else if (PlayerPrefs.GetInt("laserChosen") == 1)
			laser.texture = textures[45];
		else
			laser.texture = textures[46];
		if (language == 0)
		{
			introduccionText[0].SetActive(true);
			introduccionText[1].SetActive(false);
		}
		else
		{
			introduccionText[1].SetActive(true);
			introduccionText[0].SetActive(false);
		}
		// setMusic also reapplies the language textures, so the music button shows the current
		// setting.
		setMusic();
		// First launch: grant 5 of each consumable and save them at once, then store the default
		// quality (2) and sensibility (5).
		if (PlayerPrefs.GetInt("primeraVez") == 0)
		{
			anuncio = true;
			vidas = 5;
			misiles = 5;
			manto = 5;
			refrescar();
			PlayerPrefs.SetInt("quality", 2);
			PlayerPrefs.SetFloat("sensibility", 5);
		}
		else
		{
			anuncio = false;
		}
		// x and y scale by width and height separately, but button height scales by width, which
		// keeps the buttons' aspect ratio. At 1920x1080 the play button sits at (120, 697.5) with
		// size 531.15x91.35.
		play.pixelInset = new Rect((80 * Screen.width) / width, (465 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		simulation.pixelInset = new Rect((80 * Screen.width) / width, (315 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		settings.pixelInset = new Rect((80 * Screen.width) / width, (240 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		help.pixelInset = new Rect((80 * Screen.width) / width, (165 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		quit.pixelInset = new Rect((80 * Screen.width) / width, (90 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		title.pixelInset = new Rect((430 * Screen.width) / width, (632.8f * Screen.height) / height, (811.7f * Screen.width) / width, (58.1f * Screen.width) / width);
		idioma.pixelInset = new Rect(Screen.width - (361.1f * Screen.width) / width, (73.6f * Screen.height) / height, (209 * Screen.width) / width, (57.6f * Screen.width) / width);
		flag.pixelInset = new Rect(Screen.width - (138 * Screen.width) / width, (75.9f * Screen.height) / height, (55 * Screen.width) / width, (55 * Screen.width) / width);
		// In the main menu, shopMenu takes the 390 slot. moverTexto moves it to play's 465 slot
		// while settings are open and back to 390 on return.
		shopMenu.pixelInset = new Rect((80 * Screen.width) / width, (390 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		// The settings buttons share the main menu's column. moverTexto enables only one of the
		// two sets at a time.
		control.pixelInset = new Rect((80 * Screen.width) / width, (390 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		music.pixelInset = new Rect((80 * Screen.width) / width, (315 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		quality.pixelInset = new Rect((80 * Screen.width) / width, (240 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		mode.pixelInset = new Rect((80 * Screen.width) / width, (165 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		returnMenu.pixelInset = new Rect((80 * Screen.width) / width, (90 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
		// Items on the right side subtract their scaled offset from Screen.width, so they stay
		// anchored to the right edge.
		life.pixelInset = new Rect(Screen.width - (643.3f * Screen.width) / width, (515 * Screen.height) / height, (80 * Screen.width) / width, (80 * Screen.width) / width);
		missile.pixelInset = new Rect(Screen.width - (485 * Screen.width) / width, (524 * Screen.height) / height, (60 * Screen.width) / width, (60 * Screen.width) / width);
		laser.pixelInset = new Rect(Screen.width - (365 * Screen.width) / width, (514.2f * Screen.height) / height, (80 * Screen.width) / width, (80 * Screen.width) / width);
		invisible.pixelInset = new Rect(Screen.width - (248.7f * Screen.width) / width, (513.7f * Screen.height) / height, (80 * Screen.width) / width, (80 * Screen.width) / width);
		lunas.pixelInset = new Rect(Screen.width - (787 * Screen.width) / width, (514.7f * Screen.height) / height, (80 * Screen.width) / width, (80 * Screen.width) / width);
		info.pixelInset = new Rect(Screen.width - (160 * Screen.width) / width, (480 * Screen.height) / height, (97.175f * Screen.width) / width, (68.77f * Screen.width) / width);
	}
	
	public virtual void Update()
	{
		// Escape opens the quit dialog only when the support message is not shown and the intro
		// has not started.
		if (Input.GetKey("escape"))
			if (mensaje == 0 || mensaje == 2)
				if (!inicio)
					salir2 = true;
		// Starts a new pc coroutine every frame in the Windows editor. GetKeyDown is true only on
		// the frame a key is pressed, so only that frame's coroutine acts.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			StartCoroutine(pc());
		}
		// Touches are ignored while the quit dialog, an enlarged preview, a message or the
		// new-game flow is showing.
		if (Input.touchCount > 0 && !salir2 && !ampliar2 && !ampliar && mensaje == 0 && !confirmation[0])
		{
			botones();
		}
		// Any pending panel transition, or an open settings panel, needs moverTexto this frame.
		if (menuPpal || retirada || settings2 || quit2 || return2)
		{
			moverTexto();
		}
		if (inicio)
		{
			intro();
		}
	}
	
	/// <summary>
	/// Shows the ship panel and only the selected ship's model. If that ship is not owned, it
	/// clears the other dialogs and opens the ship purchase dialog (confirmation[3]).
	/// </summary>
	public virtual void muestraPlayer()
	{
		player.enabled = true;
		life.enabled = true;
		((GUIText)life.GetComponent(typeof(GUIText))).enabled = true;
		missile.enabled = true;
		((GUIText)missile.GetComponent(typeof(GUIText))).enabled = true;
		invisible.enabled = true;
		((GUIText)invisible.GetComponent(typeof(GUIText))).enabled = true;
		laser.enabled = true;
		showCredits = true;
		Player[0].gameObject.SetActive(true);
		// Disables all six ship renderers first, so that exactly one is enabled after the next
		// line.
		for (int i = 1; i <= 6; i++)
			((Renderer)Player[i].GetComponent(typeof(Renderer))).enabled = false;
		((Renderer)Player[playerType].GetComponent(typeof(Renderer))).enabled = true;
		// Ship 1 is absent from this check, so it never opens the purchase dialog.
		if (playerType == 2 && soldNave2 == 0 || playerType == 3 && soldNave3 == 0 || playerType == 4 && soldNave4 == 0 || playerType == 5 && soldNave5 == 0 || playerType == 6 && soldNave6 == 0)
		{
			for (int i = 0; i <= 6; i++)
				confirmation[i] = false;
			confirmation[3] = true;
		}
		else
			confirmation[3] = false;
	}
	
	/// <summary>
	/// Shows the icon for lunaType only while that world is unowned. The language routine is rerun
	/// because it sets the icon's label from lunaType. If the selected world is owned, nothing
	/// changes here.
	/// </summary>
	public virtual void muestraLunas()
	{
		if (soldLuna1 == 0 && lunaType == 1)
		{
			lunas.texture = textures[50];
			PlayerPrefs.SetInt("insideEnceladus", 1);
			lunas.enabled = true;
			((GUIText)lunas.GetComponent(typeof(GUIText))).enabled = true;
			if (language == 0)
				aEnglish();
			else
				aSpanish();
		}
		else if (soldLuna2 == 0 && lunaType == 2)
		{
			lunas.texture = textures[48];
			PlayerPrefs.SetInt("insideTitan", 1);
			lunas.enabled = true;
			((GUIText)lunas.GetComponent(typeof(GUIText))).enabled = true;
			if (language == 0)
				aEnglish();
			else
				aSpanish();
		}
		else if (soldLuna3 == 0 && lunaType == 3)
		{
			lunas.texture = textures[49];
			PlayerPrefs.SetInt("insideEuropa", 1);
			lunas.enabled = true;
			((GUIText)lunas.GetComponent(typeof(GUIText))).enabled = true;
			if (language == 0)
				aEnglish();
			else
				aSpanish();
		}
		else if (sSystem1 == 0 && lunaType == 4)
		{
			lunas.texture = textures[59];
			// Advertising Kepler22b also sets "towns" to 3, as Start does for an unowned sSystem1.
			PlayerPrefs.SetInt("insideKepler22b", 1);
			PlayerPrefs.SetInt("towns", 3);
			lunas.enabled = true;
			((GUIText)lunas.GetComponent(typeof(GUIText))).enabled = true;
			if (language == 0)
				aEnglish();
			else
				aSpanish();
		}
	}
	
	/// <summary>
	/// Reverses muestraPlayer, hides the world icon and closes dialogs 0..6. Index 7 (the
	/// simulation flow) is left as it is.
	/// </summary>
	public virtual void ocultaPlayer()
	{
		player.enabled = false;
		life.enabled = false;
		((GUIText)life.GetComponent(typeof(GUIText))).enabled = false;
		missile.enabled = false;
		((GUIText)missile.GetComponent(typeof(GUIText))).enabled = false;
		invisible.enabled = false;
		((GUIText)invisible.GetComponent(typeof(GUIText))).enabled = false;
		laser.enabled = false;
		showCredits = false;
		Player[0].gameObject.SetActive(false);
		for (int i = 1; i <= 6; i++)
			((Renderer)Player[i].GetComponent(typeof(Renderer))).enabled = false;
		for (int i = 0; i <= 6; i++)
			confirmation[i] = false;
		lunas.enabled = false;
		((GUIText)lunas.GetComponent(typeof(GUIText))).enabled = false;
	}
	
	/// <summary>
	/// Handles each touch in turn. A Stationary touch over a button turns it yellow, and an Ended
	/// touch over it performs its action. Main-menu branches require play.enabled and settings
	/// branches require !play.enabled, so only the visible panel reacts. The else-if chain gives
	/// each touch at most one action.
	/// </summary>
	public virtual void botones()
	{
		Touch touch;
		// A touch during the intro, once title2 has passed z 5, jumps introduccion to z 28.
		// intro() treats z 28 as finished and loads level1 on its next call.
		if (inicio)
		{
			if (!(title2.transform.localPosition.z <= 5))
			{
				Vector3 position = introduccion.localPosition;
				position.z = 28;
				introduccion.localPosition = position;
			}
		}
		Touch[] touches = Input.touches;
		for (int t = 0; t < touches.Length; t++)
		{
			touch = touches[t];
			if (!inicio)
			{
				if (!settings2 && !muestraHelp && play.enabled && touch.phase == TouchPhase.Stationary && play.HitTest(touch.position))
				{
					play.color = Color.yellow;
				}
				else if (!muestraHelp && play.enabled && touch.phase == TouchPhase.Ended && play.HitTest(touch.position))
				{
					checkButton.Play();
					play.color = Color.white;
					muestraHelp = false;
					retirada = true;
				}
				else if (!settings2 && !muestraHelp && play.enabled && touch.phase == TouchPhase.Stationary && simulation.HitTest(touch.position))
				{
					simulation.color = Color.yellow;
				}
				else if (!muestraHelp && play.enabled && touch.phase == TouchPhase.Ended && simulation.HitTest(touch.position))
				{
					// Only raises the flag; OnGUI's confirmation[7] block then hides the menu,
					// calibrates and loads level1.
					confirmation[7] = true;
				}
				else if (!settings2 && !muestraHelp && play.enabled && touch.phase == TouchPhase.Stationary && settings.HitTest(touch.position))
				{
					settings.color = Color.yellow;
				}
				else if (!muestraHelp && play.enabled && touch.phase == TouchPhase.Ended && settings.HitTest(touch.position))
				{
					checkButton.Play();
					settings.color = Color.white;
					muestraHelp = false;
					retirada = true;
					// Sets retirada together with settings2, so moverTexto hides the main buttons
					// and then builds the settings panel in the same call.
					settings2 = true;
				}
				else if (!settings2 && play.enabled && touch.phase == TouchPhase.Stationary && help.HitTest(touch.position))
				{
					help.color = Color.yellow;
				}
				else if (play.enabled && touch.phase == TouchPhase.Ended && help.HitTest(touch.position))
				{
					checkButton.Play();
					help.color = Color.white;
					for (int i = 0; i <= 6; i++)
						confirmation[i] = false;
					// Clears dialogs 0..6 so that the tutorial prompt drawn by Ayuda is the only
					// dialog.
					muestraHelp = true;
				}
				else if (!settings2 && !muestraHelp && play.enabled && touch.phase == TouchPhase.Stationary && quit.HitTest(touch.position))
				{
					quit.color = Color.yellow;
				}
				else if (!muestraHelp && play.enabled && touch.phase == TouchPhase.Ended && quit.HitTest(touch.position))
				{
					checkButton.Play();
					quit.color = Color.white;
					muestraHelp = false;
					retirada = true;
					quit2 = true;
				}
				else
				{
					// Touches on the flag and on the language label both count as the language
					// button. continue skips the remaining checks for this touch.
					if (!settings2 && play.enabled && touch.phase == TouchPhase.Stationary)
					{
						if (idioma.HitTest(touch.position) || flag.HitTest(touch.position))
						{
							idioma.color = Color.yellow;
							continue;
						}
					}
					
					if (play.enabled && touch.phase == TouchPhase.Ended)
					{
						if (idioma.HitTest(touch.position) || flag.HitTest(touch.position))
						{
							checkButton.Play();
							idioma.color = Color.white;
							if (language == 0)
							{
								language = 1;
								aSpanish();
							}
							else
							{
								language = 0;
								aEnglish();
							}
							// Saves right away so the new language survives a scene change.
							refrescar();
							continue;
						}
					}
					
					// A held touch on info does nothing, but continue keeps it from reaching the
					// final branch, which would reset the button colours.
					if (!settings2 && play.enabled && info.enabled && touch.phase == TouchPhase.Stationary && info.HitTest(touch.position))
					{
						continue;
					}
					else if (play.enabled && info.enabled && touch.phase == TouchPhase.Ended && info.HitTest(touch.position))
					{
						checkButton.Play();
						mensaje = 2;
						refrescar();
					}
					else if (touch.phase == TouchPhase.Stationary && shopMenu.HitTest(touch.position))
					{
						shopMenu.color = Color.yellow;
					}
					else if (touch.phase == TouchPhase.Ended && shopMenu.HitTest(touch.position))
					{
						checkButton.Play();
						shopMenu.color = Color.white;
						refrescar();
						SceneManager.LoadScene("Vertical");
					}
					else if (settings2 && !play.enabled && touch.phase == TouchPhase.Stationary && control.HitTest(touch.position))
					{
						control.color = Color.yellow;
					}
					else if (!play.enabled && touch.phase == TouchPhase.Ended && control.HitTest(touch.position))
					{
						checkButton.Play();
						control.color = Color.white;
						// The control texture depends on tilt, so the language routine runs again
						// after the toggle.
						if (tilt == 0)
							tilt = 1;
						else
							tilt = 0;
						if (language == 0)
							aEnglish();
						else
							aSpanish();
						refrescar();
					}
					else if (settings2 && !play.enabled && touch.phase == TouchPhase.Stationary && music.HitTest(touch.position))
					{
						music.color = Color.yellow;
					}
					else if (!play.enabled && touch.phase == TouchPhase.Ended && music.HitTest(touch.position))
					{
						checkButton.Play();
						music.color = Color.white;
						// Cycles the stored music mode 0 → 1 → 2 → 0, and setMusic applies it.
						if (PlayerPrefs.GetInt("music") == 0)
							PlayerPrefs.SetInt("music", 1);
						else if (PlayerPrefs.GetInt("music") == 1)
							PlayerPrefs.SetInt("music", 2);
						else
							PlayerPrefs.SetInt("music", 0);
						setMusic();
					}
					else if (settings2 && !play.enabled && touch.phase == TouchPhase.Stationary && quality.HitTest(touch.position))
					{
						quality.color = Color.yellow;
					}
					else if (!play.enabled && touch.phase == TouchPhase.Ended && quality.HitTest(touch.position))
					{
						// setQuality plays the click sound itself.
						setQuality();
						quality.color = Color.white;
					}
					else if (settings2 && !play.enabled && touch.phase == TouchPhase.Stationary && mode.HitTest(touch.position))
					{
						mode.color = Color.yellow;
					}
					else if (!play.enabled && touch.phase == TouchPhase.Ended && mode.HitTest(touch.position))
					{
						modeSet();
						mode.color = Color.white;
					}
					else if (settings2 && !play.enabled && touch.phase == TouchPhase.Stationary && returnMenu.HitTest(touch.position))
					{
						returnMenu.color = Color.yellow;
					}
					else if (!play.enabled && touch.phase == TouchPhase.Ended && returnMenu.HitTest(touch.position))
					{
						checkButton.Play();
						returnMenu.color = Color.white;
						settings2 = false;
						// return2 is consumed by moverTexto, which hides the settings panel and
						// then re-enables the main menu through menuPpal.
						return2 = true;
						ocultaPlayer();
					}
					else if (settings2 && !play.enabled && touch.phase == TouchPhase.Ended && life.HitTest(touch.position))
					{
						checkButton.Play();
						for (int i = 0; i <= 6; i++)
							confirmation[i] = false;
						confirmation[1] = true;
					}
					else if (settings2 && !play.enabled && touch.phase == TouchPhase.Ended && missile.HitTest(touch.position))
					{
						checkButton.Play();
						for (int i = 0; i <= 6; i++)
							confirmation[i] = false;
						confirmation[2] = true;
					}
					else if (settings2 && !play.enabled && touch.phase == TouchPhase.Ended && laser.HitTest(touch.position))
					{
						checkButton.Play();
						// Clears only indices 0..5, so confirmation[6] keeps its value for the
						// toggle and confirmation[7] is untouched.
						for (int i = 0; i <= 5; i++)
							confirmation[i] = false;
						confirmation[6] = !confirmation[6];
					}
					else if (settings2 && !play.enabled && touch.phase == TouchPhase.Ended && invisible.HitTest(touch.position))
					{
						checkButton.Play();
						for (int i = 0; i <= 6; i++)
							confirmation[i] = false;
						confirmation[5] = true;
					}
					else if (settings2 && !play.enabled && lunas.enabled && touch.phase == TouchPhase.Ended && lunas.HitTest(touch.position))
					{
						checkButton.Play();
						// Clears 0..3, 5 and 6, leaving index 4 free to toggle.
						for (int i = 0; i <= 3; i++)
							confirmation[i] = false;
						confirmation[5] = confirmation[6] = false;
						confirmation[4] = !confirmation[4];
					}
					else
					{
						// The ship selector accepts the player label or a square 200 reference
						// units wide near the bottom right. It is disabled while the world store
						// prompt (confirmation[4]) is open.
						if (settings2 && !confirmation[4] && !play.enabled)
						{
							if (touch.phase == TouchPhase.Stationary && player.HitTest(touch.position) || touch.phase == TouchPhase.Stationary && new Rect(Screen.width - (400 * Screen.width) / width, (50 * Screen.height) / height, (200 * Screen.width) / width, (200 * Screen.width) / width).Contains(touch.position))
							{
								player.color = Color.yellow;
								continue;
							}
						}
						
						if (!confirmation[4] && !play.enabled)
						{
							if (touch.phase == TouchPhase.Ended && player.HitTest(touch.position) || touch.phase == TouchPhase.Ended && new Rect(Screen.width - (400 * Screen.width) / width, (50 * Screen.height) / height, (200 * Screen.width) / width, (200 * Screen.width) / width).Contains(touch.position))
							{
								checkButton.Play();
								player.color = Color.white;
								confirmation[1] = confirmation[2] = confirmation[4] = confirmation[5] = confirmation[6] = false;
								// Advances to the next ship and wraps 6 → 1. muestraPlayer may
								// then open the purchase dialog for the new ship.
								playerType++;
								if (playerType > 6)
									playerType = 1;
								player.text = playerText + playerType;
								muestraPlayer();
								continue;
							}
						}
						
						// A touch that matches no button clears every highlight, so a held button
						// that the finger slides off goes back to white.
						play.color = Color.white;
						simulation.color = Color.white;
						settings.color = Color.white;
						help.color = Color.white;
						quit.color = Color.white;
						idioma.color = Color.white;
						shopMenu.color = Color.white;
						control.color = Color.white;
						music.color = Color.white;
						quality.color = Color.white;
						mode.color = Color.white;
						returnMenu.color = Color.white;
						player.color = Color.white;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Keyboard shortcuts that mirror the touch buttons, used in the Windows editor. Actions with a
	/// highlight wait 0.5 s so the yellow flash is visible, then restore white and apply the same
	/// state changes as botones. Key 0 skips the intro without the title-distance check that the
	/// touch path uses.
	/// </summary>
	public virtual IEnumerator pc()
	{
		if (Input.GetKeyDown("0") && inicio)
		{
			Vector3 position = introduccion.localPosition;
			position.z = 28;
			introduccion.localPosition = position;
		}
		if (!settings2 && Input.GetKeyDown("a"))
		{
			checkButton.Play();
			play.color = Color.yellow;
			yield return new WaitForSeconds(0.5f);
			play.color = Color.white;
			muestraHelp = false;
			retirada = true;
		}
		if (!settings2 && Input.GetKeyDown("b"))
		{
			confirmation[7] = true;
		}
		if (!settings2 && Input.GetKeyDown("c"))
		{
			checkButton.Play();
			settings.color = Color.yellow;
			yield return new WaitForSeconds(0.5f);
			settings.color = Color.white;
			muestraHelp = false;
			retirada = true;
			settings2 = true;
		}
		if (!settings2 && Input.GetKeyDown("d"))
		{
			checkButton.Play();
			help.color = Color.yellow;
			yield return new WaitForSeconds(0.5f);
			help.color = Color.white;
			for (int i = 0; i <= 6; i++)
				confirmation[i] = false;
			muestraHelp = true;
		}
		if (!settings2 && Input.GetKeyDown("e"))
		{
			checkButton.Play();
			quit.color = Color.yellow;
			yield return new WaitForSeconds(0.5f);
			quit.color = Color.white;
			muestraHelp = false;
			retirada = true;
			quit2 = true;
		}
		if (Input.GetKeyDown("f"))
		{
			checkButton.Play();
			shopMenu.color = Color.yellow;
			yield return new WaitForSeconds(0.5f);
			shopMenu.color = Color.white;
			refrescar();
			SceneManager.LoadScene("Vertical");
		}
		if (settings2 && Input.GetKeyDown("g"))
		{
			checkButton.Play();
			control.color = Color.yellow;
			yield return new WaitForSeconds(0.5f);
			control.color = Color.white;
			if (tilt == 0)
				tilt = 1;
			else
				tilt = 0;
			if (language == 0)
				aEnglish();
			else
				aSpanish();
			refrescar();
		}
		if (settings2 && Input.GetKeyDown("h"))
		{
			checkButton.Play();
			music.color = Color.yellow;
			yield return new WaitForSeconds(0.5f);
			music.color = Color.white;
			if (PlayerPrefs.GetInt("music") == 0)
				PlayerPrefs.SetInt("music", 1);
			else if (PlayerPrefs.GetInt("music") == 1)
				PlayerPrefs.SetInt("music", 2);
			else
				PlayerPrefs.SetInt("music", 0);
			setMusic();
		}
		if (settings2 && Input.GetKeyDown("i"))
		{
			// modeSet plays the click sound itself, so no highlight or sound is handled here.
			modeSet();
		}
		if (settings2 && Input.GetKeyDown("q"))
		{
			setQuality();
		}
		if (settings2 && Input.GetKeyDown("j"))
		{
			checkButton.Play();
			returnMenu.color = Color.yellow;
			yield return new WaitForSeconds(0.5f);
			returnMenu.color = Color.white;
			settings2 = false;
			return2 = true;
			ocultaPlayer();
		}
		if (settings2 && Input.GetKeyDown("k") && lunas.enabled)
		{
			checkButton.Play();
			for (int i = 0; i <= 3; i++)
				confirmation[i] = false;
			confirmation[5] = confirmation[6] = false;
			// Same clearing as the touch version: 0..3, 5 and 6 are cleared, and 4 toggles.
			confirmation[4] = !confirmation[4];
		}
		if (settings2 && Input.GetKeyDown("l"))
		{
			checkButton.Play();
			for (int i = 0; i <= 6; i++)
				confirmation[i] = false;
			confirmation[1] = true;
		}
		if (settings2 && Input.GetKeyDown("m"))
		{
			checkButton.Play();
			for (int i = 0; i <= 6; i++)
				confirmation[i] = false;
			confirmation[2] = true;
		}
		// Cycles the ship in the same way as a touch on the selector, except that it only works
		// while settings are open.
		if (settings2 && Input.GetKeyDown("n"))
		{
			checkButton.Play();
			playerType++;
			if (playerType > 6)
				playerType = 1;
			player.text = playerText + playerType;
			muestraPlayer();
			confirmation[1] = confirmation[2] = confirmation[4] = confirmation[5] = confirmation[6] = false;
		}
		if (settings2 && Input.GetKeyDown("o"))
		{
			checkButton.Play();
			for (int i = 0; i <= 6; i++)
				confirmation[i] = false;
			confirmation[5] = true;
		}
		if (settings2 && Input.GetKeyDown("r"))
		{
			checkButton.Play();
			for (int i = 0; i <= 5; i++)
				confirmation[i] = false;
			confirmation[6] = !confirmation[6];
		}
		if (!settings2 && play.enabled && Input.GetKeyDown("z"))
		{
			checkButton.Play();
			if (language == 0)
			{
				language = 1;
				aSpanish();
			}
			else
			{
				language = 0;
				aEnglish();
			}
			refrescar();
		}
	}
	
	/// <summary>
	/// Consumes the panel flags in a fixed order within one call. retirada hides the main buttons
	/// and then either opens the new-game flow or quits. settings2 builds the settings panel.
	/// return2 hides settings and sets menuPpal, which the last block turns back into the main menu
	/// in the same call.
	/// </summary>
	public virtual void moverTexto()
	{
		if (retirada)
		{
			play.enabled = false;
			simulation.enabled = false;
			help.enabled = false;
			settings.enabled = false;
			quit.enabled = false;
			flag.enabled = false;
			info.enabled = false;
			idioma.enabled = false;
			shopMenu.enabled = false;
			shopMenu.pixelInset = new Rect((80 * Screen.width) / width, (465 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
			// Play (neither settings nor quit) opens the new-game flow in OnGUI.
			if (!settings2 && !quit2)
				confirmation[0] = true;
			if (quit2)
			{
				// Saves before quitting. Application.Quit has no effect in the editor, so retirada
				// is still cleared below.
				refrescar();
				Application.Quit();
			}
			retirada = false;
		}
		// Update calls this method every frame while settings2 is true, so this block reruns each
		// frame. It keeps the counts, credit label, ship view and world icon current, and rechecks
		// ship ownership every time.
		if (settings2 && !retirada)
		{
			control.enabled = true;
			music.enabled = true;
			quality.enabled = true;
			shopMenu.enabled = true;
			returnMenu.enabled = true;
			mode.enabled = true;
			player.enabled = true;
			life.enabled = true;
			((GUIText)life.GetComponent(typeof(GUIText))).enabled = true;
			missile.enabled = true;
			((GUIText)missile.GetComponent(typeof(GUIText))).enabled = true;
			invisible.enabled = true;
			((GUIText)invisible.GetComponent(typeof(GUIText))).enabled = true;
			laser.enabled = true;
			showCredits = true;
			credits.enabled = true;
			credits.text = creditsText + coins;
			((GUIText)life.GetComponent(typeof(GUIText))).fontSize = (int)((30 * Screen.width) / width);
			((GUIText)life.GetComponent(typeof(GUIText))).text = vidas.ToString();
			((GUIText)life.GetComponent(typeof(GUIText))).pixelOffset = new Vector2(0.5f * Screen.width, 0.73f * Screen.height);
			((GUIText)missile.GetComponent(typeof(GUIText))).fontSize = (int)((30 * Screen.width) / width);
			((GUIText)missile.GetComponent(typeof(GUIText))).text = misiles.ToString();
			((GUIText)missile.GetComponent(typeof(GUIText))).pixelOffset = new Vector2(0.61f * Screen.width, 0.73f * Screen.height);
			((GUIText)invisible.GetComponent(typeof(GUIText))).fontSize = (int)((30 * Screen.width) / width);
			((GUIText)invisible.GetComponent(typeof(GUIText))).text = manto.ToString();
			((GUIText)invisible.GetComponent(typeof(GUIText))).pixelOffset = new Vector2(0.805f * Screen.width, 0.73f * Screen.height);
			muestraPlayer();
			muestraLunas();
		}
		// Undoes the settings layout and moves shopMenu back to its main-menu slot.
		if (return2)
		{
			player.enabled = false;
			life.enabled = false;
			((GUIText)life.GetComponent(typeof(GUIText))).enabled = false;
			missile.enabled = false;
			((GUIText)missile.GetComponent(typeof(GUIText))).enabled = false;
			invisible.enabled = false;
			laser.enabled = false;
			credits.enabled = false;
			control.enabled = false;
			music.enabled = false;
			quality.enabled = false;
			shopMenu.pixelInset = new Rect((80 * Screen.width) / width, (390 * Screen.height) / height, (354.1f * Screen.width) / width, (60.9f * Screen.width) / width);
			returnMenu.enabled = false;
			mode.enabled = false;
			return2 = false;
			menuPpal = true;
		}
		if (menuPpal)
		{
			play.enabled = true;
			simulation.enabled = true;
			help.enabled = true;
			settings.enabled = true;
			quit.enabled = true;
			flag.enabled = true;
			idioma.enabled = true;
			menuPpal = false;
			shopMenu.enabled = true;
		}
	}
	
	/// <summary>
	/// Unity may call OnGUI several times per frame (layout and input events). GUI.Button returns
	/// true only on the matching input event, so each button action runs once per click.
	/// </summary>
	public virtual void OnGUI()
	{
		if (!settings2 && play.enabled && info.enabled && Input.GetKeyDown("p"))
		{
			mensaje = 2;
			refrescar();
		}
		// For example, a local code of 10 and a remote code of 11 show the info button. It is not
		// re-evaluated while settings, the quit dialog or a message is open.
		if (!settings2 && play.enabled && !salir2 && mensaje == 0)
			if (bundleVersionCode < actualizacion.bundleVersionCode)
				info.enabled = true;
			else
				info.enabled = false;
		// Subtracting (1 - w/1280, 1 - h/720) from (1, 1) leaves (w/1280, h/720). At 1920x1080 the
		// GUI is therefore drawn 1.5x larger around the screen centre.
		Vector2 scale = new Vector2(1, 1);
		float baseWidth = 1280f;
		float baseHeight = 720f;
		Vector2 pivot = new Vector2(Screen.width / 2, Screen.height / 2);
		scale -= new Vector2(1 - (Screen.width / baseWidth), 1 - (Screen.height / baseHeight));
		GUIUtility.ScaleAroundPivot(scale, pivot);
		// Reset each call because the laser picker and Ayuda change these shared skin sizes.
		GUI.skin.button.fontSize = 35;
		GUI.skin.label.fontSize = 35;
		GUIStyle labelStyle = GUI.skin.GetStyle("Label");
		labelStyle.alignment = TextAnchor.UpperCenter;
		if (!Application.isLoadingLevel)
		{
			// Support message shown over the background. Yes restores the buttons and opens the
			// store scene; No only restores the buttons. Both clear mensaje and save it.
			if (mensaje == 1)
			{
				background.enabled = true;
				GUI.BeginGroup(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 200, 800, 400));
				GUI.contentColor = Color.white;
				if (language == 0)
					GUI.Label(new Rect(0, 0, 800, 300), "If you have spent a good time playing this game, and you want to help me to develop it further, I would appreciate so much if you can do a little purchase at the store. Thank you very much for your time, support and interest. :-) \n Developer: Alex Rivera \n email: developer@mail.example");
				else
					GUI.Label(new Rect(0, 0, 800, 300), "Si has pasado un buen rato jugando a este juego, y quieres ayudarme a desarrollarlo aún más, apreciaría mucho si puedes hacer una pequeña compra en la tienda. Muchas gracias por tu tiempo, apoyo e interés. :-) \n Desarrollador: Alex Rivera \n email: developer@mail.example");
				if (GUI.Button(new Rect(540, 300, 80, 65), yes))
				{
					mensaje = 0;
					refrescar();
					play.enabled = shopMenu.enabled = simulation.enabled = settings.enabled = help.enabled = quit.enabled = flag.enabled = info.enabled = idioma.enabled = true;
					SceneManager.LoadScene("Vertical");
				}
				else if (GUI.Button(new Rect(180, 300, 80, 65), "No"))
				{
					mensaje = 0;
					refrescar();
					play.enabled = shopMenu.enabled = simulation.enabled = settings.enabled = help.enabled = quit.enabled = flag.enabled = info.enabled = idioma.enabled = true;
				}
				GUI.EndGroup();
			}
			else if (mensaje == 2 && !salir2)
			{
				GUI.contentColor = Color.yellow;
				if (language == 0)
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 80, 250, 200), "New version Available Update?");
				else
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 80, 250, 200), "Nueva versión disponible ¿Actualizar?");
				if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
				{
					checkButton.Play();
					mensaje = 0;
					refrescar();
					play.enabled = shopMenu.enabled = simulation.enabled = settings.enabled = help.enabled = quit.enabled = flag.enabled = info.enabled = idioma.enabled = true;
					Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
				}
				else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
				{
					checkButton.Play();
					mensaje = 0;
					refrescar();
					play.enabled = shopMenu.enabled = simulation.enabled = settings.enabled = help.enabled = quit.enabled = flag.enabled = info.enabled = idioma.enabled = true;
				}
			}
			// Before any start step, a selected ship that is not owned reverts to ship 1.
			if (confirmation[0])
			{
				if (playerType == 2 && soldNave2 == 0)
					playerType = 1;
				else if (playerType == 3 && soldNave3 == 0)
					playerType = 1;
				else if (playerType == 4 && soldNave4 == 0)
					playerType = 1;
				else if (playerType == 5 && soldNave5 == 0)
					playerType = 1;
				else if (playerType == 6 && soldNave6 == 0)
					playerType = 1;
				// On first launch the questions are skipped: Ayuda shows the tutorial prompt, and
				// interruptor 2 is waiting. Once Ayuda sets "primeraVez" to 1, the next pass goes
				// straight to calibration and then to a reset start (3).
				if (PlayerPrefs.GetInt("primeraVez") == 0)
				{
					muestraHelp = true;
					interruptor = 2;
					modo = 0;
				}
				else if (!salir2)
				{
					if (interruptor == 0)
					{
						if (language == 0)
							GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 40, 250, 100), "New Game?");
						else
							GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 40, 250, 100), "¿Nuevo Juego?");
						if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
						{
							checkButton.Play();
							interruptor = 1;
						}
						else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
						{
							checkButton.Play();
							// No here means continue with current progress, through calibration
							// step 22 and then step 4.
							interruptor = 22;
						}
					}
					if (interruptor == 1)
					{
						GUI.contentColor = Color.yellow;
						if (language == 0)
							GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 40, 250, 200), "Are you sure? You'll start from Mercury");
						else
							GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 40, 250, 200), "¿Estás Seguro? Comenzarás desde Mercurio");
						if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
						{
							checkButton.Play();
							interruptor = 2;
						}
						else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
						{
							checkButton.Play();
							interruptor = 22;
						}
					}
					// With tilt 0 the player must press Ok to calibrate. With tilt 1 the step
					// moves on at once: 2 → 3 or 22 → 4.
					if (interruptor == 2 || interruptor == 22)
					{
						if (tilt == 0)
						{
							if (language == 0)
								GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 40, 700, 100), "Hold the device in a comfortable position \n Tap ''Ok'' to calibrate");
							else
								GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 40, 700, 100), "Sujeta el dispositivo en la posición deseada \n Pulsa ''Ok'' para calibrar");
							if (GUI.Button(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 50, 80, 70), "Ok"))
							{
								checkButton.Play();
								// Negative z gives y - z, for example y -0.5 and z -0.8 give 0.3.
								// Otherwise it gives -(2 + y + z), for example y -0.5 and z 0.2
								// give -1.7. Raw y and z are also handed to scriptPlayer.
								if (!(Input.acceleration.z >= 0))
									newAcceleration.y = Input.acceleration.y - Input.acceleration.z;
								else if (!(Input.acceleration.z < 0))
									newAcceleration.y = (2 + Input.acceleration.y + Input.acceleration.z) * -1;
								scriptPlayer.gDirY = newAcceleration.y;
								scriptPlayer.gDirY2 = Input.acceleration.y;
								scriptPlayer.gDirZ = Input.acceleration.z;
								if (interruptor == 2)
									interruptor = 3;
								else
									interruptor = 4;
							}
						}
						else if (interruptor == 2)
							interruptor = 3;
						else
							interruptor = 4;
					}
					// Reached in the same OnGUI call as the step change, so the reset runs at
					// once. It clears progress flags, but owned extra worlds are reset to 0 while
					// unowned ones keep the 1 set in Start.
					if (interruptor == 3)
					{
						checkButton.Play();
						wormhole.system = 0;
						PlayerPrefs.SetInt("insideMercury", 0);
						PlayerPrefs.SetInt("insideVenus", 0);
						PlayerPrefs.SetInt("insideEarth", 0);
						PlayerPrefs.SetInt("insideMoon", 0);
						PlayerPrefs.SetInt("insideMars", 0);
						PlayerPrefs.SetInt("insideJupiter", 0);
						PlayerPrefs.SetInt("insideSaturn", 0);
						if (soldLuna2 == 1)
							PlayerPrefs.SetInt("insideTitan", 0);
						PlayerPrefs.SetInt("insideUranus", 0);
						PlayerPrefs.SetInt("insideNeptune", 0);
						if (soldLuna1 == 1)
							PlayerPrefs.SetInt("insideEnceladus", 0);
						if (soldLuna3 == 1)
							PlayerPrefs.SetInt("insideEuropa", 0);
						if (PlayerPrefs.GetInt("sSystem1") == 1)
						{
							PlayerPrefs.SetInt("insideKepler22b", 0);
							PlayerPrefs.SetInt("towns", 0);
						}
						PlayerPrefs.SetInt("insideGliese", 0);
						PlayerPrefs.SetInt("dificultad", 0);
						PlayerPrefs.SetFloat("peopleIn", 0);
						vida = 100;
						// Restock only raises counts below 5; a player holding 8 missiles keeps 8.
						if (vidas < 5)
							vidas = 5;
						if (misiles < 5)
							misiles = 5;
						if (manto < 5)
							manto = 5;
						PlayerPrefs.SetInt("primeraVez", 1);
						confirmation[0] = false;
						scriptPlayer.pause = false;
						scriptEnemigo.pause = false;
						inicio = true;
						// Starts the intro. title2 is placed at z 1.4 and enlarged fivefold before
						// intro() moves and shrinks it.
						title2.SetActive(true);
						title2.transform.localPosition = new Vector3(0, 0, 1.4f);
						title2.transform.localScale = (title2.transform.localScale) * 5;
					} else if (interruptor == 4) {
						checkButton.Play();
						vida = 100;
						confirmation[0] = false;
						scriptPlayer.pause = false;
						scriptEnemigo.pause = false;
						inicio = true;
						title2.SetActive(true);
						title2.transform.localPosition = new Vector3(0, 0, 1.4f);
						title2.transform.localScale = (title2.transform.localScale) * 5;
					}
				}
			}
			// The simulation flow hides the main menu first. On first launch it goes through Ayuda
			// with modo 1, whose Yes raises confirmation[7] again; otherwise it calibrates when
			// tilt is 0.
			if (confirmation[7] && !salir2)
			{
				play.enabled = false;
				shopMenu.enabled = false;
				simulation.enabled = false;
				help.enabled = false;
				settings.enabled = false;
				quit.enabled = false;
				flag.enabled = false;
				info.enabled = false;
				idioma.enabled = false;
				if (PlayerPrefs.GetInt("primeraVez") == 0)
				{
					muestraHelp = true;
					interruptor = 2;
					modo = 1;
				}
				else if (tilt == 0)
				{
					if (language == 0)
						GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 40, 700, 100), "Hold the device in a comfortable position \n Tap ''Ok'' to calibrate");
					else
						GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 40, 700, 100), "Sujeta el dispositivo en la posición deseada \n Pulsa ''Ok'' para calibrar");
					if (GUI.Button(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 50, 80, 70), "Ok"))
					{
						checkButton.Play();
						if (!(Input.acceleration.z >= 0))
							newAcceleration.y = Input.acceleration.y - Input.acceleration.z;
						else if (!(Input.acceleration.z < 0))
							newAcceleration.y = (2 + Input.acceleration.y + Input.acceleration.z) * -1;
						scriptPlayer.gDirY = newAcceleration.y;
						scriptPlayer.gDirY2 = Input.acceleration.y;
						scriptPlayer.gDirZ = Input.acceleration.z;
						interruptor = 5;
					}
				}
				else interruptor = 5;
				if (interruptor == 5)
				{
					vida = 100;
					checkButton.Play();
					simulation.color = Color.white;
					muestraHelp = false;
					simulator = true;
					if (playerType == 2 && soldNave2 == 0)
						playerType = 1;
					else if (playerType == 3 && soldNave3 == 0)
						playerType = 1;
					else if (playerType == 4 && soldNave4 == 0)
						playerType = 1;
					else if (playerType == 5 && soldNave5 == 0)
						playerType = 1;
					else if (playerType == 6 && soldNave6 == 0)
						playerType = 1;
					refrescar();
					// No advert is shown if noAds is owned or if this is the first-launch session.
					if (noAds == 0 && !anuncio)
						Advertisement.Show();
					// The intro is skipped and level1 is loaded directly, with simulator set.
					loadingScreen.loading = true;
					SceneManager.LoadScene("level1");
				}
			}
			// Health costs 100 coins. The dialog stays open after a purchase, so Yes can be
			// pressed repeatedly. Too few coins saves state and opens the store scene.
			if (confirmation[1] && !salir2)
			{
				if (playerType == 2 && soldNave2 == 0)
					playerType = 1;
				else if (playerType == 3 && soldNave3 == 0)
					playerType = 1;
				else if (playerType == 4 && soldNave4 == 0)
					playerType = 1;
				else if (playerType == 5 && soldNave5 == 0)
					playerType = 1;
				else if (playerType == 6 && soldNave6 == 0)
					playerType = 1;
				muestraPlayer();
				muestraLunas();
				player.text = playerText + playerType;
				if (language == 0)
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 50, 250, 100), "Health Cost:\n 100 credits");
				else
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 50, 250, 100), "La vida cuesta:\n 100 créditos");
				if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
				{
					checkButton.Play();
					if (coins >= 100)
					{
						vidas++;
						coins -= 100;
						credits.text = creditsText + coins;
						((GUIText)life.GetComponent(typeof(GUIText))).text = vidas.ToString();
					}
					else
					{
						refrescar();
						SceneManager.LoadScene("Vertical");
					}
				}
				else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
				{
					checkButton.Play();
					confirmation[1] = false;
				}
			}
			// Missile purchase with the same rules, at 10 coins each.
			if (confirmation[2] && !salir2)
			{
				if (playerType == 2 && soldNave2 == 0)
					playerType = 1;
				else if (playerType == 3 && soldNave3 == 0)
					playerType = 1;
				else if (playerType == 4 && soldNave4 == 0)
					playerType = 1;
				else if (playerType == 5 && soldNave5 == 0)
					playerType = 1;
				else if (playerType == 6 && soldNave6 == 0)
					playerType = 1;
				muestraPlayer();
				muestraLunas();
				player.text = playerText + playerType;
				if (language == 0)
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 50, 250, 100), "Missile Cost:\n 10 credits");
				else
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 50, 250, 100), "El misil cuesta:\n 10 créditos");
				if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
				{
					checkButton.Play();
					if (coins >= 10)
					{
						misiles++;
						coins -= 10;
						credits.text = creditsText + coins;
						((GUIText)missile.GetComponent(typeof(GUIText))).text = misiles.ToString();
					}
					else
					{
						refrescar();
						SceneManager.LoadScene("Vertical");
					}
				}
				else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
				{
					checkButton.Play();
					confirmation[2] = false;
				}
			}
			// Ship purchase for 200 coins marks the current playerType as owned. No reverts the
			// selection to ship 1, which needs no purchase.
			if (confirmation[3] && !salir2)
			{
				if (language == 0)
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 50, 250, 100), "Ship Cost:\n 200 credits");
				else
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 50, 250, 100), "La nave cuesta:\n 200 créditos");
				if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
				{
					checkButton.Play();
					if (coins >= 200)
					{
						coins -= 200;
						credits.text = creditsText + coins;
						if (playerType == 2)
							soldNave2 = 1;
						if (playerType == 3)
							soldNave3 = 1;
						if (playerType == 4)
							soldNave4 = 1;
						if (playerType == 5)
							soldNave5 = 1;
						if (playerType == 6)
							soldNave6 = 1;
						confirmation[3] = false;
						muestraPlayer();
					}
					else
					{
						confirmation[3] = false;
						refrescar();
						SceneManager.LoadScene("Vertical");
					}
				}
				else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
				{
					checkButton.Play();
					confirmation[3] = false;
					playerType = 1;
					player.text = playerText + playerType;
					muestraPlayer();
				}
			}
			Texture image1 = null;
			Texture image2 = null;
			
			// Store prompt for the world chosen by lunaType. The final else covers lunaType 1 and
			// any other value.
			if (confirmation[4] && !salir2)
			{
				image1 = null;
				image2 = null;
				if (lunaType == 4)
				{
					if (language == 0)
						GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "Kepler 22\n Go to the store");
					else
						GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "Kepler 22\n Ir a la tienda");
					image1 = textures[60];
					image2 = textures[61];
				}
				else if (lunaType == 3)
				{
					if (language == 0)
						GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "Europa\n Go to the store");
					else
						GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "Europa\n Ir a la tienda");
					image1 = textures[55];
					image2 = textures[56];
				}
				else if (lunaType == 2)
				{
					if (language == 0)
						GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "Titan\n Go to the store");
					else
						GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "Titán\n Ir a la tienda");
					image1 = textures[51];
					image2 = textures[52];
				}
				else
				{
					if (language == 0)
						GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "Enceladus\n Go to the store");
					else
						GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "Encelado\n Ir a la tienda");
					image1 = textures[53];
					image2 = textures[54];
				}
				// Each thumbnail enlarges its image to 1277x716 in scaled GUI units. Clicking the
				// enlarged image closes it, and Yes/No are hidden while one is enlarged.
				if (!ampliar2 && !ampliar)
				{
					if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 25, 100, 65), image1))
						ampliar = true;
				}
				else if (ampliar)
				{
					if (GUI.Button(new Rect(Screen.width / 2 - 638.5f, Screen.height / 2 - 358, 1277, 716), image1))
						ampliar = (ampliar2 = false);
				}
				if (!ampliar2 && !ampliar)
				{
					if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 + 25, 100, 65), image2))
						ampliar2 = true;
				}
				else if (ampliar2)
				{
					if (GUI.Button(new Rect(Screen.width / 2 - 638.5f, Screen.height / 2 - 358, 1277, 716), image2))
						ampliar = (ampliar2 = false);
				}
				if (!ampliar && !ampliar2)
				{
					if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
					{
						ampliar = false;
						ampliar2 = false;
						checkButton.Play();
						confirmation[4] = false;
						refrescar();
						SceneManager.LoadScene("Vertical");
					}
					else if (!ampliar && !ampliar2 && GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
					{
						ampliar = false;
						ampliar2 = false;
						checkButton.Play();
						for (int i = 0; i <= 3; i++)
							confirmation[i] = false;
						confirmation[5] = confirmation[6] = false;
						lunaType++;
						if (lunaType > 4)
							lunaType = 1;
						if (lunaType == 1 && soldLuna1 == 1)
							lunaType = 2;
						if (lunaType == 2 && soldLuna2 == 1)
							lunaType = 3;
						if (lunaType == 3 && soldLuna3 == 1)
							lunaType = 4;
						if (lunaType == 4 && sSystem1 == 1)
							lunaType = 1;
						if (lunaType == 1 && soldLuna1 == 1)
							lunaType = 2;
						if (lunaType == 2 && soldLuna2 == 1)
							lunaType = 3;
						if (lunaType == 3 && soldLuna3 == 1)
							lunaType = 4;
						if (lunaType == 4 && sSystem1 == 1)
							lunaType = 1;
						ampliar = ampliar2 = false;
						// The prompt stays open only while at least two worlds are unowned, so No
						// has another world to show. With three or four owned it closes.
						if (soldLuna1 == 0 || soldLuna2 == 0 || soldLuna3 == 0 || sSystem1 == 0)
							confirmation[4] = true;
						else
							confirmation[4] = false;
						if (soldLuna2 == 1 && soldLuna3 == 1 && sSystem1 == 1 || soldLuna1 == 1 && soldLuna3 == 1 && sSystem1 == 1 || soldLuna1 == 1 && soldLuna2 == 1 && sSystem1 == 1 || soldLuna1 == 1 && soldLuna2 == 1 && soldLuna3 == 1)
							confirmation[4] = false;
						muestraLunas();
					}
				}
			}
			// Stealth purchase costs 20 coins, with the same rules as health.
			if (confirmation[5] && !salir2)
			{
				if (playerType == 2 && soldNave2 == 0)
					playerType = 1;
				else if (playerType == 3 && soldNave3 == 0)
					playerType = 1;
				else if (playerType == 4 && soldNave4 == 0)
					playerType = 1;
				else if (playerType == 5 && soldNave5 == 0)
					playerType = 1;
				else if (playerType == 6 && soldNave6 == 0)
					playerType = 1;
				muestraPlayer();
				muestraLunas();
				player.text = playerText + playerType;
				if (language == 0)
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 50, 250, 100), "Stealth Cost:\n 20 credits");
				else
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 75, 250, 150), "La invisibilidad cuesta:\n 20 créditos");
				if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
				{
					checkButton.Play();
					if (coins >= 20)
					{
						manto++;
						coins -= 20;
						credits.text = creditsText + coins;
						((GUIText)invisible.GetComponent(typeof(GUIText))).text = manto.ToString();
					}
					else
					{
						refrescar();
						SceneManager.LoadScene("Vertical");
					}
				}
				else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
				{
					checkButton.Play();
					confirmation[5] = false;
				}
			}
			// Laser picker. muestraText selects the option being described. Ownership comes from
			// PlayerPrefs "laserType1" and "laserType2", and option 0 needs none.
			if (confirmation[6] && !salir2)
			{
				GUI.skin.label.fontSize = 25;
				if (muestraText == 0)
				{
					laser.texture = textures[44];
					if (language == 0)
						GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 50, 250, 100), "Default Laser");
					else
						GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 75, 250, 150), "Láser básico");
				}
				else if (muestraText == 1)
				{
					if (PlayerPrefs.GetInt("laserType1") == 1)
					{
						laser.texture = textures[45];
						if (language == 0)
							GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 80, 250, 150), "Green Laser \n Faster and more effective");
						else
							GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 75, 250, 150), "Láser verde\n Más rápido y más eficaz");
					}
					else if (language == 0)
						GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 80, 250, 150), "Green Laser cost:\n 1000 credits\n Faster and more effective");
					else
						GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 75, 250, 150), "Láser verde cuesta:\n 1000 créditos\n Más rápido y más eficaz");
				}
				else if (muestraText == 2)
				{
					if (PlayerPrefs.GetInt("laserType2") == 1)
					{
						laser.texture = textures[46];
						if (language == 0)
							GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 80, 250, 150), "Red Laser \n The fastest and powerful");
						else
							GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 75, 250, 150), "Láser rojo\n El más rápido y potente");
					}
					else if (language == 0)
						GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 80, 250, 150), "Red Laser cost:\n 2500 credits\n The fastest and powerful");
					else
						GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 75, 250, 150), "Láser rojo cuesta:\n 2500 créditos\n El más rápido y potente");
				}
				// The option being viewed shows its full icon (44–46), and the others show the
				// alternate icons (41–43). Clicking another option switches the view and also
				// equips it if owned, while clicking the viewed option equips it if owned.
				if (muestraText == 0)
				{
					if (GUI.Button(new Rect(Screen.width / 2 - 120, Screen.height / 2 + 50, 70, 70), textures[44]))
					{
						laser.texture = textures[44];
						checkButton.Play();
						PlayerPrefs.SetInt("laserChosen", 0);
					}
				}
				else if (GUI.Button(new Rect(Screen.width / 2 - 120, Screen.height / 2 + 50, 70, 70), textures[41]))
				{
					checkButton.Play();
					PlayerPrefs.SetInt("laserChosen", 0);
					muestraText = 0;
				}
				if (muestraText == 1)
				{
					if (GUI.Button(new Rect(Screen.width / 2 - 20, Screen.height / 2 + 50, 70, 70), textures[45]))
					{
						checkButton.Play();
						if (PlayerPrefs.GetInt("laserType1") == 1)
							PlayerPrefs.SetInt("laserChosen", 1);
					}
				}
				else if (GUI.Button(new Rect(Screen.width / 2 - 20, Screen.height / 2 + 50, 70, 70), textures[42]))
				{
					checkButton.Play();
					if (PlayerPrefs.GetInt("laserType1") == 1)
						PlayerPrefs.SetInt("laserChosen", 1);
					muestraText = 1;
				}
				if (muestraText == 2)
				{
					if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 50, 70, 70), textures[46]))
					{
						checkButton.Play();
						if (PlayerPrefs.GetInt("laserType2") == 1)
							PlayerPrefs.SetInt("laserChosen", 2);
					}
				}
				else if (GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 50, 70, 70), textures[43]))
				{
					checkButton.Play();
					if (PlayerPrefs.GetInt("laserType2") == 1)
						PlayerPrefs.SetInt("laserChosen", 2);
					muestraText = 2;
				}
				// Buy and No appear only while viewing an unowned laser. A purchase also equips
				// it, and No goes back to viewing the default laser.
				if (muestraText == 1 && PlayerPrefs.GetInt("laserType1") == 0 || muestraText == 2 && PlayerPrefs.GetInt("laserType2") == 0)
				{
					if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
					{
						checkButton.Play();
						if (muestraText == 1 && PlayerPrefs.GetInt("laserType1") == 0)
						{
							if (coins >= 1000)
							{
								PlayerPrefs.SetInt("laserType1", 1);
								PlayerPrefs.SetInt("laserChosen", 1);
								coins -= 1000;
							}
							else
							{
								refrescar();
								SceneManager.LoadScene("Vertical");
							}
						}
						else if (muestraText == 2 && PlayerPrefs.GetInt("laserType2") == 0)
						{
							if (coins >= 2500)
							{
								PlayerPrefs.SetInt("laserType2", 1);
								PlayerPrefs.SetInt("laserChosen", 2);
								coins -= 2500;
							}
							else
							{
								refrescar();
								SceneManager.LoadScene("Vertical");
							}
						}
						// The credit label is updated after either purchase attempt, including the
						// failed one that is loading the store scene.
						credits.text = creditsText + coins;
					}
					else if (muestraText == 1 && PlayerPrefs.GetInt("laserType1") == 0 || muestraText == 2 && PlayerPrefs.GetInt("laserType2") == 0)
					{
						if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
						{
							muestraText = 0;
						}
					}
				}
			}
			// Quit dialog opened by escape. Yes saves and quits; No saves and closes. Otherwise,
			// with no message pending, the background is hidden.
			if (salir2)
			{
				if (language == 0)
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 40, 250, 100), "Do you want to quit?");
				else
					GUI.Label(new Rect(Screen.width / 2 - 115, Screen.height / 2 - 40, 250, 100), "¿Quieres salir?");
				if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
				{
					mensaje = 0;
					refrescar();
					salir2 = false;
					Application.Quit();
				}
				else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
				{
					mensaje = 0;
					refrescar();
					salir2 = false;
				}
			}
			else if (mensaje == 0)
				background.enabled = false;
		}
		// Drawn last so that the tutorial prompt sits above the other dialogs.
		if (muestraHelp)
			Ayuda();
	}
	
	/// <summary>
	/// Writes all menu state back to storage: currency and ship data go to DBManager, settings and
	/// world flags go to PlayerPrefs. It runs before each scene load and each quit.
	/// </summary>
	public virtual void refrescar()
	{
		DBManager.SetFunds("coins", coins);
		DBManager.SetPlayerData("vidas", new JSONData(vidas));
		DBManager.SetPlayerData("vida", new JSONData(vida));
		DBManager.SetPlayerData("misiles", new JSONData(misiles));
		DBManager.SetPlayerData("manto", new JSONData(manto));
		PlayerPrefs.SetInt("tilt", tilt);
		DBManager.SetPlayerData("playerType", new JSONData(playerType));
		DBManager.SetPlayerData("soldNave2", new JSONData(soldNave2));
		DBManager.SetPlayerData("soldNave3", new JSONData(soldNave3));
		DBManager.SetPlayerData("soldNave4", new JSONData(soldNave4));
		DBManager.SetPlayerData("soldNave5", new JSONData(soldNave5));
		DBManager.SetPlayerData("soldNave6", new JSONData(soldNave6));
		PlayerPrefs.SetInt("lunaType", lunaType);
		PlayerPrefs.SetInt("soldLuna1", soldLuna1);
		PlayerPrefs.SetInt("soldLuna2", soldLuna2);
		PlayerPrefs.SetInt("soldLuna3", soldLuna3);
		PlayerPrefs.SetInt("sSystem1", sSystem1);
		PlayerPrefs.SetInt("language", language);
		PlayerPrefs.SetInt("mensaje", mensaje);
	}
	
	/// <summary>
	/// Music modes: 0 plays musica2, 1 stops only the music, and 2 pauses all audio through
	/// AudioListener.pause. Modes 0 and 1 clear that pause, so leaving mode 2 restores sound.
	/// </summary>
	public virtual void setMusic()
	{
		if (PlayerPrefs.GetInt("music") == 0)
		{
			AudioListener.pause = false;
			musica2.enabled = true;
			musica2.Play();
		}
		else if (PlayerPrefs.GetInt("music") == 1)
		{
			musica2.Stop();
			AudioListener.pause = false;
			musica2.enabled = false;
		}
		else
			AudioListener.pause = true;
		// Rerun so the music button texture matches the new mode.
		if (language == 0)
			aEnglish();
		else
			aSpanish();
	}
	
	/// <summary>
	/// Toggles the saved "mode" between 0 and 1 and saves. This method only changes the stored
	/// value and the button texture.
	/// </summary>
	public virtual void modeSet()
	{
		checkButton.Play();
		if (PlayerPrefs.GetInt("mode") == 1)
			PlayerPrefs.SetInt("mode", 0);
		else
			PlayerPrefs.SetInt("mode", 1);
		if (language == 0)
			aEnglish();
		else
			aSpanish();
		refrescar();
	}
	
	/// <summary>
	/// Advances the stored value 0 → 1 → 2 → 0 while applying quality levels 0, 2 and 1. The
	/// language routines map stored values to the same levels (0→1, 1→0, 2→2), so a later refresh
	/// keeps what this method set.
	/// </summary>
	public virtual void setQuality()
	{
		checkButton.Play();
		if (PlayerPrefs.GetInt("quality") == 0)
		{
			QualitySettings.SetQualityLevel(0, true);
			PlayerPrefs.SetInt("quality", 1);
		}
		else if (PlayerPrefs.GetInt("quality") == 1)
		{
			PlayerPrefs.SetInt("quality", 2);
			QualitySettings.SetQualityLevel(2, true);
		}
		else
		{
			QualitySettings.SetQualityLevel(1, true);
			PlayerPrefs.SetInt("quality", 0);
		}
		if (language == 0)
			aEnglish();
		else
			aSpanish();
	}
	
	/// <summary>
	/// Applies English text and textures to every widget. It also reapplies the quality level from
	/// the saved preference, so any language refresh re-sets quality.
	/// </summary>
	public virtual void aEnglish()
	{
		creditsText = "Credits: ";
		credits.text = creditsText + coins;
		playerText = "Spaceship: ";
		player.text = playerText + playerType;
		yes = "Yes";
		flag.texture = textures[14];
		idioma.texture = textures[12];
		if (lunaType == 1)
			((GUIText)lunas.GetComponent(typeof(GUIText))).text = "Enceladus";
		else if (lunaType == 2)
			((GUIText)lunas.GetComponent(typeof(GUIText))).text = "   Titan";
		else if (lunaType == 3)
			((GUIText)lunas.GetComponent(typeof(GUIText))).text = "  Europa";
		else if (lunaType == 4)
			((GUIText)lunas.GetComponent(typeof(GUIText))).text = "Kepler22b";
		play.texture = textures[0];
		simulation.texture = textures[2];
		settings.texture = textures[4];
		help.texture = textures[6];
		quit.texture = textures[8];
		shopMenu.texture = textures[16];
		if (tilt == 0)
			control.texture = textures[18];
		else
			control.texture = textures[20];
		if (PlayerPrefs.GetInt("music") == 0)
			music.texture = textures[21];
		else if (PlayerPrefs.GetInt("music") == 1)
			music.texture = textures[22];
		else
			music.texture = textures[23];
		if (PlayerPrefs.GetInt("quality") == 0)
		{
			quality.texture = textures[27];
			QualitySettings.SetQualityLevel(1, true);
		}
		else if (PlayerPrefs.GetInt("quality") == 1)
		{
			quality.texture = textures[29];
			QualitySettings.SetQualityLevel(0, true);
		}
		else
		{
			quality.texture = textures[31];
			QualitySettings.SetQualityLevel(2, true);
		}
		if (PlayerPrefs.GetInt("mode") == 1)
			mode.texture = textures[35];
		else
			mode.texture = textures[33];
		returnMenu.texture = textures[37];
		title.texture = textures[10];
		((Renderer)title2.GetComponent(typeof(MeshRenderer))).material = title2Mat[0];
		introduccionText[0].SetActive(true);
		introduccionText[1].SetActive(false);
	}
	
	/// <summary>
	/// Spanish counterpart of aEnglish, using the odd texture of each pair and title2Mat[1].
	/// </summary>
	public virtual void aSpanish()
	{
		creditsText = "Créditos: ";
		credits.text = creditsText + coins;
		playerText = "Nave Espacial: ";
		player.text = playerText + playerType;
		yes = "Si";
		flag.texture = textures[15];
		idioma.texture = textures[13];
		if (lunaType == 1)
			((GUIText)lunas.GetComponent(typeof(GUIText))).text = "Encelado";
		else if (lunaType == 2)
			((GUIText)lunas.GetComponent(typeof(GUIText))).text = "   Titán";
		else if (lunaType == 3)
			((GUIText)lunas.GetComponent(typeof(GUIText))).text = "  Europa";
		else if (lunaType == 4)
			((GUIText)lunas.GetComponent(typeof(GUIText))).text = "Kepler22b";
		play.texture = textures[1];
		simulation.texture = textures[3];
		settings.texture = textures[5];
		help.texture = textures[7];
		quit.texture = textures[9];
		shopMenu.texture = textures[17];
		if (tilt == 0)
			control.texture = textures[19];
		else
			control.texture = textures[20];
		if (PlayerPrefs.GetInt("music") == 0)
			music.texture = textures[24];
		else if (PlayerPrefs.GetInt("music") == 1)
			music.texture = textures[25];
		else
			music.texture = textures[26];
		if (PlayerPrefs.GetInt("quality") == 0)
		{
			quality.texture = textures[28];
			QualitySettings.SetQualityLevel(1, true);
		}
		else if (PlayerPrefs.GetInt("quality") == 1)
		{
			quality.texture = textures[30];
			QualitySettings.SetQualityLevel(0, true);
		}
		else
		{
			quality.texture = textures[32];
			QualitySettings.SetQualityLevel(2, true);
		}
		if (PlayerPrefs.GetInt("mode") == 1)
			mode.texture = textures[36];
		else
			mode.texture = textures[34];
		returnMenu.texture = textures[38];
		title.texture = textures[11];
		((Renderer)title2.GetComponent(typeof(MeshRenderer))).material = title2Mat[1];
		introduccionText[1].SetActive(true);
		introduccionText[0].SetActive(false);
	}
	
	/// <summary>
	/// Intro animation, run each frame while inicio is set. title2 moves 8 units/s along z and
	/// shrinks 25% of its current scale per second. Once its z passes 40 (about (40 - 1.4)/8 ≈ 4.8
	/// s), introduccion rises 2 units/s and advances 2.5 units/s.
	/// </summary>
	public virtual void intro()
	{
		nebulosas.SetActive(false);
		title.enabled = false;
		play.enabled = false;
		shopMenu.enabled = false;
		simulation.enabled = false;
		help.enabled = false;
		settings.enabled = false;
		quit.enabled = false;
		flag.enabled = false;
		idioma.enabled = false;
		// The end check runs before this frame's movement. introduccion reaching z 28, or being
		// set to 28 by a skip, loads level1 on the next call, after the optional advert and a
		// save.
		if (!(introduccion.localPosition.z < 28))
		{
			if (noAds == 0 && !anuncio)
				Advertisement.Show();
			loadingScreen.loading = true;
			refrescar();
			SceneManager.LoadScene("level1");
		}
		((Renderer)title2.GetComponent(typeof(Renderer))).material.SetColor("_EmisColor", new Color(1, 0.7254902f, 0.18431373f, 1));
		float newZ = title2.transform.localPosition.z + 8 * Time.deltaTime;
		Vector3 titlePosition = title2.transform.localPosition;
		titlePosition.z = newZ;
		title2.transform.localPosition = titlePosition;
		title2.transform.localScale = title2.transform.localScale - title2.transform.localScale * 0.25f * Time.deltaTime;
		if (!(title2.transform.localPosition.z <= 40))
		{
			introduccion.localPosition = introduccion.localPosition + new Vector3(0, 2 * Time.deltaTime, 2.5f * Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Tutorial prompt. Yes sets tutorial.ns and resumes the flow chosen by modo; No only closes
	/// it. Both set "primeraVez", so an open start flow in OnGUI then skips its first-launch
	/// branch.
	/// </summary>
	public virtual void Ayuda()
	{
		if (!salir2)
		{
			if (language == 0)
				GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "\n Watch turorial?");
			else
				GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 75, 500, 150), "\n ¿Ver tutorial?");
			// Smaller button font for the mode toggle. It is reset to 35 before the Yes/No
			// buttons.
			GUI.skin.button.fontSize = 25;
			if (language == 0)
				if (modo == 0)
					modoText = "Game mode";
				else
					modoText = "Educative mode";
			else if (modo == 0)
				modoText = "Modo juego";
			else
				modoText = "Modo educativo";
			// The mode toggle is hidden once a start flow has already been chosen (confirmation[0]
			// or confirmation[7]).
			if (!confirmation[0] && !confirmation[7])
			{
				if (GUI.Button(new Rect(Screen.width / 2 - 90, Screen.height / 2 + 25, 200, 65), modoText))
				{
					if (modo == 0)
						modo = 1;
					else
						modo = 0;
				}
			}
			GUI.skin.button.fontSize = 35;
			if (GUI.Button(new Rect(Screen.width / 2 + 140, Screen.height / 2 - 50, 80, 65), yes))
			{
				checkButton.Play();
				tutorial.ns = true;
				PlayerPrefs.SetInt("primeraVez", 1);
				checkButton.Play();
				muestraHelp = false;
				if (modo == 0)
					retirada = true;
				else
					confirmation[7] = true;
				if (arranca)
				{
					arranca = false;
					title2.SetActive(true);
					title2.transform.localPosition = new Vector3(0, 0, 1.4f);
					title2.transform.localScale = (title2.transform.localScale) * 5;
					PlayerPrefs.SetInt("primeraVez", 1);
					inicio = true;
				}
			}
			else if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 50, 80, 65), "No"))
			{
				PlayerPrefs.SetInt("primeraVez", 1);
				checkButton.Play();
				muestraHelp = false;
				if (arranca)
				{
					arranca = false;
					title2.SetActive(true);
					title2.transform.localPosition = new Vector3(0, 0, 1.4f);
					title2.transform.localScale = (title2.transform.localScale) * 5;
					PlayerPrefs.SetInt("primeraVez", 1);
					inicio = true;
				}
			}
		}
	}
}
