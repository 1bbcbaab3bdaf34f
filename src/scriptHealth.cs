/*
 * Runs the in-flight HUD and overlay menus for a level. It tracks health in a static shared with
 * mainMenu, detects destruction and breakdowns, and draws the revive prompt, pause menu, quit
 * prompt, mission messages and end credits through IMGUI. Start must run first: it fills planeta
 * from PlayerPrefs, builds the localized labels and may launch the final sequence or the mission
 * message. Update turns the menu and quit flags into pause flags on scriptPlayer and
 * scriptEnemigo, and starts Barra every frame. OnGUI draws whatever those flags select. refrescar
 * saves coins, stats and settings before a scene change or after a setting is changed.
 */
using System;
using SIS;
using SimpleJSON;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[Serializable]
public class scriptHealth : MonoBehaviour
{
	/// <summary>
	/// Copied from mainMenu.simulator in Start. When true, the mission prompt and final sequence
	/// are not started, revives do not spend lives, the radar is not toggled and the third music
	/// track is forced on.
	/// </summary>
	private bool simulator;

	/// <summary>
	/// Label for the control-scheme button: "Tilt"/"Inclinar" when scriptPlayer.tilt is 0,
	/// otherwise "Joystick".
	/// </summary>
	private string control;

	public scriptPlayer ScriptP;

	/// <summary>
	/// Shared health value. Start loads it from mainMenu.vida and Update writes it back every
	/// frame, so it carries across scene loads.
	/// </summary>
	[NonSerialized]
	public static float curHp;

	/// <summary>
	/// Full-screen overlay. foto[0] is shown while a menu is open and foto[1] after it closes, and
	/// the overlay then fades out.
	/// </summary>
	public GUITexture background;

	public Texture2D[] foto;

	public GUITexture damageText;

	/// <summary>
	/// While true, Barra shows damageText and clears the flag 0.2 s later.
	/// </summary>
	[NonSerialized]
	public static bool damage;

	public GUITexture @base;

	public GUITexture pause;

	public GUITexture vida;

	/// <summary>
	/// Flipped by the P key and cleared by the Return and Menu buttons. While true, Update holds
	/// both player and enemies paused.
	/// </summary>
	[NonSerialized]
	public static bool mostrarMenu;

	public Font font;

	public GameObject cam;

	/// <summary>
	/// Set by OnGUI on every frame the pause menu or quit prompt is drawn, so Update runs the
	/// resume steps exactly once after both close.
	/// </summary>
	private bool unaVez;

	/// <summary>
	/// Latch so the breakdown in Barra fires once per drop below aleatorio2. It is cleared only
	/// when curHp is exactly 100.
	/// </summary>
	private bool once;

	/// <summary>
	/// Remembers that the HUD was hidden because scriptPlayer.pause was set, so it is re-enabled
	/// only once when the pause ends.
	/// </summary>
	private bool otraVez;

	private bool mostrarRestart;

	/// <summary>
	/// Reference canvas of 1280x720. OnGUI rects use these units, and HUD pixel sizes scale by
	/// Screen.width / width; for example 200 units on a 1920-wide screen give 300 px.
	/// </summary>
	private float width = 1280;

	private float height = 720;

	public GameObject player;

	private Vector3 posIni;

	public Vector2 newAcceleration;

	private float timer;

	private string music;

	public AudioSource musica1;

	public AudioSource musica2;

	public AudioSource musica3;

	public AudioSource flight;

	private string spaceM;

	private bool mostrarFinal;

	/// <summary>
	/// Vertical offset of the credits group in canvas units. It counts down while the credits
	/// scroll.
	/// </summary>
	private float y;

	public GameObject mira;

	[NonSerialized]
	public static bool salir;

	[NonSerialized]
	public static bool misionGui;

	/// <summary>
	/// Needs at least 14 entries. Start fills them in a fixed order, and the mission texts and end
	/// check read them by that index; a value of 1 means the matching PlayerPrefs key was set to 1.
	/// </summary>
	public int[] planeta;

	private bool fin2;

	private string mensaje;

	private int language;

	private string yes;

	private string returnText;

	private string calibrateText;

	private GameObject loading;

	[NonSerialized]
	public static int aleatorio;

	/// <summary>
	/// Health threshold for a breakdown. It holds a whole number: 50–64 in normal mode, 70–79 in
	/// hard mode.
	/// </summary>
	private float aleatorio2;

	/// <summary>
	/// Seconds the mission message stays up. mision() picks it from progress.
	/// </summary>
	private float espera;

	public AudioSource checkButton;

	public Renderer fondo;

	public Material[] fondoM;

	private string modeName;

	private string invName;

	private string menuName;

	public GUIStyle beautician;

	/// <summary>
	/// Control sensitivity. Loaded from PlayerPrefs, pushed to ScriptP each frame, edited by the
	/// slider and saved by refrescar.
	/// </summary>
	private float sensibility;

	public virtual void Awake()
	{
		// Rolled in Awake so the value exists before any Start runs.
		aleatorio = UnityEngine.Random.Range(0, 3);
	}

	public virtual IEnumerator Start()
	{
		// A missing key reads as 0, so sensitivity stays at 0 until the slider or the reset button
		// changes it.
		sensibility = PlayerPrefs.GetFloat("sensibility");
		language = mainMenu.language;

		if (language == 0)
		{
			aEnglish();
		}
		else
		{
			aSpanish();
		}

		simulator = mainMenu.simulator;

		// Resets the counter that Barra requires to be above zero before it raises a breakdown.
		scriptNucleo.restaVida = 20;
		fin2 = false;

		// The index order here is the contract for every planeta[...] test below, for example 9 is
		// Neptune and 12 is Gliese.
		planeta[0] = PlayerPrefs.GetInt("insideMercury");
		planeta[1] = PlayerPrefs.GetInt("insideVenus");
		planeta[2] = PlayerPrefs.GetInt("insideEarth");
		planeta[3] = PlayerPrefs.GetInt("insideMoon");
		planeta[4] = PlayerPrefs.GetInt("insideMars");
		planeta[5] = PlayerPrefs.GetInt("insideJupiter");
		planeta[6] = PlayerPrefs.GetInt("insideSaturn");
		planeta[7] = PlayerPrefs.GetInt("insideTitan");
		planeta[8] = PlayerPrefs.GetInt("insideUranus");
		planeta[9] = PlayerPrefs.GetInt("insideNeptune");
		planeta[10] = PlayerPrefs.GetInt("insideEnceladus");
		planeta[11] = PlayerPrefs.GetInt("insideEuropa");
		planeta[12] = PlayerPrefs.GetInt("insideGliese");
		planeta[13] = PlayerPrefs.GetInt("insideKepler22b");
		misionGui = false;
		salir = false;
		// Starts the credits below the visible area: 720 + 80 = 800 units down.
		y = height + 80;
		mostrarFinal = false;
		damage = false;
		timer = 0;
		cam.SetActive(false);
		posIni = player.transform.position;
		curHp = mainMenu.vida;
		mostrarMenu = false;
		unaVez = false;
		otraVez = false;
		mostrarRestart = false;
		// The overlays cover the real screen in pixels. The HUD frame sits 1% from the left and
		// 76% up, and is 200 reference units square.
		background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		damageText.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		@base.pixelInset = new Rect(Screen.width * 0.01f, 0.76f * Screen.height, 200 * Screen.width / width, 200 * Screen.width / width);
		pause.pixelInset = new Rect(Screen.width * 0.01f, 0.76f * Screen.height, 200 * Screen.width / width, 200 * Screen.width / width);

		if (scriptPlayer.tilt == 0)
		{
			if (language == 0)
			{
				control = "Tilt";
			}
			else
			{
				control = "Inclinar";
			}
		}
		else
		{
			control = "Joystick";
		}

		// GameObject.Find returns only active objects, so "Loading" must be active when this runs
		// or the later SetActive calls get null.
		loading = GameObject.Find("Loading");

		if (!simulator)
		{
			if (SceneManager.GetActiveScene().name == "level1")
			{
				// The end-game check requires Neptune, Titan, Enceladus, Europa, Gliese and
				// Kepler22b flags, dificultad above 0 and exactly 3 towns. It forces the music
				// setting to on and starts finalJuego. fin2 then blocks mission prompts and the
				// pause-resume path.
				if (planeta[9] == 1 && planeta[7] == 1 && planeta[10] == 1 && planeta[11] == 1 && planeta[12] == 1 && PlayerPrefs.GetInt("dificultad") > 0 && planeta[13] == 1 && PlayerPrefs.GetInt("towns") == 3)
				{
					if (language == 0)
					{
						music = "Music: On";
					}
					else
					{
						music = "Musica: Si";
					}

					PlayerPrefs.SetInt("music", 0);
					musica1.enabled = true;
					musica2.enabled = true;
					musica3.enabled = true;
					AudioListener.pause = false;
					fin2 = true;
					StartCoroutine(finalJuego());
				}

				// The mission message is started on level1 even when the final sequence is also
				// starting; OnGUI shows the victory text in that case.
				if (!simulator)
				{
					StartCoroutine(mision());
				}
			}
		}

		// Runs after the end-game branch so the music setting forced to 0 there is applied.
		setMusic();
		// The Space Mode and mode labels are built only after this 0.5 s wait, so they stay unset
		// for that time.
		yield return new WaitForSeconds(0.5f);
		if (ScriptP.sMode == 0)
		{
			if (language == 0)
			{
				spaceM = "Space Mode: Off";
			}
			else
			{
				spaceM = "Modo espacio: No";
			}
		}
		else
		{
			if (language == 0)
			{
				spaceM = "Space Mode: On";
			}
			else
			{
				spaceM = "Modo espacio: Si";
			}
		}

		if (ScriptP.mode == 0)
		{
			if (language == 0)
			{
				modeName = "Normal mode";
			}
			else
			{
				modeName = "Modo normal";
			}
		}
		else
		{
			if (language == 0)
			{
				modeName = "Hard mode";
			}
			else
			{
				modeName = "Modo difícil";
			}
		}

		// Example: in normal mode the threshold is drawn from 50–64, say 57, so the first hit
		// taking health from 60 to 55 triggers the breakdown.
		if (ScriptP.mode == 0)
		{
			aleatorio2 = UnityEngine.Random.Range(50, 65);
		}
		else
		{
			aleatorio2 = UnityEngine.Random.Range(70, 80);
		}

		// Resets the background to its normal material; flash() swaps to fondoM[1] briefly.
		fondo.material = fondoM[0];
	}

	public virtual void Update()
	{
		// Pushed every frame so slider changes take effect immediately.
		ScriptP.sensibility = sensibility;

		if (Input.GetKey(KeyCode.Escape))
		{
			salir = true;
		}

		// The bar is 2 units per health point, so 100 hp fills the 200-unit frame. For example, 50
		// hp on a 1920-wide screen gives 100 * 1.5 = 150 px.
		vida.pixelInset = new Rect(Screen.width * 0.01f, 0.76f * Screen.height, 2 * curHp * Screen.width / width, 200 * Screen.width / width);
		
		mainMenu.vida = curHp;

		// Saves progress while a level load is in flight.
		if (Application.isLoadingLevel)
		{
			refrescar();
		}

		// Whenever anything pauses the player, the camera is kept 40 above the player and the HUD
		// is hidden. otraVez makes the un-hide happen once.
		if (scriptPlayer.pause)
		{
			cam.transform.localPosition = cam.transform.localPosition = new Vector3(cam.transform.localPosition.x, player.transform.localPosition.y + 40, cam.transform.localPosition.z);
			vida.enabled = false;
			@base.enabled = false;
			pause.enabled = false;
			otraVez = true;
		}
		else if (otraVez)
		{
			vida.enabled = true;
			@base.enabled = true;
			pause.enabled = true;
			otraVez = false;
		}

		if (Input.GetKeyDown(KeyCode.P))
		{
			mostrarMenu = !mostrarMenu;
		}

		// Menu or quit prompt re-asserts every pause flag each frame, overriding anything that
		// cleared them.
		if (mostrarMenu || salir)
		{
			scriptPlayer.pause = true;
			scriptPlayer.block2 = true;
			scriptEnemigo.pause = true;
			vida.enabled = false;
			@base.enabled = false;
			pause.enabled = false;
		}
		else if (unaVez && fin2 == false)
		{
			StartCoroutine(regresoDePausa());
			scriptPlayer.block2 = false;
			scriptEnemigo.pause = false;
			vida.enabled = true;
			@base.enabled = true;
			pause.enabled = true;
			unaVez = false;
		}

		// A new Barra coroutine starts every frame. Those that hit the damage wait overlap, and
		// each clears damage after its own 0.2 s.
		StartCoroutine(Barra());
	}

	public virtual IEnumerator Barra()
	{
		// Health at or below 38 takes the player down. Sounds and particles stop, the player is
		// hidden, both sides pause and the restart prompt is raised. This repeats each frame until
		// OnGUI revives or leaves.
		if (curHp <= 38)
		{
			ScriptP.Reset();

			if (!scriptPlayer.salNave)
			{
				scriptPlayer.factor = -1;
			}

			ScriptP.HyperSpaceSound1.Stop();
			ScriptP.HyperSpaceSound2.Stop();
			ScriptP.HyperSpaceSound3.Stop();
			ScriptP.particles.SetActive(false);
			player.SetActive(false);
			scriptPlayer.pause = true;
			scriptEnemigo.pause = true;
			mostrarRestart = true;
		}

		if (damage)
		{
			damageText.enabled = true;
			yield return new WaitForSeconds(0.2f);
			damage = false;
		}
		else
		{
			damageText.enabled = false;
		}

		// The breakdown needs health at or under the threshold, the player inside the ship and not
		// landed, a scene other than level1, and restaVida above 0. once stops a repeat until
		// health is back to exactly 100.
		if (curHp <= aleatorio2 && !once && !scriptPlayer.salNave && !ScriptP.landed)
		{
			if (SceneManager.GetActiveScene().name != "level1")
			{
				if (scriptNucleo.restaVida > 0)
				{
					once = true;
					scriptPlayer.averia1 = 1;
					yield break;
				}
			}
		}

		// Exact equality, so only a full heal, such as the revive setting 100, re-arms the
		// breakdown.
		if (curHp == 100)
		{
			once = false;
		}
	}

	public virtual void OnGUI()
	{
		// Scale factor is screen size over reference, for example 1920x1080 gives 1.5x1.5 around
		// the top-left. All rects below are in 1280x720 units.
		Vector2 ratio = new Vector2(1, 1);
		Vector2 pivot = new Vector2(0, 0);
		ratio -= new Vector2(1 - Screen.width / width, 1 - Screen.height / height);
		GUIUtility.ScaleAroundPivot(ratio, pivot);
		GUI.skin.font = font;
		GUI.skin.button.fontSize = 30;
		GUI.skin.label.fontSize = 35;
		// This changes the shared skin's Label style, so the centered alignment also applies to
		// every later label.
		GUIStyle textStyle = GUI.skin.GetStyle("Label");
		textStyle.alignment = TextAnchor.UpperCenter;

		if (mostrarRestart)
		{
			// With lives left, the player is offered a revive. With none, only "add health" and a
			// return to the menu are offered. While quitting, neither shows.
			if (mainMenu.vidas > 0 && !salir)
			{
				GUI.contentColor = UnityEngine.Color.red;

				if (!simulator)
				{
					if (language == 0)
					{
						GUI.Label(new Rect(width / 2 - 115, height / 2 - 50, 250, 100), "Use health kit?");
					}
					else
					{
						GUI.Label(new Rect(width / 2 - 115, height / 2 - 50, 250, 100), "¿Usar vida?");
					}
				}
				else
				{
					if (language == 0)
					{
						GUI.Label(new Rect(width / 2 - 115, height / 2 - 50, 250, 100), "Try again?");
					}
					else
					{
						GUI.Label(new Rect(width / 2 - 115, height / 2 - 50, 250, 100), "Intentar otra vez");
					}
				}
				
				// Hides the HUD objects themselves, not only their components, so the Update
				// toggles of vida/base/pause have no visible effect until Yes restores them.
				this.@base.gameObject.SetActive(false);
				this.pause.gameObject.SetActive(false);
				this.vida.gameObject.SetActive(false);
				
				if (GUI.Button(new Rect(width / 2 + 140, height / 2 - 50, 80, 65), yes))
				{
					// Returns the player to the last recorded position if they die while inside
					// the wormhole area and more than 2500 units from the origin.
					if (wormhole.stay && Vector3.Distance(Vector3.zero, ScriptP.transform.position) > 2500)
					{
						ScriptP.transform.position = scriptPlayer.lastPosition;
						ScriptP.gameObject.transform.LookAt(new Vector3(-3925, 200, -4061));
						scriptPlayer.block2 = false;
						wormhole.stay = false;
					}

					if (scriptPlayer.salNave)
					{
						ScriptP.volverAnave();
					}

					this.@base.gameObject.SetActive(true);
					this.pause.gameObject.SetActive(true);
					this.vida.gameObject.SetActive(true);
					player.SetActive(true);
					// Revive: full health, a new breakdown threshold for the current mode, a
					// reroll of aleatorio only if it was 2, one life spent outside the simulator,
					// both sides unpaused, and any breakdown and its smoke cleared.
					curHp = 100;
					
					if (ScriptP.mode == 0)
					{
						aleatorio2 = UnityEngine.Random.Range(50, 65);
					}
					else
					{
						aleatorio2 = UnityEngine.Random.Range(70, 80);
					}

					if (aleatorio == 2)
					{
						aleatorio = UnityEngine.Random.Range(0, 3);
					}

					if (!simulator)
					{
						mainMenu.vidas--;
					}

					scriptPlayer.pause = false;
					scriptEnemigo.pause = false;
					scriptPlayer.hyperOn = false;
					mostrarRestart = false;
					scriptPlayer.averia1 = 0;
					ScriptP.averiaHumo.SetActive(false);
				}
				else if (GUI.Button(new Rect(width / 2 - 200, height / 2 - 50, 80, 65), "No"))
				{
					// Declining clears peopleIn and, when dificultad is 0 or less, resets the
					// Gliese flag before loading the main menu with health reset to 100.
					PlayerPrefs.SetFloat("peopleIn", 0);

					if (PlayerPrefs.GetInt("dificultad") <= 0)
					{
						PlayerPrefs.SetInt("insideGliese", 0);
					}

					loading.SetActive(false);
					player.SetActive(true);
					scriptPlayer.hyperOn = false;
					mostrarRestart = false;
					mainMenu.vida = 100;
					loadingScreen.loading = true;
					SceneManager.LoadScene("mainMenu");
				}
			}
			else if (!salir)
			{
				GUI.contentColor = UnityEngine.Color.red;

				if (language == 0)
				{
					GUI.Label(new Rect(width / 2 - 125, height / 2 - 50, 250, 100), "Add health to continue");
				}
				else
				{
					GUI.Label(new Rect(width / 2 - 125, height / 2 - 50, 250, 100), "Agrega vida para continuar");
				}

				this.@base.gameObject.SetActive(false);
				this.pause.gameObject.SetActive(false);
				this.vida.gameObject.SetActive(false);

				if (GUI.Button(new Rect(width / 2 - 40, height / 2 + 50, 80, 70), "Ok"))
				{
					PlayerPrefs.SetFloat("peopleIn", 0);

					if (PlayerPrefs.GetInt("dificultad") <= 0)
					{
						PlayerPrefs.SetInt("insideGliese", 0);
					}

					loading.SetActive(false);
					mostrarRestart = false;
					mainMenu.vida = 100;
					loadingScreen.loading = true;
					SceneManager.LoadScene("mainMenu");
				}
			}
		}

		// unaVez is set here each frame, so Update runs its resume block once after both the menu
		// and quit prompt close.
		if (mostrarMenu || salir)
		{
			background.texture = foto[0];
			background.enabled = true;
			unaVez = true;

			if (mostrarMenu && !salir)
			{
				// The extra camera is shown only in tilt mode while the menu is open.
				if (scriptPlayer.tilt == 0)
				{
					cam.SetActive(true);
				}
				else
				{
					cam.SetActive(false);
				}

				GUI.skin.box.fontSize = 35;
				GUI.BeginGroup(new Rect(0, 0, width, height));

				if (language == 0)
				{
					GUI.Box(new Rect(0, 0, width, height), "PAUSE...");
				}
				else
				{
					GUI.Box(new Rect(0, 0, width, height), "PAUSA...");
				}

				if (GUI.Button(new Rect(20, 150, 270, 70), returnText))
				{
					checkButton.Play();
					refrescar();
					mostrarMenu = false;
				}

				// Toggles ScriptP.sMode between 0 and 1 and relabels the button. refrescar writes
				// the new value to PlayerPrefs.
				if (GUI.Button(new Rect(320, 150, 270, 70), spaceM))
				{
					if (ScriptP.sMode == 0)
					{
						ScriptP.sMode = 1;
						
						if (language == 0)
						{
							spaceM = "Space mode: On";
						}
						else
						{
							spaceM = "Modo espacio: Si";
						}
					}
					else
					{
						ScriptP.sMode = 0;

						if (language == 0)
						{
							spaceM = "Space mode: Off";
						}
						else
						{
							spaceM = "Modo espacio: No";
						}
					}

					checkButton.Play();
					refrescar();
				}

				// Switching mode rerolls the breakdown threshold at once, to 70–79 for hard and
				// 50–64 for normal.
				if (GUI.Button(new Rect(320, 250, 270, 70), modeName))
				{
					if (ScriptP.mode == 0)
					{
						ScriptP.mode = 1;
						aleatorio2 = UnityEngine.Random.Range(70, 80);
						
						if (language == 0)
						{
							modeName = "Hard mode";
						}
						else
						{
							modeName = "Modo difícil";
						}
					}
					else
					{
						ScriptP.mode = 0;
						aleatorio2 = UnityEngine.Random.Range(50, 65);

						if (language == 0)
						{
							modeName = "Normal mode";
						}
						else
						{
							modeName = "Modo normal";
						}
					}

					checkButton.Play();
					refrescar();

					// Re-applies the localized button texts.
					if (language == 0)
					{
						aEnglish();
					}
					else
					{
						aSpanish();
					}
				}

				if (GUI.Button(new Rect(20, 250, 270, 70), menuName))
				{
					mostrarMenu = false;

					// In the simulator, the wormhole system index is reset to 0 before returning
					// to the menu.
					if (mainMenu.simulator)
					{
						wormhole.system = 0;
					}

					loadingScreen.loading = true;
					refrescar();
					SceneManager.LoadScene("mainMenu");
				}

				if (GUI.Button(new Rect(320, 350, 270, 70), invName))
				{
					// The stored pref and the live value differ: stored 0 sets inv to -1 and
					// stores -1, any other value sets inv to 1 and stores 0.
					if (PlayerPrefs.GetFloat("inv") == 0f)
					{
						ScriptP.inv = -1;
						PlayerPrefs.SetFloat("inv", -1);
					}
					else
					{
						ScriptP.inv = 1;
						PlayerPrefs.SetFloat("inv", 0);
					}

					checkButton.Play();
				}

				if (GUI.Button(new Rect(20, 350, 270, 70), music))
				{
					checkButton.Play();

					// Cycles 0 → 1 → 2 → 0: music on, music off with the flight sound on, then all
					// audio paused through AudioListener, then back on. setMusic reads the same
					// three values at start.
					if (PlayerPrefs.GetInt("music") == 0)
					{
						musica1.enabled = false;
						musica2.enabled = false;
						musica3.enabled = false;
						flight.enabled = true;

						if (language == 0)
						{
							music = "Music: Off";
						}
						else
						{
							music = "Música: No";
						}

						PlayerPrefs.SetInt("music", 1);
					}
					else if (PlayerPrefs.GetInt("music") == 1)
					{
						musica1.enabled = false;
						musica2.enabled = false;
						musica3.enabled = false;

						if (language == 0)
						{
							music = "Mute: On";
						}
						else
						{
							music = "Mudo: Si";
						}

						if (!AudioListener.pause)
						{
							AudioListener.pause = true;
						}

						PlayerPrefs.SetInt("music", 2);
					}
					else
					{
						musica1.enabled = true;
						musica2.enabled = true;
						musica3.enabled = true;
						flight.enabled = false;

						if (language == 0)
						{
							music = "Music: On";
						}
						else
						{
							music = "Música: Si";
						}

						AudioListener.pause = false;
						PlayerPrefs.SetInt("music", 0);

						if (simulator)
						{
							if (musica1.isPlaying)
							{
								musica1.Stop();
							}

							if (musica2.isPlaying)
							{
								musica2.Stop();
							}

							musica3.Play();
						}
					}
				}

				if (GUI.Button(new Rect(20, 450, 270, 70), control))
				{
					checkButton.Play();

					if (scriptPlayer.tilt == 1)
					{
						scriptPlayer.tilt = 0;
						
						if (language == 0)
						{
							control = "Tilt";
						}
						else
						{
							control = "Inclinar";
						}
					}
					else
					{
						scriptPlayer.tilt = 1;
						control = "Joystick";
					}

					ScriptP.botPos();
					refrescar();
				}

				// Slider range is 0 to 10. The button below resets it to 5, and the label shows it
				// rounded to 2 decimals.
				sensibility = GUI.HorizontalSlider(new Rect(320, 570, 270, 30), sensibility, 0, 10, beautician, beautician);

				if (GUI.Button(new Rect(20, 550, 270, 70), "Sensibility"))
				{
					checkButton.Play();
					sensibility = 5;
				}

				GUI.skin.label.fontSize = 20;
				GUI.Label(new Rect(320, 600, 270, 70), "+" + Math.Round(sensibility, 2).ToString());

				// Calibration in tilt mode. With z < 0 the offset is y − z, so y = −0.5 and z =
				// −0.8 give 0.3. Otherwise it is −(2 + y + z), so y = −0.5 and z = 0.2 give −1.7.
				// The raw y and z are stored as well.
				if (scriptPlayer.tilt == 0 && GUI.Button(new Rect(320, 450, 270, 70), calibrateText))
				{
					if (Input.acceleration.z < 0)
					{
						newAcceleration.y = Input.acceleration.y - Input.acceleration.z;
					}
					else if (Input.acceleration.z >= 0)
					{
						newAcceleration.y = (2 + Input.acceleration.y + Input.acceleration.z) * -1;
					}

					scriptPlayer.gDirY = newAcceleration.y;
					scriptPlayer.gDirY2 = Input.acceleration.y;
					scriptPlayer.gDirZ = Input.acceleration.z;
					checkButton.Play();
					StartCoroutine(flash());
				}

				GUI.EndGroup();
			}

			if (salir)
			{
				cam.SetActive(false);

				if (language == 0)
				{
					GUI.Label(new Rect(width / 2 - 115, height / 2 - 40, 250, 100), "Do you want to quit?");
				}
				else
				{
					GUI.Label(new Rect(width / 2 - 115, height / 2 - 40, 250, 100), "¿Quieres salir?");
				}

				// Yes saves before quitting the application. No only clears the prompt, and Update
				// then resumes through unaVez.
				if (GUI.Button(new Rect(width / 2 + 140, height / 2 - 50, 80, 65), yes))
				{
					salir = false;
					refrescar();
					Application.Quit();
				}
				else if (GUI.Button(new Rect(width / 2 - 200, height / 2 - 50, 80, 65), "No"))
				{
					salir = false;
				}
			}
		}
		else
		{
			background.texture = foto[1];

			// After the menu closes, the overlay fades at 0.5 alpha per second, about 2 s from
			// full, counted on the repaint, which OnGUI gets once a frame among its other events.
			// The radar stays disabled until the fade ends. Alpha is then set back to 1 for the
			// next pause.
			if (background.color.a > 0 && background.enabled)
			{
				if (!simulator)
				{
					(player.GetComponentInParent(typeof(Radar)) as Radar).enabled = false;
				}

				float alpha = background.color.a - (Event.current.type == EventType.Repaint ? 0.5f * Time.deltaTime : 0);
				Color overlayColor = background.color;
				overlayColor.a = alpha;
				background.color = overlayColor;
			}
			else if (background.enabled)
			{
				background.enabled = false;

				if (!simulator)
				{
					(player.GetComponentInParent(typeof(Radar)) as Radar).enabled = true;
				}

				Color overlayColor = background.color;
				overlayColor.a = 1;
				background.color = overlayColor;
			}

			// The extra camera is off whenever no menu is open.
			cam.SetActive(false);
		}

		// Credits draw only once the overlay has faded out. While the quit prompt is up, the text
		// is hidden but y keeps counting.
		if (mostrarFinal && !background.enabled)
		{
			GUI.skin.label.fontSize = 20;
			// The credits scroll upward at 12.5 canvas units per second. They start at height +
			// 130 = 850 and wrap back there once y reaches -850, which is about 136 s per pass
			// (counted on the repaint, once a frame).
			if (Event.current.type == EventType.Repaint) y -= 12.5f * Time.deltaTime;
			GUI.BeginGroup(new Rect(width / 2 - 250, height / 2 - 450 + y, 500, 950));

			if (!salir)
			{
				if (language == 0)
				{
					GUI.Label(new Rect(2, 0, 500, 950), "Design - Programming - Development:\n \n Pablo Andrés Ferrer Lima \n " +

					"\n developer@studio.example \n \n Thanks to: \n \n Tomás Ibarra Soler \n \n Iker Navarro Peña \n \n Rafael Kowal \n \n Lucía Herrera Campos \n \n " +
					"Sofía Inés Ferrer Herrera \n \n Martín Ferrer \n \n Elena Rosa Lima \n \n Andrés Ferrer Ortega \n \n Vera Novak Petrov \n \n Hugo Vidal \n \n http://www.studio.example/ \n \n " +

					" Final music intro: Silent Orbit \n \n Sam Whitford \n \n Julián Prieto Del Valle \n \n " +

					"Special Thanks to: \n \n GOD");
				}
				else
				{
					GUI.Label(new Rect(2, 0, 500, 950), "Diseño - Programación - Desarrollo:\n \n Pablo Andrés Ferrer Lima \n " +
					"\n developer@studio.example \n \n Gracias a: \n \n Tomás Ibarra Soler \n \n Iker Navarro Peña \n \n Rafael Kowal \n \n Lucía Herrera Campos \n \n " +
					"Sofía Inés Ferrer Herrera \n \n Martín Ferrer \n \n Elena Rosa Lima \n \n Andrés Ferrer Ortega \n \n Vera Novak Petrov \n \n Hugo Vidal \n \n http://www.studio.example/ \n \n " +

					" Música Final (introducción): Silent Orbit \n \n Sam Whitford \n \n Julián Prieto Del Valle \n \n " +

					"Epecialmente agradecido a: \n \n DIOS");
				}
			}

			GUI.EndGroup();

			if (y <= -height - 130)
			{
				y = height + 130;
			}
		}
		else
		{
			// Outside the credits, the start position is held so each showing begins from the
			// bottom.
			y = height + 130;
		}

		// The mission text shows only with no menu, no quit prompt, health above 38, no load in
		// progress, the overlay gone, wormhole system 0 and no final sequence. Any touch dismisses
		// it early and restores the crosshair.
		if (misionGui && !mostrarMenu && !salir && mainMenu.vida > 38 && !Application.isLoadingLevel && !background.enabled && wormhole.system == 0 && !fin2)
		{
			GUI.contentColor = UnityEngine.Color.yellow;

			if (Input.touchCount > 0)
			{
				(mira.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
				misionGui = false;
			}

			// Shows the first unfinished target in the order Mercury, Venus, Earth, Moon, Mars,
			// Jupiter, Europa, Saturn, Titan, Enceladus, Uranus, Neptune, Gliese, Kepler. The
			// three moons are skipped unless their soldLuna flag is 1. If no branch matches,
			// mensaje keeps its previous value.
			if (planeta[0] == 0)
			{
				if (language == 0)
				{
					mensaje = "Go to Mercury and liberate it from enemies. \n Touch it on the map to activate the autopilot." +

					"";
				}
				else
				{
					mensaje = "Ve a Mercurio y libéralo de enemigos. \n Tócalo en el mapa para activar el piloto automático." +

					"";
				}
			}
			else if (planeta[1] == 0)
			{
				if (language == 0)
				{
					mensaje = "Go to Venus and liberate it from enemies. \n Touch it on the map to activate the autopilot." +

					"";
				}
				else
				{
					mensaje = "Ve a Venus y libéralo de enemigos. \n Tócalo en el mapa para activar el piloto automático." +

					"";
				}
			}
			else if (planeta[2] == 0)
			{
				if (language == 0)
				{
					mensaje = "Go to Earth and liberate it from enemies. \n Touch it on the map to activate the autopilot." +

					"";
				}
				else
				{
					mensaje = "Ve a La Tierra y libérala de enemigos. \n Tócala en el mapa para activar el piloto automático." +

					"";
				}
			}
			else if (planeta[3] == 0 && planeta[12] == 0)
			{
				if (language == 0)
				{
					mensaje = "Go to Moon and liberate it from enemies. Also, a Wormhole near Venus has been activated. It takes you to the alien solar system called Gliese 176. From now on you can go there to pick up humans and bring them back to the Earth and earn credits." +

					"";
				}
				else
				{
					mensaje = "Ve a La Luna y libérala de enemigos. Además, se ha activado un agujero de gusano cerca de Venus. Te llevará al sistema solar alienígena llamado Gliese 176. A partir de ahora puedes ir allá a recoger a seres humanos y llevarlos de vuelta a la Tierra para ganar créditos." +

					"";
				}
			}
			else if (planeta[3] == 0 && planeta[12] == 1)
			{
				if (language == 0)
				{
					mensaje = "Go to Moon and liberate it from enemies." +

					"";
				}
				else
				{
					mensaje = "Ve a La Luna y libérala de enemigos." +

					"";
				}
			}
			else if (planeta[4] == 0)
			{
				if (language == 0)
				{
					mensaje = "Go to Mars and liberate it from enemies. \n Touch it on the map to activate the autopilot." +

					"";
				}
				else
				{
					mensaje = "Ve a Marte y libéralo de enemigos. \n Tócalo en el mapa para activar el piloto automático." +

					"";
				}
			}
			else if (planeta[5] == 0)
			{
				if (language == 0)
				{
					mensaje = "Go to Jupiter and liberate it from enemies. \n Touch it on the map to activate the autopilot." +

					"";
				}
				else
				{
					mensaje = "Ve a Jupiter y libéralo de enemigos. \n Tócalo en el mapa para activar el piloto automático." +

					"";
				}
			}
			else if (planeta[11] == 0 && PlayerPrefs.GetInt("soldLuna3") == 1 && mostrarFinal == false)
			{
				if (language == 0)
				{
					mensaje = "Go to Europa and liberate it from enemies." +

					"";
				}
				else
				{
					mensaje = "Ve a Europa y libérala de enemigos." +

					"";
				}
			}
			else if (planeta[6] == 0)
			{
				if (language == 0)
				{
					mensaje = "Go to Saturn and liberate it from enemies. \n Touch it on the map to activate the autopilot." +

					"";
				}
				else
				{
					mensaje = "Ve a Saturno y libéralo de enemigos. \n Tócalo en el mapa para activar el piloto automático." +

					"";
				}
			}
			else if (planeta[7] == 0 && PlayerPrefs.GetInt("soldLuna2") == 1 && mostrarFinal == false)
			{
				if (language == 0)
				{
					mensaje = "Go to Titan and liberate it from enemies." +

					"";
				}
				else
				{
					mensaje = "Ve a Titán y libéralo de enemigos." +

					"";
				}
			}
			else if (planeta[10] == 0 && PlayerPrefs.GetInt("soldLuna1") == 1 && mostrarFinal == false)
			{
				if (language == 0)
				{
					mensaje = "Go to Enceladus and liberate it from enemies." +

					"";
				}
				else
				{
					mensaje = "Ve a Encelado y libéralo de enemigos." +

					"";
				}
			}
			else if (planeta[8] == 0)
			{
				if (language == 0)
				{
					mensaje = "Go to Uranus and liberate it from enemies. \n Touch it on the map to activate the autopilot." +

					"";
				}
				else
				{
					mensaje = "Ve a Urano y libéralo de enemigos. \n Tócalo en el mapa para activar el piloto automático." +

					"";
				}
			}
			else if (planeta[9] == 0)
			{
				if (language == 0)
				{
					mensaje = "Go to Neptune and liberate it from enemies. \n Touch it on the map to activate the autopilot." +

					"";
				}
				else
				{
					mensaje = "Ve a Neptuno y libéralo de enemigos. \n Tócalo en el mapa para activar el piloto automático." +

					"";
				}
			}
			else if (planeta[12] == 0)
			{
				if (language == 0)
				{
					mensaje = "Almost done!! \n Go through a Wormhole near Venus. It takes you to the alien solar system called Gliese 176. You must pick up humans and bring them back to the Earth to earn credits." +

					"";
				}
				else
				{
					mensaje = "¡¡Casi listo!! \n Ve a través del agujero de gusano que está cerca de Venus. Te llevará al sistema solar alienígena llamado Gliese 176. Debes recoger a los seres humanos y traerlos de vuelta a la Tierra para ganar créditos." +

					"";
				}
			}
			else if (planeta[13] == 0 || PlayerPrefs.GetInt("towns") != 3)
			{
				// The Kepler text shows only when sSystem1 is 1. Otherwise mensaje keeps its last
				// value.
				if (PlayerPrefs.GetInt("sSystem1") == 1)
				{
					if (language == 0)
					{
						mensaje = "Almost done!! \n You have to colonize Kepler 22b, to do that, first you must free it from dangerous creatures, then you must return to the earth and bring humans back to colonized the planet. You have to build at least 2 towns to colonize the planet. You can reach Kepler 22 passing through a black hole eye with hyper speed. Black hole is located in Gliese system." +

						"";
					}
					else
					{
						mensaje = "¡¡Casi listo!! \n Falta colonizar a Kepler 22b, para ello primero debes liberarlo de criaturas peligrosas, luego debes regresar a la Tierra y buscar humanos para llevarlos de nuevo a Kepler 22b. Tienes que construir al menos 2 ciudades para colonizar el planeta. Puedes llegar a Kepler 22 atravesando el ojo de un agujero negro con hyper velocidad. El agujero negro se encuentra en el sistema Gliese." +

						"";
					}
				}
			}

			GUI.Label(new Rect(width / 2 - 400, height / 2 - 160, 800, 400), mensaje);
		}
		else if (misionGui && fin2)
		{
			// Setting mostrarFinal here makes the credits appear once the overlay is gone.
			mostrarFinal = true;
			GUI.contentColor = UnityEngine.Color.green;
			GUI.skin.label.fontSize = 40;

			if (language == 0)
			{
				mensaje = "Congratulations! \n You have freed our Solar System! \n You won the game!" +

				"";
			}
			else
			{
				mensaje = "¡Enhorabuena! \n ¡Has liberado a nuestro Sistema Solar! \n ¡Has ganado el juego!" +

				"";
			}

			GUI.Label(new Rect(width / 2 - 400, height / 2 - 160, 800, 400), mensaje);
		}
	}

	/// <summary>
	/// Plays musica2 in place of musica1, hides the HUD and crosshair, pauses the player and turns
	/// it to face the origin. After 111 s the music stops, and after 5 s more the game unpauses,
	/// saves and loads the main menu, 116 s in all. The credits start only if musica2 is playing
	/// right after Play.
	/// </summary>
	public virtual IEnumerator finalJuego()
	{
		musica1.Stop();

		if (!musica2.isPlaying)
		{
			musica2.Play();
		}

		if (musica2.isPlaying)
		{
			mostrarFinal = true;
		}

		scriptPlayer.pause = true;
		ScriptP.pauseFin = true;
		@base.enabled = false;
		pause.enabled = false;
		vida.enabled = false;
		(mira.GetComponent(typeof (Renderer)) as Renderer).enabled = false;
		ScriptP.transform.LookAt(new Vector3(0, 0, 0));
		yield return new WaitForSeconds(111);
		musica2.Stop();
		yield return new WaitForSeconds(5f);
		scriptPlayer.pause = false;
		ScriptP.pauseFin = false;
		refrescar();
		SceneManager.LoadScene("mainMenu");
	}

	/// <summary>
	/// Coins and player stats go through DBManager. Control and mode settings go to PlayerPrefs. It
	/// is called before every scene load and after setting changes so nothing is lost.
	/// </summary>
	public virtual void refrescar()
	{
		DBManager.SetFunds("coins", mainMenu.coins);
		DBManager.SetPlayerData("vidas", new JSONData(mainMenu.vidas));
		DBManager.SetPlayerData("vida", new JSONData(mainMenu.vida));
		DBManager.SetPlayerData("misiles", new JSONData(mainMenu.misiles));
		DBManager.SetPlayerData("manto", new JSONData(mainMenu.manto));
		PlayerPrefs.SetInt("tilt", scriptPlayer.tilt);
		PlayerPrefs.SetInt("sMode", ScriptP.sMode);
		PlayerPrefs.SetInt("mode", ScriptP.mode);
		PlayerPrefs.SetFloat("sensibility", sensibility);
	}

	public virtual IEnumerator mision()
	{
		// Waits 15 s when Venus and Earth are done but the Moon is not, or Neptune is done but
		// Gliese is not. It waits 20 s when Neptune and Gliese are done but Kepler is not, and 5 s
		// otherwise. The crosshair is hidden meanwhile unless the final sequence runs.
		if ((planeta[1] == 1 && planeta[2] == 1 && planeta[3] == 0) || (planeta[9] == 1 && planeta[12] == 0))
		{
			espera = 15;
		}
		else if (planeta[9] == 1 && planeta[13] == 0)
		{
			espera = 20;
		}
		else
		{
			espera = 5;
		}

		misionGui = true;

		if (fin2 == false)
		{
			(mira.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
		}

		yield return new WaitForSeconds(espera);

		if (fin2 == false)
		{
			(mira.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
		}

		misionGui = false;
	}

	public virtual void aEnglish()
	{
		yes = "Yes";
		returnText = "Return";
		calibrateText = "Calibrate";
		invName = "Invert Y axe";
		menuName = "Menu";
	}

	public virtual void aSpanish()
	{
		yes = "Si";
		returnText = "Retorno";
		calibrateText = "Calibrar";
		invName = "Invertir eje Y";
		menuName = "Menú";
	}

	/// <summary>
	/// Applies the stored music setting at start with the same 0/1/2 meaning as the menu button. In
	/// state 2 only the listener is paused and the tracks keep their enabled state.
	/// </summary>
	public virtual void setMusic()
	{
		if (PlayerPrefs.GetInt("music") == 0)
		{
			if (language == 0)
			{
				music = "Music: On";
			}
			else
			{
				music = "Musica: Si";
			}

			musica1.enabled = true;
			musica2.enabled = true;
			musica3.enabled = true;
			flight.enabled = false;
			AudioListener.pause = false;
		}
		else if (PlayerPrefs.GetInt("music") == 1)
		{
			if (language == 0)
			{
				music = "Music: Off";
			}
			else
			{
				music = "Musica: No";
			}

			musica1.enabled = false;
			musica2.enabled = false;
			musica3.enabled = false;
			flight.enabled = true;
		}
		else
		{
			if (language == 0)
			{
				music = "Mute: On";
			}
			else
			{
				music = "Mudo: Si";
			}

			AudioListener.pause = true;
		}

		// In the simulator, the first two tracks are stopped and the third is started.
		if (simulator)
		{
			if (musica1.isPlaying)
			{
				musica1.Stop();
			}

			if (musica2.isPlaying)
			{
				musica2.Stop();
			}

			musica3.Play();
		}
	}

	/// <summary>
	/// Calibration feedback: shows fondoM[1] for 0.3 s, then restores fondoM[0]. fondoM needs at
	/// least two entries.
	/// </summary>
	public virtual IEnumerator flash()
	{
		fondo.material = fondoM[1];
		yield return new WaitForSeconds(0.3f);
		fondo.material = fondoM[0];
	}

	/// <summary>
	/// The 0.1 s delay lets the menu close before player input is accepted again.
	/// </summary>
	public virtual IEnumerator regresoDePausa()
	{
		yield return new WaitForSeconds(0.1f);
		scriptPlayer.pause = false;
	}
}
