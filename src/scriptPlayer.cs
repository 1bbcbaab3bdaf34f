/*
 * Drives the player's ship and, after landing, the player on foot. Start reads saved settings and
 * sets up the ship model, weapon and HUD. Each Update runs the oxygen and damage countdowns,
 * collision raycasts, input from keyboard, accelerometer, joystick or touch, firing, hyperspace
 * and takeoff. Input becomes per-frame deltas transV and transH plus a speed multiplier, factor,
 * which control() and RotarNave() apply to the transform. Static flags such as pause, block2,
 * canLand, salNave and hyperOn are shared with other scripts, and many timed effects are
 * coroutines started anew every frame. Trigger callbacks handle landing, crashes, pickups and
 * repairs, and OnGUI draws in a 1280x720 space scaled to the screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class scriptPlayer : MonoBehaviour { 
    /// <summary>
    /// Button images for the rewarded-video offer in OnGUI: index 0 is drawn when language is 0,
    /// index 1 otherwise.
    /// </summary>
    public Texture2D[] video;

    /// <summary>
    /// Set when the video button is pressed but Advertisement.IsReady() is false. While it is set,
    /// OnGUI shows a red message whenever the bonus panel is up.
    /// </summary>
    private bool falloAd;
    
    /// <summary>
    /// Credits the chosen video offer pays: 50, or 1000 in insideNeptune. OnGUI draws the offer
    /// only while this is 0, so one press hides it, and only Start sets it back to 0.
    /// </summary>
    private int premio;
    
    /// <summary>
    /// Last view number copied from scriptVistas.contador. Start and volverAnave set it to 10, so
    /// the comparison in Update sees a difference on the next unpaused frame and the weapon and
    /// cockpit positions for the current view are applied again.
    /// </summary>
    private int contVista;

    /// <summary>
    /// Two beam emitters. Start keeps them active only for the beam laser (laserChosen 2), and
    /// Update shows their gunLine while fire is held.
    /// </summary>
    public powerLaser[] powerLaser;

    /// <summary>
    /// Alarm that Update plays while oxygen is below 10.
    /// </summary>
    public AudioSource lackOfO2;
    public AudioClip changeWeapond;

    /// <summary>
    /// Prefab that averia() spawns near the player during repair stage 3.
    /// </summary>
    public GameObject gema;

    /// <summary>
    /// Gems carried, loaded from and saved to the "gema" PlayerPrefs key; a repair spends two.
    /// </summary>
    private int gemaCount;

    /// <summary>
    /// Oxygen percentage shown in O2Text. While that text is shown it drains 0.5 per second outside
    /// insideEarth, insideKepler22b and insideGliese (200 seconds from 100). Water drains another
    /// 0.5 per second on foot, and a dry shelter refills 10 per second. Once it reaches 0, health
    /// is set to 0 every frame.
    /// </summary>
    private float O2Timer = 100;

    /// <summary>
    /// Guards averia() stage 3 so that only one gem is spawned per 60-second wait, even though
    /// averia() is started every frame.
    /// </summary>
    private bool step;

    public GUIText O2Text;

    public GameObject averiaHumo;

    /// <summary>
    /// Damage stage shared with other scripts: 0 none, 1 the 20-second land-now countdown, 2 a
    /// single call that shows the repair steps, 3 gem spawning until a robot repair. averia() moves
    /// it from 1 through 3.
    /// </summary>
    [NonSerialized]
    public static int averia1;

    public GUIText averiaText;
    
    /// <summary>
    /// Seconds left in damage stage 1. It is reset to 20 whenever averia1 is 0, after a timeout,
    /// and when the player boards again.
    /// </summary>
    private float timer = 20;

    /// <summary>
    /// Shelter object that build() places and activates; standing in it on foot refills oxygen
    /// unless it is flooded.
    /// </summary>
    public GameObject refugio;

    private bool refugioIn;

    /// <summary>
    /// Child point used by build() to pick the shelter's spot; it is shifted 300 units along its
    /// local z and back within the same call.
    /// </summary>
    public Transform referencia;

    /// <summary>
    /// Full-screen overlay shown while on foot, except in view 3.
    /// </summary>
    public GUITexture helmet;
    
    private int noAds;

    public Radar radarScript;

    public scriptVistas vistasScript;

    public GUITexture pauseButton;

    /// <summary>
    /// Copy of mainMenu.simulator. In simulator mode the fire and menu buttons and the crosshair
    /// are hidden, missiles and cloaks are not used up, and counters show "--".
    /// </summary>
    private bool simulator;

    /// <summary>
    /// Accelerometer offset subtracted from the remapped vertical tilt in controlTilt, so a device
    /// held at that reading counts as level.
    /// </summary>
    [NonSerialized]
    public static float gDirY;
    [NonSerialized]
    public static float gDirY2;
    [NonSerialized]
    public static float gDirZ;
    
    /// <summary>
    /// Base steering rate; every input path multiplies it, plus sensibility, by Time.deltaTime.
    /// </summary>
    public float speed = 5;

    /// <summary>
    /// Shot prefab that fire() spawns: disparoAire while flying, disparoTierra on foot.
    /// OnTriggerEnter and volverAnave switch it.
    /// </summary>
    private Transform disparo;
    public Transform disparoAire;
    public Transform disparoTierra;

    /// <summary>
    /// Shared shot material; Start picks its texture from textDisparo according to the chosen
    /// laser.
    /// </summary>
    public Material matDisparo;
    public Texture[] textDisparo;
   
    public Transform proyectil;
    
    /// <summary>
    /// Muzzle for shots and torpedoes. Its local position is moved for the cockpit view, on
    /// stepping out and on boarding again.
    /// </summary>
    public Transform arma1;

    /// <summary>
    /// Seconds between laser shots or missile key presses. The value 1 also marks the beam laser:
    /// Update then shows the beam instead of starting fire(), and fire() refuses to run.
    /// </summary>
    public float fireRate = 0.2f;
    
    /// <summary>
    /// Time.time after which the next shot is allowed; fire() and the missile key in controlPC both
    /// set it to Time.time + fireRate.
    /// </summary>
    private float nextFire;
    
    public AudioSource laserSound;
    public AudioSource missileSound;

    /// <summary>
    /// On-screen joystick. It is active only when tilt is 1 and is hidden while paused.
    /// </summary>
    public GameObject joystic;

    private Joystick joyPos;

    public ParticleSystem engine1;

    public ParticleSystem engine2;
    
    /// <summary>
    /// Per-frame steering deltas, already multiplied by Time.deltaTime. controlPC, controlTilt or
    /// controlJoy write them, and control() and RotarNave() read them: transV is pitch, and transH
    /// is yaw or roll.
    /// </summary>
    [NonSerialized]
    public static float transV;
    [NonSerialized]
    public static float transH;
    /// <summary>
    /// Either 1 or -1 from the "inv" preference (a stored 0 gives 1, anything else -1). It flips
    /// pitch in control() and RotarNave().
    /// </summary>
    public float inv;
    /// <summary>
    /// Accelerometer reading remapped by controlTilt so that one vertical axis covers the device
    /// from face-up to face-down.
    /// </summary>
    [NonSerialized]
    public static Vector2 newAcceleration;
    /// <summary>
    /// Forward speed multiplier shared with other scripts. control() moves the ship 10 * factor
    /// units per second in level1 and 20 * factor on planets. The caps are 2 in level1, 9 on
    /// planets (1 in view 4 for both) and 20 in hyperspace. Crashes set it negative to push the
    /// ship back, and below -0.1 enemies are paused and throttle is ignored.
    /// </summary>
    [NonSerialized]
    public static float factor;
    /// <summary>
    /// True while the ship sits on a base or the player is on foot; on planets choque() casts no
    /// ray while it is set.
    /// </summary>
    public bool landed = false;
    /// <summary>
    /// Landing mode. It is toggled by a double tap on empty screen or by the L key, on planets, out
    /// of water, while flying and not landed. It lowers the cruising factor to 0.25, and both
    /// touching down and stepping out require it.
    /// </summary>
    [NonSerialized]
    public static bool canLand;
    public GUITexture boostButton;
    public GUITexture fireButton;
    public GUITexture menuButton;
    public Texture laserText;
    public Texture missileText;
    public GUIText missileCount;
    /// <summary>
    /// Hyperspace flag. On touch it toggles with a double tap of boost; on keyboard it follows the
    /// Hyper axis. Both work only in level1 outside an atmosphere.
    /// </summary>
    [NonSerialized]
    public static bool hyperOn;
    /// <summary>
    /// Throttle and brake flags, written from touch or keys every frame and read by engine(),
    /// motores() and control().
    /// </summary>
    [NonSerialized]
    public static bool acelerar;
    [NonSerialized]
    public static bool frenar;
    /// <summary>
    /// True while laser fire is held; Update then starts fire() or shows the beam.
    /// </summary>
    private bool disparar;

    public Font font;

    /// <summary>
    /// Shared pause flag. While it is set, enemies are paused, the HUD is hidden, and touch input
    /// and control() are skipped.
    /// </summary>
    [NonSerialized]
    public static bool pause;

    /// <summary>
    /// Accumulated Euler angles used on planets. xRotation is pitch, clamped to -90..90; yRotation
    /// is heading, reset to 0 when it reaches plus or minus 360.
    /// </summary>
    private float xRotation;
    private float yRotation;

    /// <summary>
    /// Child that carries the visible banking. RotarNave writes its local angles, and while it is
    /// inactive Update skips all input and movement.
    /// </summary>
    public GameObject target;

    /// <summary>
    /// Takeoff in progress. While it is set, Update starts takeOff() every frame, and takeOff
    /// clears it when it ends without leaving the planet.
    /// </summary>
    [NonSerialized]
    public static bool despegar;
    public GameObject particles;
    public AudioSource HyperSpaceSound1;
    public AudioSource HyperSpaceSound2;
    public AudioSource HyperSpaceSound3;
    public AudioSource powerUpSound;
    public AudioSource landingSound1;
    public AudioSource landingSound2;
    public AudioSource leftRightSound;

    /// <summary>
    /// One-shot flag shared by the landing sounds in control() and the side-thruster sound in
    /// motores(). Setting it false lets either play its first sound again.
    /// </summary>
    private bool hasPlayed;
    
    /// <summary>
    /// Timers reused by several paths. cont1 is the climb time in takeOff and the elapsed
    /// hyperspace time. cont2 is the hyperspace slow-down and the takeoff leave timer. cont3 is the
    /// blink phase for the oxygen text and the level1 planet label.
    /// </summary>
    private float cont1;
    private float cont2;
    private float cont3;
    
    /// <summary>
    /// Shows the level1 map. The M key or the map hot zone flips it only when no planet search is
    /// running.
    /// </summary>
    [NonSerialized]
    public static bool mostrarMenu;
    /// <summary>
    /// When set, Update calls FindPlanet each frame once HyperSpaceSound1 stops, turning the ship
    /// toward planetName.
    /// </summary>
    [NonSerialized]
    public static bool findPlanet;
    /// <summary>
    /// Target planet name, looked up with GameObject.Find; "Map" or "Mapa" means there is no
    /// target.
    /// </summary>
    [NonSerialized]
    public static string planetName;
    private string planetName2;
    /// <summary>
    /// block stops level1 steering while the ship is pointed at a target. block2 stops all movement
    /// and hides the HUD the way pause does.
    /// </summary>
    [NonSerialized]
    public static bool block;
    [NonSerialized]
    public static bool block2;
    
    /// <summary>
    /// Becomes true after the first delayed step of a hyperspace jump. Only Start and Reset set it
    /// false, so the cont1 and cont2 reset at the top of hyperspace() happens only during the first
    /// jump after those.
    /// </summary>
    private bool Hyper;

    /// <summary>
    /// Six ship models indexed by playerType - 1. Start indexes 0 to 5, so the array needs at least
    /// six entries.
    /// </summary>
    public GameObject[] Player;

    public AudioClip explosionAudio;
    public AudioClip mineralAudio;

    public GameObject explosion;

    /// <summary>
    /// When set, control() starts Explotar. The explosion sound plays only while it is false, and
    /// Explotar clears it.
    /// </summary>
    [NonSerialized]
    public static bool explota;

    public Transform splash;

    public GameObject map;

    public GameObject stars;
    
    /// <summary>
    /// Reference resolution. HUD rectangles are scaled by Screen.width / width and Screen.height /
    /// height, and OnGUI draws in this space.
    /// </summary>
    private float width = 1280f;
    private float height = 720f;

    /// <summary>
    /// Cruising factor that control() eases toward when there is no throttle: 0.25 in landing mode,
    /// 1 otherwise.
    /// </summary>
    public float factorLand;

    /// <summary>
    /// Set at the end of a planet crash. Update stops starting choque() until factor is back at 0
    /// or above.
    /// </summary>
    private bool espera;

    /// <summary>
    /// Shows the level-completion bonus and video offer in OnGUI and refills health. takeOff sets
    /// it and clears it 4 seconds later.
    /// </summary>
    [NonSerialized]
    public static bool muestraBonus;

    /// <summary>
    /// Shows the landing-mode label for 3 seconds after a toggle.
    /// </summary>
    private bool muestraCanLand;

    /// <summary>
    /// True when every progress key checked in Start is set. Touch input is then ignored outside
    /// simulator mode.
    /// </summary>
    private bool fin;
    
    private float transSV;
    private float transSH;

    /// <summary>
    /// True during the 60 seconds of a cloak; Update keeps enemies paused while it is set.
    /// </summary>
    private bool invisibilidad;

    public AudioSource invisibilidadSound;
    /// <summary>
    /// The model's own material, saved in Start and put back when the cloak ends.
    /// </summary>
    private Material material;
    public Material materialInv;

    /// <summary>
    /// In-game menu with Build, Stealth and Weapon entries, toggled by the menu button or Q.
    /// </summary>
    public bool menu;

    /// <summary>
    /// 0 is normal. 1 means the next takeoff leaves the planet; landing on a base or exit() sets
    /// it. 2 means in water, which blocks landing mode and jumping and makes ground contact in
    /// landing mode a crash. Leaving water sets it back to 0.
    /// </summary>
    private int despega2;

    /// <summary>
    /// True while the player is on foot beside the parked ship.
    /// </summary>
    [NonSerialized]
    public static bool salNave;
    
    /// <summary>
    /// Flight state saved when stepping out. rotacion1 holds xRotation and yRotation for takeOff to
    /// restore; posicion1 and rotacion2 hold the transform that volverAnave puts back.
    /// </summary>
    private Vector2 rotacion1;
    private Vector3 posicion1;
    private Quaternion rotacion2;

    public Transform myTransform;

    /// <summary>
    /// Character controller and motor, enabled only while on foot.
    /// </summary>
    private CharacterController Ccontroller;
    private CharacterMotor Cmotor;

    /// <summary>
    /// Remembers that the player was on foot when a pause began, so the unpause branch in Update
    /// can set salNave and canLand again.
    /// </summary>
    private bool recuerdo;

    /// <summary>
    /// Scaled copy of the ship left on the ground when stepping out, tagged "playerX". Touching it
    /// boards again, and build() faces the shelter away from it.
    /// </summary>
    private GameObject nave;

    /// <summary>
    /// Ship model number from mainMenu, 1 to 6.
    /// </summary>
    private int playerType;
    /// <summary>
    /// On-foot camera pitch in degrees. RotarNave clamps it to -90..90 on foot and sets it to 0
    /// while flying.
    /// </summary>
    [NonSerialized]
    public static float inclinacion;
    /// <summary>
    /// Bank amplitudes in degrees for RotarNave: 20 and 50 normally, 5 and 10 in the cockpit view.
    /// </summary>
    private float inclinaY = 20;
    private float inclinaX = 50;

    /// <summary>
    /// Smoothed steering input that RotarNave eases toward input.
    /// </summary>
    private Vector2 movPC;

    /// <summary>
    /// Added to speed for steering and to the easing rate in RotarNave, so a larger value turns and
    /// settles faster.
    /// </summary>
    public float sensibility;
    private float verticalSmooth;
    public Vector2 input;

    /// <summary>
    /// Crosshair whose material is green when idle and red for 2 seconds after a missile lock in
    /// choque().
    /// </summary>
    public GameObject mira;
    public Material miraMat;
    public AudioSource miraSound;
    /// <summary>
    /// True while peopleOut is dropping passengers. It blocks jumping, boarding, robot use and the
    /// speed gain on foot.
    /// </summary>
    private bool bajando;

    /// <summary>
    /// Set by the weapon input on foot. Update then calls cambioArma each frame until it clears.
    /// </summary>
    private bool cambiaArma;

    /// <summary>
    /// Weapon-swap phase, raised by 4 per second. From 0 to 1 both models tilt, from 1 to 2 they
    /// swap and tilt back, and above 2 the swap finishes, so it takes about half a second.
    /// </summary>
    private float contArma = 0;
    public Transform weapon1;
    public Transform weapon2;
    public GameObject chispa;

    /// <summary>
    /// When true, RotarNave is not called.
    /// </summary>
    public bool pauseFin;

    /// <summary>
    /// 0 for English text; any other value gives Spanish.
    /// </summary>
    public int language;

    private string despegaText;
    private string salida;

    /// <summary>
    /// Makes the HUD restore in Update run once after a pause or block2 ends.
    /// </summary>
    private bool unaVez;

    /// <summary>
    /// 0 steers with the accelerometer and 1 with the on-screen joystick; it also sets the boost
    /// button position.
    /// </summary>
    [NonSerialized]
    public static int tilt;

    /// <summary>
    /// Phase of the green-yellow blink in parpadeo.
    /// </summary>
    private float blinkTimer;

    private FauxGravityBody gravedad;

    /// <summary>
    /// Becomes true one second after Start or after a pause ends. It gates the planet label, the
    /// map, the takeoff button and the missile counter.
    /// </summary>
    private bool radar;

    /// <summary>
    /// True once enemies have been unpaused, so scriptEnemigo.pause is set false once per change
    /// rather than every frame.
    /// </summary>
    private bool tiempo;

    /// <summary>
    /// "planeta" tells Start that the player came back from a planet: the player is placed at
    /// lastPosition, turned 90 degrees, and the marker is reset to "Default".
    /// </summary>
    [NonSerialized]
    public static string lastLevelLoaded;
    [NonSerialized]
    public static Vector3 lastPosition;

    /// <summary>
    /// Objects tagged "people" still in the scene; landing on a base requires none to be left.
    /// </summary>
    private GameObject[] personas;

    /// <summary>
    /// Passengers carried, stored as a float under "peopleIn"; peopleOut drops them and clears it.
    /// </summary>
    private float peopleIn = 0;

    /// <summary>
    /// While true, landing does not start peopleOut. It is set by a pickup in insideEarth, and
    /// Start clears it when there are no passengers or in insideKepler22b.
    /// </summary>
    [NonSerialized]
    public static bool roloevivo;

    /// <summary>
    /// Passenger prefabs that peopleOut cycles through with indexes 0 to 6, so at least seven
    /// entries are needed.
    /// </summary>
    public GameObject[] peopleSafe;

    /// <summary>
    /// Damage mode from PlayerPrefs: 0 subtracts health per hit, and any other value sets health to
    /// 0 on the first hit.
    /// </summary>
    public int mode = 0;

    /// <summary>
    /// level1 steering style: 0 turns left and right as yaw, and other values roll, with RotarNave
    /// skipped except in view 2.
    /// </summary>
    public int sMode;

    public void Awake() {
        // Cached in Awake so that Start and the first Update find the transform and joystick
        // ready.
        myTransform = transform;
        joyPos = (Joystick) joystic.GetComponent(typeof(Joystick));
    }
    
    public void Start() {
        premio = 0;
        contVista = 10;
        // Outside level1 the HUD text starts hidden and is laid out in proportion to the screen:
        // on a 1920-pixel-wide screen the font is 30 * 1920 / 1280 = 45.
        if (SceneManager.GetActiveScene().name != "level1") {
            averiaText.enabled = false;
            averiaText.fontSize = (int)(30 * Screen.width / width);
            averiaText.pixelOffset = new Vector2(Screen.width / 2, 0.76f * Screen.height);
            averiaText.color = Color.yellow;
            O2Text.enabled = false;
            O2Text.fontSize = (int)(30 * Screen.width / width);
            O2Text.pixelOffset = new Vector2(0.93f * Screen.width, 0.34f * Screen.height);
        }
        gemaCount = PlayerPrefs.GetInt("gema");
        contArma = 0;
        noAds = SIS.DBManager.GetFunds("noAds");
        if(PlayerPrefs.GetFloat("inv") == 0) inv = 1; else inv = -1;
        sMode = PlayerPrefs.GetInt("sMode");
        mode = PlayerPrefs.GetInt("mode");
        peopleIn = PlayerPrefs.GetFloat("peopleIn");
        // Passengers aboard outside simulator mode switch the view button to its second graphic.
        if (peopleIn != 0 && mainMenu.simulator == false) vistasScript.vistas = vistasScript.vistasText[1]; else vistasScript.vistas = vistasScript.vistasText[0];
        vistasScript.refrescar();
        if (peopleIn == 0 || SceneManager.GetActiveScene().name == "insideKepler22b") roloevivo = false;
        if (lastLevelLoaded == "planeta") {
            myTransform.position = lastPosition;
            myTransform.Rotate(Vector3.up * 90);
            lastLevelLoaded = "Default";
        }
        tiempo = false;
        radar = false;
        gravedad = (FauxGravityBody) gameObject.GetComponent(typeof(FauxGravityBody));
        tilt = PlayerPrefs.GetInt("tilt");
        unaVez = false;
        language = mainMenu.language;
        if (language == 0) aEnglish(); else  aSpanish();
        weapon1.gameObject.SetActive(false);
        weapon2.gameObject.SetActive(false);
        explota = false;
        playerType = mainMenu.playerType;
        recuerdo = false;
        Cmotor = (CharacterMotor) gameObject.GetComponent(typeof(CharacterMotor));
        Ccontroller = (CharacterController) gameObject.GetComponent(typeof(CharacterController));
        // The controller stays off while flying; only stepping out in OnTriggerEnter turns it on.
        Ccontroller.enabled = false;
        disparo = disparoAire;
        salNave = false;
        menu = false;
        invisibilidad = false;
        // Looked up by name before the simulator check, which hides it.
        GameObject preEnemyCredits = GameObject.Find("preEnemyCredits");
        simulator = mainMenu.simulator;
        if (simulator == true) {
            preEnemyCredits.SetActive(false);
            fireButton.enabled = false;
            menuButton.enabled = false;
            mira.SetActive(false);
        }
            
        muestraBonus = false;
        espera = false;
        if (SceneManager.GetActiveScene().name == "level1") map.SetActive(false);
        block = false;
        block2 = false;
        // cont1 at 15 leaves the takeoff climb (below 5) and the hyperspace spool-up (below 1)
        // already passed until a jump or takeoff sets it to 0.
        cont1 = 15;
        cont3 = 2;
        hyperOn = false;
        Hyper = false;
        findPlanet = false;
        mostrarMenu = false;
        despegar = false;
        despega2 = 0;
        landed = false;
        canLand = false;
        frenar = false;
        acelerar = false;
        factor = 0;

        if (language == 0) { 
            planetName = "Map";
            planetName2 = "Map";
        }
        else {
            planetName = "Mapa";
            planetName2 = "Mapa";
        }
        
        // Buttons are placed from the right edge and sized by width in both directions, so they
        // stay square. At 1920x1080 the fire button sits at x = 1920 - 195 = 1725, y = 120, and is
        // 165 pixels across.
        fireButton.pixelInset = new Rect(Screen.width - 130 * Screen.width / width, 80 * Screen.height / height, 110 * Screen.width / width, 110 * Screen.width / width);
        menuButton.pixelInset = new Rect(Screen.width - 330 * Screen.width / width, 80 * Screen.height / height, 110 * Screen.width / width, 110 * Screen.width / width);
        helmet.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
               
        botPos();

        // All six models are hidden and only the chosen one is shown. Its material is kept so the
        // cloak can restore it.
        for (int i = 0; i <= 5; i++) Player[i].GetComponent<Renderer>().enabled = false;
        Player[playerType - 1].GetComponent<Renderer>().enabled = true;
        material = Player[playerType - 1].GetComponent<Renderer>().material;

        // Engine particles are spread to the model's width: x = ±7 for types 1 to 3, ±45 for types
        // 4 and 6, and ±61 for type 5.
        if (playerType - 1 == 0) {
            var posEngine1 = engine1.transform.localPosition;
            posEngine1.x = 7;
            engine1.transform.localPosition = posEngine1;
            var posEngine2 = engine2.transform.localPosition;
            posEngine2.x = -7;
            engine2.transform.localPosition = posEngine2;
        }
        else if (playerType - 1 == 1) {
            var posEngine1 = engine1.transform.localPosition;
            posEngine1.x = 7;
            engine1.transform.localPosition = posEngine1;
            var posEngine2 = engine2.transform.localPosition;
            posEngine2.x = -7;
            engine2.transform.localPosition = posEngine2;
        }
        else if (playerType - 1 == 2) {
            var posEngine1 = engine1.transform.localPosition;
            posEngine1.x = 7;
            engine1.transform.localPosition = posEngine1;
            var posEngine2 = engine2.transform.localPosition;
            posEngine2.x = -7;
            engine2.transform.localPosition = posEngine2;
        }
        else if (playerType - 1 == 3 || playerType - 1 == 5) {
            var posEngine1 = engine1.transform.localPosition;
            posEngine1.x = 45;
            engine1.transform.localPosition = posEngine1;
            var posEngine2 = engine2.transform.localPosition;
            posEngine2.x = -45;
            engine2.transform.localPosition = posEngine2;
        }
        else {
            var posEngine1 = engine1.transform.localPosition;
            posEngine1.x = 61;
            engine1.transform.localPosition = posEngine1;
            var posEngine2 = engine2.transform.localPosition;
            posEngine2.x = -61;
            engine2.transform.localPosition = posEngine2;
        }

        missileCount.pixelOffset = new Vector2(Screen.width - 130 * Screen.width / width, 80 * Screen.height / height);
        missileCount.fontSize = (int)(20 * Screen.width / width);
        // fin needs every listed scene key, a dificultad above 0 and three towns. Only when it is
        // false are the shared pause flags cleared here.
        if(PlayerPrefs.GetInt("insideNeptune") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideGliese") == 1 && PlayerPrefs.GetInt("dificultad") > 0 && PlayerPrefs.GetInt("insideKepler22b") == 1 && PlayerPrefs.GetInt("towns") == 3) fin = true; else {
            fin = false;
            pause = false;
            scriptEnemigo.pause = false;
        }

        // Laser choice. 2 is the beam: fireRate 1, with the gun lines hidden until fire is held. 1
        // fires every 0.2 s and any other value every 0.3 s, both with the beam objects disabled.
        if(PlayerPrefs.GetInt("laserChosen") == 2) {
            fireRate = 1;
            matDisparo.mainTexture = textDisparo[1];
            powerLaser[0].gunLine.enabled = false;
            powerLaser[1].gunLine.enabled = false;
        }
        else if(PlayerPrefs.GetInt("laserChosen") == 1) {
            fireRate = 0.2f;
            matDisparo.mainTexture = textDisparo[2];
            powerLaser[0].gameObject.SetActive(false);
            powerLaser[1].gameObject.SetActive(false);
        }
        else {
            fireRate = 0.3f;
            matDisparo.mainTexture = textDisparo[0];
            powerLaser[0].gameObject.SetActive(false);
            powerLaser[1].gameObject.SetActive(false);
        }

        scriptAtm.distAtm = false;

        // Turns radar on and sets the missile counter after one second.
        StartCoroutine(RadarTime());

        personas = GameObject.FindGameObjectsWithTag ("people");

        // The crosshair starts green, the colour choque() requires before it locks.
        miraMat.color = Color.green;
    }

    public void Update() {
        string textoO2;
        if (SceneManager.GetActiveScene().name != "level1") {
            // averia() is started as a fresh coroutine each frame while damaged. Each instance
            // does one step, so its timers use that frame's deltaTime.
            if (averia1 != 0) StartCoroutine(averia()); else timer = 20;
            if(O2Text.enabled == true) {
                if (O2Timer > 0) {
                    if (SceneManager.GetActiveScene().name != "insideEarth" && SceneManager.GetActiveScene().name != "insideKepler22b" && SceneManager.GetActiveScene().name != "insideGliese") O2Timer = O2Timer - 0.5f * Time.deltaTime;
                } else scriptHealth.curHp = 0;
                
                textoO2 = null;
                // Zero-padded to three digits from the rounded value: 7.4 gives "007", 42 gives
                // "042", 100 gives "100".
                if(Mathf.Round(O2Timer) < 9.99f) textoO2 = "00" + Mathf.Round(O2Timer); else if (Mathf.Round(O2Timer) < 99.99f) textoO2 = "0" + Mathf.Round(O2Timer); else textoO2 = "" + Mathf.Round(O2Timer);

                if(language == 0) O2Text.text = "O = " + textoO2 + "% \n" + "Gems: " + gemaCount; else O2Text.text = "O = " + textoO2 + "% \n" + "Gemas: " + gemaCount;
                
                // Below 10 the alarm plays. cont3 falls 10 per second from 2, so the text shows
                // for 0.2 s and hides for 0.1 s; then the damage flag is raised and the cycle
                // restarts. Between 10 and 20 the same blink runs without damage.
                if(O2Timer < 10) {
                    if(!lackOfO2.isPlaying) lackOfO2.Play();
                    if(cont3 > 0) if(language == 0) O2Text.text = "O = " + textoO2 + "% \n" + "Gems: " + gemaCount; else O2Text.text = "O = " + textoO2 + "% \n" + "Gemas: " + gemaCount;
                    if(cont3 < 0)O2Text.text = string.Empty;
                    if(cont3 < -1) {
                        scriptHealth.damage = true;
                        cont3 = 2;
                    }
                } else if(O2Timer < 20) {
                    if(cont3 > 0) if(language == 0) O2Text.text = "O = " + textoO2 + "% \n" + "Gems: " + gemaCount; else O2Text.text = "O = " + textoO2 + "% \n" + "Gemas: " + gemaCount;
                    else if (cont3 < 0)O2Text.text = string.Empty;
                    if (cont3 < -1) cont3 = 2;
                }
                // At 20 and above cont3 keeps falling, so the first frame below 20 finds it under
                // -1 and resets it to 2.
                cont3 -= 10 * Time.deltaTime;
            }
        }
        // Raycasts for crashes and missile locks run only while espera is clear and health is at
        // least 38, or in simulator mode.
        if(!espera) if(scriptHealth.curHp >= 38 || simulator == true) StartCoroutine(choque());
        if(factor >= 0) espera = false;
        // Enemies freeze while the ship is knocked back, paused or cloaked.
        if(factor < -0.1f || pause || invisibilidad) {
            scriptEnemigo.pause = true;
            tiempo = false;
        } else if(!tiempo) {
            scriptEnemigo.pause = false;
            tiempo = true;
        }
        // FindPlanet waits until the hyperspace start sound has finished.
        if(findPlanet) if(!HyperSpaceSound1.isPlaying) FindPlanet();
        if(despegar) StartCoroutine(takeOff());
        // Touch handling needs a touch, no pause, no tutorial help, and either an unfinished game
        // or simulator mode.
        if(Input.touchCount > 0 && pause == false && tutorial.muestraAyuda == false) if(fin == false || simulator == true) StartCoroutine(botones());
        // hyperspace() runs as a fresh coroutine every frame in level1, whether or not a jump is
        // on.
        if(SceneManager.GetActiveScene().name == "level1") StartCoroutine(hyperspace());
        // While paused or blocked, an on-foot state is parked in recuerdo (only when health is
        // above 38) and the HUD is hidden. The else branch restores both once and restarts
        // RadarTime.
        if(pause || block2) {
            if(salNave == true) if(scriptHealth.curHp <= 38 == false) {
                recuerdo = true;
                salNave = false;
                canLand = false;
            }
            if (scriptHealth.curHp <= 38 == false) Player[playerType - 1].GetComponent<Renderer>().enabled = true;
            boostButton.enabled = false;
            helmet.enabled = false;
            fireButton.enabled = false;
            menuButton.enabled = false;
            O2Text.enabled = false;
            menu = false;
            missileCount.text = string.Empty;
            if(tilt == 1) joystic.SetActive(false);
            unaVez = false;
            radar = false;
        } else if(!unaVez) { 
            if(recuerdo == true) {
                salNave = true;
                canLand = true;
                recuerdo = false;
                Player[playerType - 1].GetComponent<Renderer>().enabled = false;
            }
            boostButton.enabled = true;
            if (salNave == true) O2Text.enabled = true;
            if (salNave == true && contVista != 3) helmet.enabled = true;
            fireButton.enabled = menuButton.enabled = !simulator;
            if(tilt == 1) joystic.SetActive(true);
            missileCount.text = string.Empty;
            unaVez = true;

            StartCoroutine(RadarTime());
        }

        // Input source: keyboard in the Windows editor, the accelerometer when tilt is 0, and the
        // joystick otherwise. Nothing moves while target is inactive or a takeoff runs.
        if(target.active == true && despegar == false) {
            if(Application.platform == RuntimePlatform.WindowsEditor) StartCoroutine(controlPC()); else if(tilt == 0) controlTilt(); else controlJoy();
            // Throttle and brake act only when the ship is not knocked back and block2 is clear.
            if(acelerar == true || frenar == true) if(factor > -0.1f) if(block2 == false) engine();
            // The condition reads: outside level1, or in level1 with sMode 0, or in view 2.
            if(!pauseFin) if(SceneManager.GetActiveScene().name != "level1" || SceneManager.GetActiveScene().name == "level1" && sMode == 0 || contVista == 2) RotarNave();
        } else if(pause == true && fin == false) stars.SetActive(false);
        // With the beam laser the gun lines stay visible while fire is held. Other lasers start
        // fire(), which enforces fireRate itself.
        if(fireRate == 1) {
            if(pause == false && hyperOn == false && (Input.GetKey ("space") || disparar == true)) {
                powerLaser[0].gunLine.enabled = true;
                powerLaser[1].gunLine.enabled = true;
            } else {
                powerLaser[0].gunLine.enabled = false;
                powerLaser[1].gunLine.enabled = false;
            }
        } else if(Input.GetKey ("space") || disparar == true) StartCoroutine(fire());

        // When the view changes, the beam origins are moved for each model and view. View 2 is the
        // cockpit: entering it hides the model and engines, reduces banking and moves the muzzle
        // and crosshair.
        if(pause == false && scriptVistas.contador != contVista) {
            contVista = scriptVistas.contador;
            if (contVista != 3 && salNave) helmet.enabled = true; else helmet.enabled = false;
            if (contVista == 1 && salNave == false) {
                if (playerType - 1 == 0) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -6.3f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -6.3f);
                }
                if (playerType - 1 == 1) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -4.12f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -4.12f);
                }
                if (playerType - 1 == 2) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.56f, -3.82f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.56f, -3.82f);
                }
                if (playerType - 1 == 3) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-2.2f, 0.0f, -1.42f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(2.2f, 0.0f, -1.42f);
                }
                if (playerType - 1 == 4) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -7.63f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -7.63f);
                }
                if (playerType - 1 == 5) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -2.7f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -2.7f);
                }
            } else if (contVista == 2 && salNave == false) {
                if (playerType - 1 == 0) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, -0.35f, -6.3f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, -0.35f, -6.3f);
                }
                if (playerType - 1 == 1) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, -0.5f, -4.12f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, -0.5f, -4.12f);
                }
                if (playerType - 1 == 2) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, -0.5f, -3.82f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, -0.5f, -3.82f);
                }
                if (playerType - 1 == 3) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-1.95f, -0.8f, -1.42f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(1.95f, -0.8f, -1.42f);
                }
                if (playerType - 1 == 4) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, -0.58f, -7.63f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, -0.58f, -7.63f);
                }
                if (playerType - 1 == 5) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, -0.55f, -2.7f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, -0.55f, -2.7f);
                }
                // Engine emission doubles as the marker that the cockpit set-up is already done,
                // so this block runs once per entry.
                if (engine1.enableEmission == true) {
                    inclinaX = 10;
                    inclinaY = 5;
                    Player[playerType - 1].GetComponent<Renderer>().enabled = false;
                    engine1.enableEmission = false;
                    engine2.enableEmission = false;
                    arma1.localPosition = new Vector3(-1, 106, -270);
                    mira.transform.localPosition = new Vector3(0, 1.84f, 67.6328f);
                }
            } else if (contVista == 3 && salNave == false) {
                if (playerType - 1 == 0) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -6.3f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -6.3f);
                }
                if (playerType - 1 == 1) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, -0.3f, -4.12f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, -0.3f, -4.12f);
                }
                if (playerType - 1 == 2) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.56f, -3.82f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.56f, -3.82f);
                }
                if (playerType - 1 == 3) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-2.2f, 0.0f, -1.42f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(2.2f, 0.0f, -1.42f);
                }
                if (playerType - 1 == 4) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -7.63f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -7.63f);
                }
                if (playerType - 1 == 5) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -2.7f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -2.7f);
                }
            } else if (contVista == 4 && salNave == false) {
                if (playerType - 1 == 0) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -6.3f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -6.3f);
                }
                if (playerType - 1 == 1) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -4.12f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -4.12f);
                }
                if (playerType - 1 == 2) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.56f, -3.82f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.56f, -3.82f);
                }
                if (playerType - 1 == 3) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-2.2f, 0.0f, -1.42f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(2.2f, 0.0f, -1.42f);
                }
                if (playerType - 1 == 4) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -7.63f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -7.63f);
                }
                if (playerType - 1 == 5) {
                    powerLaser[0].gameObject.transform.localPosition = new Vector3(-3.3f, 0.0f, -2.7f);
                    powerLaser[1].gameObject.transform.localPosition = new Vector3(3.3f, 0.0f, -2.7f);
                }
            }
            // Leaving view 2 while flying undoes the cockpit set-up, detected by the engines being
            // off.
            if (contVista != 2 && engine1.enableEmission == false && salNave == false) {
                inclinaX = 50;
                inclinaY = 20;
                Player[playerType - 1].GetComponent<Renderer>().enabled = true;
                engine1.enableEmission = true;
                engine2.enableEmission = true;
                arma1.localPosition = new Vector3(-0.5457652f, 9.791024f, 100.7979f);
                mira.transform.localPosition = new Vector3(0, 5.368196f, 67.6328f);
            }
        }
        if(cambiaArma == true) cambioArma();
    }
            
    public IEnumerator choque() {
        // In level1 the forward ray reaches 1000 with missiles and 300 with lasers. While paused,
        // firing the laser, knocked back or with no hit, the planet reported to scriptSimulator is
        // "none".
        if (SceneManager.GetActiveScene().name == "level1") {
            RaycastHit hit;
            int distChoque;
            if (fireButton.texture == missileText) distChoque = 1000; else distChoque = 300;
            if (pause == false && disparar == false && Physics.Raycast(myTransform.position, myTransform.TransformDirection(new Vector3(0, 0, 1)), out hit, distChoque) && factor >= -0.1f) {
                // Hits within 300 report the hit object's tag to scriptSimulator.
                if (hit.distance <= 300) scriptSimulator.planet = hit.transform.gameObject.tag;
                // Closing within 800 at a factor of 3.5 or more shows the warning for 5 s. With
                // lasers the ray only reaches 300. In this instance the lock check below runs only
                // after that wait.
                if (hit.distance <= 800 && factor >= 3.5f) {
                    scriptWarning.start2 = true;
                    yield return new WaitForSeconds(5);
                    scriptWarning.start2 = false;
                }
                // A lock needs a green crosshair and missiles. The crosshair turns red for 2 s, so
                // the instances Update starts in those frames skip the lock; meanwhile
                // scriptDisparo.target holds the hit object.
                if (mira) if (hit.transform.gameObject.tag == "enemigo" || hit.transform.gameObject.tag == "battleship2" || hit.transform.gameObject.tag == "crucero") if (miraMat.color == Color.green && fireButton.texture == missileText) {
                    miraSound.Play();
                    miraMat.color = Color.red;
                    scriptDisparo.target = hit.transform.gameObject;
                    yield return new WaitForSeconds(2);
                    miraMat.color = Color.green;
                    scriptDisparo.target = null;
                }
            } else scriptSimulator.planet = "none";
        } else if (salNave == false && landed == false) {
            RaycastHit hit;
            int distChoque;
            if (fireButton.texture == missileText) distChoque = 1000; else distChoque = 10;
            if (Physics.Raycast(myTransform.position, myTransform.TransformDirection(new Vector3(0, 0, 1)), out hit, distChoque) && factor >= -0.1f) {
                // Within 10 units outside landing mode, bases, ground and enemy types count as a
                // crash. An enemy loses 5 restaVida and a battleship2 loses 20, and here factor
                // becomes -0.5 to push the ship back.
                if (hit.distance <= 10 && canLand == false) {
                    if (hit.transform.gameObject.tag == "base" || hit.transform.gameObject.tag == "suelo" || hit.transform.gameObject.tag == "enemigo" || hit.transform.gameObject.tag == "crucero" || hit.transform.gameObject.tag == "battleship2") {
                        if(hit.transform.gameObject.tag == "enemigo") ((scriptEnemigo)hit.transform.gameObject.GetComponent(typeof(scriptEnemigo))).restaVida = ((scriptEnemigo)hit.transform.gameObject.GetComponent(typeof(scriptEnemigo))).restaVida - 5;
                        else if(hit.transform.gameObject.tag == "battleship2") ((scriptBarco)hit.transform.gameObject.GetComponent(typeof(scriptBarco))).restaVida = ((scriptBarco)hit.transform.gameObject.GetComponent(typeof(scriptBarco))).restaVida - 20;
                        StartCoroutine(Explotar());
                        if (SceneManager.GetActiveScene().name == "level1") factor = -0.1f; else factor = -0.5f;
                        if (mode == 0) scriptHealth.curHp -= 5; else scriptHealth.curHp = 0;
                        scriptEnemigo.pause = true;
                        scriptHealth.damage = true;
                        // For 2 seconds enemies are paused and the damage flag is held. Then
                        // espera stops new raycasts until factor recovers to 0.
                        yield return new WaitForSeconds(2);
                        scriptEnemigo.pause = false;
                        scriptHealth.damage = false;
                        espera = true;
                    }
                } else if (hit.transform.gameObject.tag == "enemigo" || hit.transform.gameObject.tag == "battleship2" || hit.transform.gameObject.tag == "crucero") if (miraMat.color == Color.green && fireButton.texture == missileText) {
                    // Farther hits on enemy types lock a missile target in the same way as in
                    // level1.
                    miraSound.Play();
                    miraMat.color = Color.red;
                    scriptDisparo.target = hit.transform.gameObject;
                    yield return new WaitForSeconds(2);
                    miraMat.color = Color.green;
                    scriptDisparo.target = null;
                }
            }
        }
    }
    
    public void FindPlanet() {
        // block stops manual steering during the turn, and the map closes.
        block = true;
        mostrarMenu = false;
        // Each call turns part of the way: Slerp with t = deltaTime * 0.5 closes about 0.8% of the
        // remaining angle per frame at 60 fps, so the turn slows near the end. The object named
        // planetName must exist for GameObject.Find.
        var screenTargetRotation = Quaternion.LookRotation(GameObject.Find(planetName).transform.position - myTransform.position, Vector3.up);
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, screenTargetRotation, Time.deltaTime * 0.5f);
    }

    public void botPos() {
        // Tilt steering puts boost at the bottom left and hides the joystick. Joystick steering
        // centres boost vertically on the right: at 1920x1080, y = 540 - 82.5 = 457.5.
        if (tilt == 0) {
            boostButton.pixelInset = new Rect(20, 80 * Screen.height / height, 110 * Screen.width / width, 110 * Screen.width / width);
            joystic.SetActive(false);
        } else {
            boostButton.pixelInset = new Rect(Screen.width - 130 * Screen.width / width, Screen.height / 2 - 55 * Screen.height / height, 110 * Screen.width / width, 110 * Screen.width / width);
            joystic.SetActive(true);
        }
    }
    
    public IEnumerator controlPC() {   
        // C builds a shelter on foot outside level1 when none is active.
        if (Input.GetKeyDown("c") && SceneManager.GetActiveScene().name != "level1" && refugio.active == false && salNave) build();
        //Controla cambio de arma
        if (Input.GetButtonDown("weapon")) {
            // On foot the swap is animated by cambioArma. When flying it switches at once:
            // powerLaser[1] is disabled for missiles, and for lasers it is re-enabled with a
            // material refresh.
            if (salNave) cambiaArma = true;
            else if (fireButton.texture == laserText) {
                fireButton.texture = missileText;
                powerLaser[1].enabled = false;
                miraMat.color = Color.green;
                if (simulator == false) missileCount.text = mainMenu.misiles.ToString(); else missileCount.text = "--";
            } else {
                fireButton.texture = laserText;
                powerLaser[1].enabled = true;
                powerLaser[1].cambiaMat = true;
                missileCount.text = string.Empty;
            }
            AudioSource.PlayClipAtPoint(changeWeapond, myTransform.position);
        }
        //Controla Movimiento de la Nave
        if (tilt == 0) joystic.SetActive(false); else joystic.SetActive(true);
        //Aceleración
        if(Input.GetKey ("e") || Input.GetAxis("Engine") != 0 && hyperOn == false) acelerar = true; else acelerar = false;
        //Movimientos
        if(Input.GetKey ("f") && hyperOn == false) frenar = true; else frenar = false;
        // Hyperspace holds only while the Hyper axis is non-zero, so releasing it starts the
        // slow-down in hyperspace().
        if (Input.GetAxis("Hyper") != 0 && SceneManager.GetActiveScene().name == "level1" && scriptAtm.dentroAtm == false) hyperOn = true; else hyperOn = false;
        //Controla la opacidad del boton fuego
        if(Input.GetAxis("Fire1") != 0 && !hyperOn && fireButton.enabled) fireButton.color = new Color(fireButton.color.r, fireButton.color.g, fireButton.color.b, 0.15f); else fireButton.color = new Color(fireButton.color.r, fireButton.color.g, fireButton.color.b, 1);

        if(Input.GetKeyDown("q")) menu = !menu;
        //Aterrizar
        if (Input.GetKeyDown("l") && SceneManager.GetActiveScene().name != "level1" && despega2 != 2 && salNave == false && landed == false) {
            canLand = !canLand;
            muestraCanLand = true;
            hasPlayed = false; //Si esta en 1 no suena al cambiar
            yield return new WaitForSeconds(3);
            muestraCanLand = false;
        } 
        // The Frenar axis brakes even when F is not held.
        if(Input.GetAxis("Frenar") != 0) frenar = true;
        //Salto en modo tierra
        if(despega2 != 2 && salNave == true && bajando == false) FPSInputController.jump = Input.GetButtonDown("jump");

        //Disparar
        if (Input.GetAxis("Fire1") != 0 && fireButton.enabled && (fireButton.texture == missileText) && hyperOn == false && Time.time > nextFire) {
            nextFire = Time.time + fireRate;
            torpedo();
            if (simulator == false) missileCount.text = mainMenu.misiles.ToString(); else missileCount.text = "--";
        }
        if (Input.GetAxis("Fire1") != 0 && fireButton.enabled && (fireButton.texture == laserText)) disparar = true; else disparar = false;
        //Rotacion
        if (SceneManager.GetActiveScene().name == "level1" && sMode != 0) {
            transV = (-Input.GetAxis("Vertical") * 0.6f) * (speed + sensibility) * Time.deltaTime;
            transH = (Input.GetAxis("Horizontal") * 0.6f) * (speed + sensibility) * Time.deltaTime;
        } else {
            transV = (-Input.GetAxis("Vertical") * 0.5f) * (speed + sensibility) * Time.deltaTime;
            transH = (Input.GetAxis("Horizontal") * 0.5f) * (speed + sensibility) * Time.deltaTime;
        }
        // The unscaled axes go to RotarNave for banking.
        input = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        if(pause == false) control();

        //Mapa
        if (Input.GetKeyUp("m") && !block2) {
            if (language == 0) {
                planetName = "Map";
                planetName2 = "Map";
            }
            else {
                planetName = "Mapa";
                planetName2 = "Mapa";
            }
            if (findPlanet == false) mostrarMenu = !mostrarMenu;
            findPlanet = false;
        }
    }
    
    public void controlTilt() {
        // Face-up readings (z below 0) use y - z, and face-down readings use -(2 + y + z).
        // Example: y -0.6 and z -0.8 give 0.2. Upright, y -1 and z 0 give -1 from either side.
        if(Input.acceleration.z < 0) {
            newAcceleration.y = Input.acceleration.y - Input.acceleration.z;
            newAcceleration.x = Input.acceleration.x;
        } else if(Input.acceleration.z >= 0) {
            newAcceleration.y = (2 + Input.acceleration.y + Input.acceleration.z) * (-1);
            newAcceleration.x = Input.acceleration.x;
        }
        // After the calibration offset is removed, the tilt is clamped to -1..1.
        float tiltY = newAcceleration.y - gDirY;
        if(tiltY > 1) tiltY = 1;
        if(tiltY < -1) tiltY = -1;
                
        transV = -tiltY * (speed + sensibility) * Time.deltaTime;
        transH = newAcceleration.x * (speed + sensibility) * Time.deltaTime;

        // Banking uses a value eased toward the tilt at rate 5 per second, while transV uses the
        // raw tilt.
        verticalSmooth = Mathf.Lerp(verticalSmooth, tiltY, 5f * Time.deltaTime);
        //X,Z Horizontal, Vertical
        input = new Vector2(newAcceleration.x, verticalSmooth);
        if(pause == false) control();
    }

    public void controlJoy() {
        // Joystick travel is scaled by 0.25. The banking input inverts y, unlike transV.
        transV = joyPos.position.y * (speed + sensibility) * Time.deltaTime * 0.25f;
        transH = joyPos.position.x * (speed + sensibility) * Time.deltaTime * 0.25f;
        input = new Vector2(joyPos.position.x * 0.25f, -joyPos.position.y * 0.25f);
        if(!pause) control();
    }

    public void RotarNave() {
        // When flying outside landing mode, or on foot, movPC eases toward input (flipped by inv
        // while paused). In landing mode each axis instead drifts to 0 at 0.5 per second and stops
        // within 0.01.
        if(!canLand || salNave == true) {
            if(pause) movPC = Vector2.Lerp(movPC, input * inv, (5 + sensibility) * Time.deltaTime);
            else movPC = Vector2.Lerp(movPC, input, (5 + sensibility) * Time.deltaTime);
        } else {
            if(movPC.x > 0.01f) movPC.x = movPC.x - 0.5f * Time.deltaTime; else if(movPC.x < -0.01f) movPC.x = movPC.x + 0.5f * Time.deltaTime;
            if(movPC.y > 0.01f) movPC.y = movPC.y - 0.5f * Time.deltaTime; else if(movPC.y < -0.01f) movPC.y = movPC.y + 0.5f * Time.deltaTime;
        }

        if(!salNave) {
            // Example: with inclinaY 20, inclinaX 50, inv 1 and movPC (0.5, 0.2), the target
            // angles are (4, 0, -25).
            if(!pause) target.transform.localEulerAngles = new Vector3((movPC.y * inclinaY) * inv, 0, -movPC.x * inclinaX);
            else target.transform.localEulerAngles = new Vector3((movPC.y * 20), 0, 0);
            inclinacion = 0;
        } else {
            // On foot the camera pitch accumulates -transV * 25 * inv and is clamped to -90..90.
            if(inclinacion <= -90) inclinacion = -90; else if(inclinacion >= 90) inclinacion = 90;
            inclinacion -= transV * 25 * inv;
            target.transform.localEulerAngles = new Vector3(inclinacion, 0, 0);
        }
    }

    public void control() {
        if(explota == true) StartCoroutine(Explotar());
        if(SceneManager.GetActiveScene().name == "level1") {
            // Example: factor 2 at 60 fps moves 10 * (1/60) * 2 ≈ 0.33 units per frame, 20 per
            // second.
            myTransform.Translate(0, 0, 10 * Time.deltaTime * factor); 
            if (sMode == 0) {
                // sMode 0 yaws on horizontal input, and other modes roll; block or block2 stops
                // both.
                if (block == false && block2 == false) myTransform.Rotate(new Vector3(-transV * 15 * inv, transH * 20, 0));
            } else if (block == false && block2 == false) myTransform.Rotate(new Vector3(-transV * 15 * inv, 0, -transH * 20));
        } else if(block2 == false) {
            // On planets the ship moves only while flying or on foot, not while it sits landed.
            if(landed == false || salNave == true) {
                if(canLand == true) {
                    // In landing mode vertical input moves the ship up and down as it creeps
                    // forward. landingSound1 plays once, and landingSound2 follows whenever
                    // neither is playing.
                    if(salNave == false) {
                        myTransform.Translate(0, (transV) * 2 * inv, 20 * Time.deltaTime * factor);
                        if(!landingSound1.isPlaying && hasPlayed == false && !landingSound2.isPlaying) {
                            hasPlayed = true;
                            landingSound1.Play();
                        }
                        else if(!landingSound1.isPlaying && hasPlayed == true && !landingSound2.isPlaying) landingSound2.Play();
                    } else landingSound2.Stop();
                    // Pitch returns toward level at 10 degrees per second and snaps to 0 within
                    // 0.2.
                    if(xRotation < -0.2f) xRotation += 10 * Time.deltaTime; else if(xRotation > 0.2f) xRotation -= 10 * Time.deltaTime; else xRotation = 0;
                    
                } else {
                    landingSound1.Stop();
                    landingSound2.Stop();
                    fireButton.enabled = true;
                    // Outside landing mode, pitch follows input at 8 times transV and is clamped
                    // to 90 degrees either way.
                    xRotation = xRotation - (transV) * 8 * inv;
                    if(xRotation <= -90) xRotation = -90; else if(xRotation >= 90) xRotation = 90;
                    myTransform.Translate(0, 0, 20 * Time.deltaTime * factor);
                }
                // Heading turns at 15 times transH when flying and at 45 times on foot, where
                // pitch is left to the camera in RotarNave.
                if(salNave == false) {
                    yRotation = yRotation + (transH) * 15;
                    myTransform.eulerAngles = new Vector3(xRotation, yRotation, 0);
                } else {
                    yRotation = yRotation + (transH) * 45;
                    myTransform.eulerAngles = new Vector3(0, yRotation, 0);
                }
                // Resetting at plus or minus 360 keeps the heading bounded.
                if(yRotation <= -360) yRotation = 0; else if(yRotation >= 360) yRotation = 0;
            }
        }

        // motores() handles the side-thruster sound on each call.
        StartCoroutine(motores());

        // With no throttle or brake, or while knocked back, factor drifts to factorLand. It rises
        // 0.2 per second when below, but a factor of exactly 0 stays put; it falls 6 per second
        // when more than 0.1 above. Recovering from -0.5 to 0 takes about 2.5 s.
        if(acelerar == false && frenar == false || factor < 0) {
            if(!hyperOn) {
                if(!scriptAtm.distAtm) {
                    if(canLand == true) factorLand = 0.25f; else factorLand = 1;
                    //Incremento gradual de la velocidad
                    if(salNave == false) {
                        if(factor < factorLand && factor != 0) factor += 0.2f * Time.deltaTime; else if(factor > factorLand + 0.1f) factor -= 6 * Time.deltaTime;
                    } else {
                        // On foot factor decays toward 0 at 2 per second from either side.
                        if(factor > 0 && factor != 0) factor -= 2 * Time.deltaTime; else if(factor < 0) factor += 2 * Time.deltaTime;
                    }
                    boostButton.color = new Color(boostButton.color.r, boostButton.color.g, boostButton.color.b, 1);
                    engine1.startLifetime = 0.6f;
                    engine2.startLifetime = 0.6f;
                    GetComponent<AudioSource>().Stop();
                } else {
                    // Inside the distAtm band factor is left alone; only the engine visuals and
                    // sound are reset.
                    boostButton.color = new Color(boostButton.color.r, boostButton.color.g, boostButton.color.b, 1);
                    engine1.startLifetime = 0.6f;
                    engine2.startLifetime = 0.6f;
                    GetComponent<AudioSource>().Stop();
                }
            }
        } 
    }

    public IEnumerator motores() {
        // Runs only while flying, not braking, and outside landing mode unless taking off. If the
        // engine or hyperspace loop plays and hasPlayed is clear, it sets hasPlayed. Then, 0.4 s
        // later, it plays leftRightSound if still accelerating or taking off. hasPlayed clears
        // once throttle, hyperspace and takeoff are all off.
        if(canLand == false || (canLand == true && despegar == true)) if(frenar == false && salNave == false) {
            if((HyperSpaceSound2.isPlaying || GetComponent<AudioSource>().isPlaying) && !hasPlayed && HyperSpaceSound1.isPlaying == false) {
                hasPlayed = true;
                yield return new WaitForSeconds(0.4f);
                if(!leftRightSound.isPlaying) if(acelerar || despegar) leftRightSound.Play();
                yield break;
            }
            if(acelerar == false && hyperOn == false && despegar == false && hasPlayed == true) hasPlayed = false;
        }
    }
    
    public IEnumerator botones() {
        // The brake area is the whole screen; the checks below exclude the buttons and joystick
        // from it.
        Rect areaFrenar = new Rect(0, 0, Screen.width, Screen.height);
        foreach(Touch t in Input.touches) {
            if(boostButton.enabled) {
                // Holding boost accelerates (not in hyperspace), cancels braking, and on foot
                // cancels a jump.
                if(t.phase == TouchPhase.Stationary && boostButton.HitTest(t.position)) {
                    if(!hyperOn) acelerar = true;
                    frenar = false;
                    if(despega2 != 2 && salNave == true) FPSInputController.jump = false;
                }
                else if(t.phase == TouchPhase.Ended && boostButton.HitTest(t.position)) {
                    // Releasing boost stops acceleration.
                    acelerar = false;
                    // A double tap toggles hyperspace in level1 outside an atmosphere; otherwise
                    // it jumps on foot when out of water and no passengers are leaving.
                    if (t.tapCount == 2) if (SceneManager.GetActiveScene().name == "level1" && scriptAtm.dentroAtm == false) hyperOn = !hyperOn; else if (despega2 != 2 && salNave == true && bajando == false) FPSInputController.jump = true; 
                }
            }
            if (fireButton.enabled) {
                // Holding fire with lasers sets disparar and dims the button. Releasing clears it
                // and, with missiles selected, fires one torpedo with no fireRate check.
                if (t.phase == TouchPhase.Stationary && fireButton.HitTest(t.position) && !hyperOn) {
                    if (fireButton.texture == laserText) disparar = true;
                    fireButton.color = new Color(fireButton.color.r, fireButton.color.g, fireButton.color.b, 0.15f);
                } else if (t.phase == TouchPhase.Ended && fireButton.HitTest(t.position) && !hyperOn) {
                    disparar = false;
                    if (fireButton.texture == missileText) {
                        torpedo();
                        if (simulator == false) missileCount.text = mainMenu.misiles.ToString(); else missileCount.text = "--";
                    }
                    fireButton.color = new Color(fireButton.color.r, fireButton.color.g, fireButton.color.b, 1);
                }
            }
            // The menu button dims while held and toggles the menu on release.
            if(t.phase == TouchPhase.Stationary && menuButton.HitTest(t.position) && !hyperOn) menuButton.color = new Color(menuButton.color.r, menuButton.color.g, menuButton.color.b, 0.15f); else if(t.phase == TouchPhase.Ended && menuButton.HitTest(t.position) && !hyperOn) {
                menuButton.color = new Color(menuButton.color.r, menuButton.color.g, menuButton.color.b, 1);
                menu = !menu;
            }
            // A held touch anywhere off the buttons and joystick brakes, except in hyperspace.
            if(t.phase == TouchPhase.Stationary && areaFrenar.Contains(t.position) && !boostButton.HitTest(t.position) && !fireButton.HitTest(t.position) && !menuButton.HitTest(t.position) && !joyPos.gui.HitTest(t.position) && !hyperOn) frenar = true;
            else {
                if(t.phase == TouchPhase.Ended && areaFrenar.Contains(t.position) && !boostButton.HitTest(t.position) && !fireButton.HitTest(t.position) && !menuButton.HitTest(t.position) && !joyPos.gui.HitTest(t.position) && !hyperOn) {
                    frenar = false;
                    // Releasing such a touch as a double tap toggles landing mode. The 3-second
                    // yield suspends this whole instance, so touches later in this frame's list
                    // are handled only after the wait.
                    if(t.tapCount == 2) if(SceneManager.GetActiveScene().name != "level1" && despega2 != 2 && salNave == false && landed == false) {
                        canLand = !canLand;
                        muestraCanLand = true;
                        hasPlayed = false; //Si esta en 1 no suena al cambiar
                        yield return new WaitForSeconds(3);
                        muestraCanLand = false;
                    }
                }
                if(block2 == false && t.phase == TouchPhase.Ended) {
                    // Map hot zone near the top left, since touch y counts up from the bottom: at
                    // 1280x720 it is (12.8, 504, 100, 60).
                    if(new Rect(Screen.width * 0.01f, 0.7f * Screen.height, 100 * Screen.width / width, 60 * Screen.height / height).Contains(t.position)) {
                        if(language == 0) {
                            planetName = "Map";
                            planetName2 = "Map";
                        }
                        else {
                            planetName = "Mapa";
                            planetName2 = "Mapa";
                        }
                        if(findPlanet == false) mostrarMenu = !mostrarMenu;
                        findPlanet = false;
                    }
                }
                // While the menu is open, three stacked zones at y 200, 265 and 330 (scaled by
                // height) switch weapons, cloak and build, and each closes the menu.
                if(menu && t.phase == TouchPhase.Ended) if(new Rect(Screen.width - 330 * Screen.width / width, 200 * Screen.height / height, 110 * Screen.width / width, 100 * Screen.width / width).Contains(t.position)) {
                    //Cambio a laser y misiles
                    if (salNave) cambiaArma = true;
                    else if (fireButton.texture == laserText) {
                        fireButton.texture = missileText;
                        powerLaser[1].enabled = false;
                        miraMat.color = Color.green;
                        if (simulator == false) missileCount.text = mainMenu.misiles.ToString(); else missileCount.text = "--";
                    } else {
                        fireButton.texture = laserText;
                        powerLaser[1].enabled = true;
                        powerLaser[1].cambiaMat = true;
                        missileCount.text = string.Empty;
                    }
                    AudioSource.PlayClipAtPoint(changeWeapond, myTransform.position);
                    menu = false;
                }
                if(menu && t.phase == TouchPhase.Ended) if(new Rect(Screen.width - 330 * Screen.width / width, 265 * Screen.height / height, 110 * Screen.width / width, 100 * Screen.width / width).Contains(t.position)) {
                    //Stealth
                    menu = false;
                    if(invisibilidad == false) StartCoroutine(invisible());
                } 
                // Building needs the player on foot outside level1 with no shelter active.
                if(menu && t.phase == TouchPhase.Ended) if(new Rect(Screen.width - 330 * Screen.width / width, 330 * Screen.height / height, 110 * Screen.width / width, 100 * Screen.width / width).Contains(t.position)) {
                    if(SceneManager.GetActiveScene().name != "level1" && salNave && refugio.active == false) build();
                    menu = false;
                }
                // Tapping the radar area starts its arrow unless wormhole.stay is set.
                if(wormhole.stay == false && t.phase == TouchPhase.Ended) if(new Rect(radarScript.mapCenter.x - radarScript.mapWidth / 2, radarScript.mapCenter.y - radarScript.mapHeight / 2, radarScript.mapWidth, radarScript.mapHeight).Contains(t.position)) StartCoroutine(radarScript.flechaF());
                if(t.phase == TouchPhase.Ended && pauseButton.HitTest(t.position)) scriptHealth.mostrarMenu = true;
                if(t.phase == TouchPhase.Ended && vistasScript.vistas.HitTest(t.position)) vistasScript.botones();
            }
        }
    }

    public void build() {
        // referencia is shifted -300 along its local z, its world point is read, and it is shifted
        // back at the end, so it ends unchanged. The shelter goes to that point, 30 units above
        // the player.
        var posRef = referencia.localPosition;
        posRef.z = referencia.localPosition.z - 300;
        referencia.localPosition = posRef;
        refugio.transform.position = new Vector3(referencia.position.x, myTransform.position.y + 30, referencia.position.z);
        // LookRotation on the flattened direction from the parked ship makes the shelter face away
        // from it. nave must exist, which is true only after stepping out, and both callers
        // require salNave.
        refugio.transform.rotation = Quaternion.LookRotation(refugio.transform.position - new Vector3(nave.transform.position.x, refugio.transform.position.y, nave.transform.position.z), Vector3.up);
        refugio.SetActive(true);
        ((refugioScript)refugio.GetComponent(typeof(refugioScript))).once = false;
        refugioIn = false;
        posRef = referencia.localPosition;
        posRef.z = referencia.localPosition.z + 300;
        referencia.localPosition = posRef;
    }
    
    public void cambioArma() {
        // From lasers to missiles: both models tilt at 200 degrees per second for 0.25 s (about 50
        // degrees), weapon2 replaces weapon1 and they tilt back, then the texture changes and the
        // angles reset to 90. The else branch runs the same steps the other way.
        if (fireButton.texture != missileText) {
            contArma += 4 * Time.deltaTime;
            if (contArma <= 1) {
                weapon1.Rotate(new Vector3(200 * Time.deltaTime, 0, 0));
                weapon2.Rotate(new Vector3(200 * Time.deltaTime, 0, 0));
            } else if (contArma <= 2) {
                weapon1.gameObject.SetActive(false);
                weapon2.gameObject.SetActive(true);
                weapon1.Rotate(new Vector3(-200 * Time.deltaTime, 0, 0));
                weapon2.Rotate(new Vector3(-200 * Time.deltaTime, 0, 0));
            } else {
                fireButton.texture = missileText;
                menu = false;
                if (simulator == false) missileCount.text = mainMenu.misiles.ToString(); else missileCount.text = "--";
                contArma = 0;
                weapon1.transform.localEulerAngles = new Vector3(90, 0, 0);
                weapon2.transform.localEulerAngles = new Vector3(90, 0, 0);
                cambiaArma = false;
            }
        } else {
            contArma += 4 * Time.deltaTime;
            if (contArma <= 1) {
                weapon1.Rotate(new Vector3(200 * Time.deltaTime, 0, 0));
                weapon2.Rotate(new Vector3(200 * Time.deltaTime, 0, 0));
            } else if (contArma <= 2) {
                weapon1.gameObject.SetActive(true);
                weapon2.gameObject.SetActive(false);
                weapon1.Rotate(new Vector3(-200 * Time.deltaTime, 0, 0));
                weapon2.Rotate(new Vector3(-200 * Time.deltaTime, 0, 0));
            } else {
                fireButton.texture = laserText;
                menu = false;
                missileCount.text = string.Empty;

                contArma = 0;
                weapon1.transform.localEulerAngles = new Vector3(90, 0, 0);
                weapon2.transform.localEulerAngles = new Vector3(90, 0, 0);
                cambiaArma = false;
            }
        }
    }

    public IEnumerator invisible() {
        // Needs at least one cloak charge, and one is spent outside simulator mode. The model
        // switches to materialInv 2 s after the sound and keeps it for 60 s; invisibilidad keeps
        // enemies paused meanwhile.
        if(mainMenu.manto > 0) {
            if (simulator == false) mainMenu.manto = mainMenu.manto - 1;
            if (!invisibilidadSound.isPlaying) invisibilidadSound.Play();
            yield return new WaitForSeconds(2);
            Player[playerType - 1].GetComponent<Renderer>().material = materialInv;
            invisibilidad = true;
            yield return new WaitForSeconds(60);
            Player[playerType - 1].GetComponent<Renderer>().material = material;
            invisibilidad = false;
        }
    }

    public void torpedo() {
        // Fires only with missiles left, and simulator mode does not spend one. The spawned
        // projectile is named "torpedo1".
        if (mainMenu.misiles > 0) {
            if (simulator == false) mainMenu.misiles = mainMenu.misiles - 1;

            Transform bala1 = Instantiate(proyectil, arma1.position, arma1.rotation) as Transform;
            bala1.name = "torpedo1";
            missileSound.Play();
        }
    }

    public IEnumerator fire() {
        // Started every frame while fire is held. An instance does nothing unless Time.time has
        // passed nextFire, so with fireRate 0.3 there is at most one shot per 0.3 s. The beam
        // laser never gets here.
        if(!pause && !hyperOn && !(Time.time <= nextFire) && fireRate != 1) {
            nextFire = Time.time + fireRate;
            Transform bala1 = Instantiate(disparo, arma1.position, arma1.rotation) as Transform;
            bala1.name = "disparo1";
            laserSound.Play();
            // On foot with lasers the gun kicks back 0.38 units with a spark for half the fire
            // interval.
            if (fireButton.texture != missileText && salNave) {
                chispa.SetActive(true);
                var localPos = weapon1.localPosition;
                localPos.z = weapon1.localPosition.z - 0.38f;
                weapon1.localPosition = localPos;
                yield return new WaitForSeconds(fireRate / 2);
                chispa.SetActive(false);
                localPos = weapon1.localPosition;
                localPos.z = weapon1.localPosition.z+0.38f;
                weapon1.localPosition = localPos;
            }
        }
    }

    public void engine() {
        // Braking lowers factor at 1 per second in level1 and 4 per second on planets (1 in view
        // 4), never below 0.
        if(frenar == true) { 
            boostButton.color = new Color(boostButton.color.r, boostButton.color.g, boostButton.color.b, 1);
            engine1.startLifetime = 0.6f;
            engine2.startLifetime = 0.6f;
            GetComponent<AudioSource>().Stop();
            if(SceneManager.GetActiveScene().name == "level1") factor -= Time.deltaTime; else if (contVista != 4) factor -= 4 * Time.deltaTime; else factor -= Time.deltaTime;
            if(factor <= 0) factor = 0;
        } else {
            boostButton.color = new Color(boostButton.color.r, boostButton.color.g, boostButton.color.b, 0.15f);
            engine1.startLifetime = 2.05f;
            engine2.startLifetime = 2.05f;
            if(!GetComponent<AudioSource>().isPlaying && salNave == false) GetComponent<AudioSource>().Play();
            // Boosting in level1 adds 1 per second up to 2 (1 in view 4). All three branches are
            // skipped while distAtm is set.
            if (scriptAtm.distAtm == false) if (SceneManager.GetActiveScene().name == "level1") {
                    factor += Time.deltaTime;
                    if (contVista != 4) {
                        if (factor >= 2) factor = 2;
                    }
                    else if (factor >= 1) factor = 1;
                } else if (canLand) {
                    if (salNave == false) factor += 0.2f * Time.deltaTime; else if (bajando == false) factor += Time.deltaTime;
                    if (factor > 2) factor -= 4 * Time.deltaTime;
                } else {
                    // Otherwise factor rises 10 per second, so from 0 it reaches the cap of 9 in
                    // 0.9 s.
                    factor += 10 * Time.deltaTime;
                    if (contVista != 4) {
                        if (factor >= 9) factor = 9;
                    } else if (factor >= 1) factor = 1;
                }
        }
    }

    public IEnumerator hyperspace() {
        // A named target blocks manual steering.
        if(planetName == "Map" || planetName == "Mapa") block = false; else block = true;
        if(planetName != string.Empty && planetName != "Map" && planetName != "Mapa") {
            GameObject planeta = GameObject.Find(planetName);
            if(planetName != "Map" && planetName != "Mapa" && hyperOn == true) block = true;
            var arrivalDist = 0f;
            // Arrival within 800 units (1000 when sMode is not 0) at a factor above 2.5 ends the
            // jump and clears the target.
            if (sMode != 0) arrivalDist = 1000; else arrivalDist = 800;
            if(Vector3.Distance(myTransform.position, planeta.transform.position) <= arrivalDist && factor > 2.5f) {
                findPlanet = false;
                hyperOn = false;
                if (language == 0) {
                    planetName = "Map";
                    planetName2 = "Map";
                } else {
                    planetName = "Mapa";
                    planetName2 = "Mapa";
                }
            }
        }
        if(hyperOn == true && Hyper == false) {
            cont1 = 0;
            cont2 = 0;
            Hyper = false;
        }
        // While hyperspace is on, the fire and menu buttons and the stars are hidden. For the
        // first second of cont1 steering is blocked and the start sound plays; then the loop sound
        // takes over.
        if(hyperOn == true) {
            fireButton.enabled = false;
            missileCount.text = string.Empty;
            menuButton.enabled = false;
            stars.SetActive(false);
            if(cont1 < 1) {
                block = true; //Para que tarde en acelerar
                if(!HyperSpaceSound1.isPlaying) HyperSpaceSound1.Play();
            } else {
                if(planetName == "Map" || planetName == "Mapa") {
                    block = false;
                    findPlanet = false;
                }
                HyperSpaceSound1.Stop();
                HyperSpaceSound3.Stop();
                if(!HyperSpaceSound2.isPlaying) HyperSpaceSound2.Play();
            }
            ((ParticleSystem)particles.GetComponent(typeof(ParticleSystem))).startSize = 0.65f;
            // playbackSpeed grows by 0.1 per second while under 0.3 and is then set to 2.
            if(((ParticleSystem)particles.GetComponent(typeof(ParticleSystem))).playbackSpeed < 0.3f) ((ParticleSystem)particles.GetComponent(typeof(ParticleSystem))).playbackSpeed += 0.1f * Time.deltaTime; else ((ParticleSystem)particles.GetComponent(typeof(ParticleSystem))).playbackSpeed = 2;
            // Each instance waits 2 seconds before its step, so factor and cont1 start rising
            // about 2 s after the jump begins, then by one frame's worth per frame. cont1 reaches
            // 1 about 3 s in, and factor climbs 5 per second to 20. Instances started just before
            // hyperOn clears still run this part for up to 2 s afterwards.
            yield return new WaitForSeconds(1);
            particles.SetActive(true);
            yield return new WaitForSeconds(1);
            factor += 5 * Time.deltaTime;
            if(factor >= 20) factor = 20;
            cont1 += Time.deltaTime;
            engine1.startLifetime = 2.05f;
            engine2.startLifetime = 2.05f;
            cont2 = 5;
            Hyper = true;
        } else if(cont2 > 0) {
            // Slowing down: cont2 counts down 5 s, and the end sound starts only in its first half
            // second. The particles shrink at 0.5 per second (0.65 takes 1.3 s), and factor falls
            // 4 per second to 2.
            cont1 = 0;
            block = false;
            HyperSpaceSound1.Stop();
            HyperSpaceSound2.Stop();
            if(!HyperSpaceSound3.isPlaying && cont2 > 4.5f) HyperSpaceSound3.Play();
            if(((ParticleSystem)particles.GetComponent(typeof(ParticleSystem))).startSize > 0) ((ParticleSystem)particles.GetComponent(typeof(ParticleSystem))).startSize -= 0.5f * Time.deltaTime; else {
                ((ParticleSystem)particles.GetComponent(typeof(ParticleSystem))).playbackSpeed = 0;
                particles.SetActive(false);
                scriptWarning.start2 = false;
            }
            engine1.startLifetime = 0.6f;
            engine2.startLifetime = 0.6f;
            factor -= 4 * Time.deltaTime;
            if(factor <= 2) factor = 2;
            cont2 -= Time.deltaTime;
            stars.SetActive(true);
            fireButton.enabled = true;
            // The missile count shows again only once radar is set.
            if(fireButton.texture == laserText) missileCount.text = string.Empty; else if (radar == true) if (simulator == false) missileCount.text = mainMenu.misiles.ToString(); else missileCount.text = "--";
            if(salNave == false)menuButton.enabled = true;
            // In a wormhole the slow-down ends at once with the ship stopped.
            if(wormhole.stay == true) {
                cont2 = 0;
                factor = 0;
            }
        } else {
            ((ParticleSystem)particles.GetComponent(typeof(ParticleSystem))).playbackSpeed = 0;
            particles.SetActive(false);
            scriptWarning.start2 = false;
        }
    }
    
    public void OnGUI() {
        Vector2 ratio = new Vector2(1, 1);
        Vector2 center = new Vector2(0, 0);
        // ratio becomes (Screen.width / 1280, Screen.height / 720). At 1920x1080 that is (1.5,
        // 1.5), so every rectangle below is in the 1280x720 space.
        ratio -= new Vector2((1 - (float)Screen.width / width), (1 - (float)Screen.height / height));
        GUIUtility.ScaleAroundPivot(ratio, center);

        GUI.skin.font = font;
        GUI.skin.button.fontSize = 35;
        GUI.skin.label.fontSize = 35;
        GUIStyle guiStyle = GUI.skin.GetStyle("Label");
        guiStyle.alignment = TextAnchor.UpperCenter;
        GUI.skin.box.alignment = TextAnchor.UpperCenter;
        
        string textoBono;
        // Nothing in this block is drawn while a level is loading.
        if (Application.isLoadingLevel == false) {
            if (SceneManager.GetActiveScene().name == "level1") {
                // With a target set, the label shows the target's name, translated for Spanish or
                // chosen by wormhole.system; with no target both names are reset to the map name.
                if (planetName != "Map" && planetName != "Mapa") {
                    // OnGUI runs several times per frame, once per GUI event. This cont3 decrement
                    // advances only on the repaint, once per frame, and so do the health refill
                    // and the parpadeo timer below. Outside level1 the same cont3 drives the
                    // oxygen blink in Update instead, so the two uses never run in the same scene.
                    if(cont3 > 0) if(planetName == "Mercury") if(language == 0) planetName2 = planetName; else planetName2 = "Mercurio"; else if(planetName == "Venus" && wormhole.system == 1) planetName2 = "GL 176b"; else if(planetName == "Venus" && wormhole.system == 2) planetName2 = "Kepler22b"; else if(planetName == "Earth") if(language == 0) planetName2 = planetName; else planetName2 = "La Tierra"; else if(planetName == "Mars") if(language == 0) planetName2 = planetName; else planetName2 = "Marte"; else if(planetName == "Saturn") if(language == 0) planetName2 = planetName; else planetName2 = "Saturno"; else if(planetName == "Uranus") if(language == 0) planetName2 = planetName; else planetName2 = "Urano"; else if(planetName == "Neptune") if(language == 0) planetName2 = planetName; else planetName2 = "Neptuno"; else planetName2 = planetName;
                    // cont3 runs from 2 down past -1 at 1 per second: the name shows for 2 s, is
                    // blank for 1 s, and then the cycle restarts.
                    if(cont3 < 0) planetName2 = string.Empty;
                    if(cont3 < -1) cont3 = 2;
                    if(Event.current.type == EventType.Repaint) cont3 -= Time.deltaTime;
                } else if(language == 0) {
                    planetName = "Map";
                    planetName2 = "Map";
                } else {
                    planetName = "Mapa";
                    planetName2 = "Mapa";
                }
                // The name and the map need radar and no pause or block2.
                if (pause == false && block2 == false && radar == true) GUI.Label(new Rect(20, 170, 170, 60), planetName2);
                if(mostrarMenu == true && pause == false && block2 == false && radar == true) {
                    map.SetActive(true);
                } else map.SetActive(false);
            }
            // Takeoff button while sitting landed in the ship. After landing on a base (despega2
            // 1), cont1 starts at 0: a 5 s climb and then leaving. Otherwise it starts at 2: a 3 s
            // climb and then flight resumes.
            if(despegar == false && pause == false && radar == true && salNave == false && landed == true && target.active == true) {
                if(GUI.Button(new Rect(width / 2 - 100, height / 2 - 35, 200, 70), despegaText)) {
                    despegar = true;
                    scriptPeople.corre = false;
                    if(despega2 == 1) cont1 = 0; else cont1 = 2;
                    cont2 = 0;
                }
            }
            // The exit button needs no damage, landing mode and no takeoff. Outside simulator mode
            // it also needs this scene's completion key at 1, no bonus and no pause. exit() starts
            // the leaving takeoff.
            if (averia1 == 0 && canLand && !despegar) {
                if (simulator || Application.isLoadingLevel == false && muestraBonus == false && !pause && PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) == 1)
                    if (!salNave && pause == false) if (GUI.Button(new Rect(20, 170, 150, 70), salida)) {
                        lastLevelLoaded = "planeta";
                        exit();
                    }
            }
            textoBono = null;
            GUI.contentColor = Color.yellow;
            // Bonus panel: a video button worth 1000 in insideNeptune and 50 elsewhere, hidden
            // once premio is set. In insideNeptune the button is tinted by parpadeo.
            if (muestraBonus == true && pause == false) {
                GUI.contentColor = Color.white;
                if(SceneManager.GetActiveScene().name == "insideNeptune") {
                    textoBono = "1000";
                    parpadeo();
                    if(premio == 0) if(language == 0) { 
                        if(GUI.Button(new Rect(width / 2 - 120, height / 2, 240, 100), video[0], string.Empty)) {
                            premio = 1000;
                            // The reward starts only if an ad is ready; otherwise falloAd brings
                            // up the message.
                            if(Advertisement.IsReady()) StartCoroutine(reward()); else falloAd = true;
                        }
                    } else if(GUI.Button(new Rect(width / 2 - 120, height / 2, 240, 100), video[1], string.Empty)) {
                        premio = 1000;
                        if(Advertisement.IsReady()) StartCoroutine(reward()); else falloAd = true;
                    }
                } else {
                    textoBono = "50";
                    if(premio == 0) if(language == 0) {
                        if(GUI.Button(new Rect(width / 2 - 120, height / 2, 240, 100), video[0], string.Empty)) {
                            premio = 50;
                            if(Advertisement.IsReady()) StartCoroutine(reward()); else falloAd = true;
                        }
                    } else if(GUI.Button(new Rect(width / 2 - 120, height / 2, 240, 100), video[1], string.Empty)) {
                        premio = 50;
                        if(Advertisement.IsReady()) StartCoroutine(reward()); else falloAd = true;
                    }
                }
                if (falloAd == true) {
                    GUI.contentColor = Color.red;
                    if (language == 0) GUI.Label(new Rect(width / 2 - 225, height / 2, 450, 100), "No videos available");
                    else GUI.Label(new Rect(width / 2 - 225, height / 2, 450, 100), "No hay Vídeos disponibles");
                }
                GUI.contentColor = Color.yellow;
                // While the bonus shows, health refills by 20 per second (on the repaint) and is set
                // to exactly 100 once it passes 100.
                if(scriptHealth.curHp <= 100) scriptHealth.curHp += Event.current.type == EventType.Repaint ? 20 * Time.deltaTime : 0; else scriptHealth.curHp = 100;
                if(language == 0) GUI.Label(new Rect(width / 2 - 225, height / 2 - 50, 450, 100), "Bonus " + textoBono + " credists!!");
                else GUI.Label(new Rect(width / 2 - 225, height / 2 - 50, 450, 100), "¡¡Bono de " + textoBono + " créditos!!");
            }
            if(muestraCanLand == true && pause == false) if(canLand == true) if(language == 0) GUI.Label(new Rect(width / 2 - 225, height / 2 + 200, 450, 100), "LANDING MODE: ON"); else GUI.Label(new Rect(width / 2 - 225, height / 2 + 200, 450, 100), "MODO ATERRIZAJE: SI"); else if(language == 0) GUI.Label(new Rect(width / 2 - 225, height / 2 + 200, 450, 100), "LANDING MODE: OFF"); else GUI.Label(new Rect(width / 2 - 225, height / 2 + 200, 450, 100), "MODO ATERRIZAJE: NO");
        }
        // Menu panel at (915, 300) in the reference space, listing Build, Stealth with the charges
        // left ("--" in simulator mode) and Weapon. The touch zones in botones are separate
        // rectangles.
        if(menu && pause == false && hyperOn == false) {
            GUI.contentColor = Color.white;
            GUI.skin.label.fontSize = 23;
            GUI.skin.label.alignment = TextAnchor.MiddleCenter;
            GUI.BeginGroup(new Rect(915, 300, 180, 200));
            GUI.Box(new Rect(0, 0, 180, 200), string.Empty);
            if(language == 0) GUI.Label(new Rect(0, 0, 180, 66), "Build"); else GUI.Label(new Rect(0, 0, 180, 66), "Construir");
            string textoManto;
            textoManto = null;
            if (simulator == false) textoManto = mainMenu.manto.ToString(); else textoManto = "--";
            if(language == 0) GUI.Label(new Rect(0, 67, 180, 66), "Stealth: " + textoManto); else GUI.Label(new Rect(0, 67, 180, 66), "Invisible: " + textoManto);
            if(language == 0) GUI.Label(new Rect(0, 133, 180, 66), "Weapon"); else GUI.Label(new Rect(0, 133, 180, 66), "Arma");
            GUI.EndGroup();
        }
    }

    public IEnumerator reward() {
        // The coins are added one second after Show is called; no ad result is read here.
        Advertisement.Show("rewardedVideo");
        yield return new WaitForSeconds(1);
        mainMenu.coins += premio;
    }

    public void exit() {
        // despega2 1 with both timers at 0 gives the full 5 s climb and then the leaving path in
        // takeOff.
        despega2 = 1;
        cont1 = 0;
        cont2 = 0;
        despegar = true;
    }

    public IEnumerator takeOff() {
        // Started every frame while despegar is set, and each instance does one step.
        landed = false;
        landingSound1.Stop();
        StartCoroutine(motores());
        // Climb phase: 6 units per second until cont1 reaches 5, which is 30 units from 0.
        if(cont1 < 5) {
            var posUp = myTransform.position;
            posUp.y = myTransform.position.y + 6 * Time.deltaTime;
            myTransform.position = posUp;
            cont1 += Time.deltaTime;
            if(!powerUpSound.isPlaying) powerUpSound.Play();
            engine1.startLifetime = 0.6f;
            engine2.startLifetime = 0.6f;
        } else if(despega2 == 1 && averia1 == 0) {
            // Leaving: the nose pitches up at 10 degrees per second until eulerAngles.x is within
            // 270..285. From level, x wraps from 0 to just under 360 and has about 75 degrees to
            // go, which takes 7.5 s.
            if(myTransform.eulerAngles.x < 270 || myTransform.eulerAngles.x > 285) {
                myTransform.eulerAngles = myTransform.eulerAngles - new Vector3(10 * Time.deltaTime, 0, 0);
                cont1 += Time.deltaTime;
            } else {
                // Nose up, the ship flies at 90 units per second, and after 1 s more the level is
                // finished.
                myTransform.Translate(0, 0, 90 * Time.deltaTime);
                boostButton.color = new Color(boostButton.color.r, boostButton.color.g, boostButton.color.b, 0.15f);
                if(!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
                engine1.startLifetime = 2.05f;
                engine2.startLifetime = 2.05f;
                // Because a new instance runs every frame, this block is entered on every frame
                // once cont2 passes 1. Setting the scene key to 1, and raising towns past 2, stops
                // the bonus being paid twice.
                if(cont2 > 1) {
                    scriptPlayer.lastLevelLoaded = "planeta";
                    if (simulator == false) {
                        // First completion pays 1000 in insideNeptune or 50 elsewhere, shows the
                        // bonus, sends analytics if enabled and saves the scene key.
                        if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) == 0) {
                            if (SceneManager.GetActiveScene().name == "insideNeptune") mainMenu.coins += 1000; else mainMenu.coins += 50;
                            muestraBonus = true;
                            if (unityRemote.customEventsEnable == true) estadisticas();
                            PlayerPrefs.SetFloat("adsCont", 0);
                            PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);
                            if (SceneManager.GetActiveScene().name == "insideMars" || SceneManager.GetActiveScene().name == "insideNeptune") PlayerPrefs.SetInt("mensaje", 1);
                        }
                        else if (SceneManager.GetActiveScene().name == "insideKepler22b" && PlayerPrefs.GetInt("towns") == 2) {
                            // A completed insideKepler22b pays 50 once more when towns is 2 and
                            // raises towns.
                            mainMenu.coins += 50;
                            muestraBonus = true;
                            if (unityRemote.customEventsEnable == true) estadisticas();
                            PlayerPrefs.SetInt("towns", PlayerPrefs.GetInt("towns") + 1);
                            PlayerPrefs.SetFloat("adsCont", 0);
                        }
                    }
                    // After 4 s, passengers are saved in the three rescue scenes and level1 loads
                    // unless paused.
                    yield return new WaitForSeconds(4);
                    if (SceneManager.GetActiveScene().name == "insideGliese" || SceneManager.GetActiveScene().name == "insideKepler22b" || SceneManager.GetActiveScene().name == "insideEarth") PlayerPrefs.SetFloat("peopleIn", peopleIn);
                    muestraBonus = false;
                    if (pause == false) {
                        loadingScreen.loading = true;
                        SceneManager.LoadScene("level1");
                    }
                }
                cont2 += Time.deltaTime;
            }
        } else {
            // When not leaving (despega2 not 1, or damaged), the takeoff ends in flight: speed 0,
            // flight angles restored from rotacion1 and landing mode off.
            factor = 0;
            xRotation = rotacion1.x;
            yRotation = rotacion1.y;
            powerUpSound.Stop();
            canLand = false;
            cont1 = 0;
            cont2 = 0;
            despegar = false;
        }
    }
    
    public void Reset() {
        // Clears the hyperspace state, its sounds and the warnings. A flying ship gets factor -1,
        // which control() then raises at 0.2 per second.
        cont2 = 0;
        cont1 = 15;
        if (salNave == false) factor = -1; else factor = 0;
        Hyper = false;
        hyperOn = false;
        HyperSpaceSound1.Stop();
        HyperSpaceSound2.Stop();
        HyperSpaceSound3.Stop();
        particles.SetActive(false);
        scriptWarning.start2 = false;
        scriptWarning.start = false;
    }

    public IEnumerator OnTriggerEnter(Collider other) {
        // The people list is refreshed on every trigger, so the landing check sees the current
        // count.
        personas = GameObject.FindGameObjectsWithTag("people");
        // Landing on a base needs no damage, no enemies on radar, landing mode, nobody left to
        // rescue and, in insideEarth, no passengers aboard. It counts only at a factor of 0.33 or
        // less; faster contact here does nothing, because the else chain ends.
        if(averia1 == 0 && other.gameObject.tag == "base" && Radar.enemigos.Length == 0 && canLand == true && personas.Length <= 0 && (SceneManager.GetActiveScene().name != "insideEarth" || (SceneManager.GetActiveScene().name == "insideEarth" && peopleIn == 0))) {
            hasPlayed = false;
            if(factor <= 0.33f) {
                landed = true;
                // despega2 1 makes the next takeoff leave the planet.
                despega2 = 1;
                if(!simulator && !roloevivo) StartCoroutine(peopleOut());
            }
        } else if((other.gameObject.tag == "base" || other.gameObject.tag == "suelo" || other.gameObject.tag == "crucero") && salNave == false && canLand) {
            hasPlayed = false;
            // Other ground in landing mode: in water, faster than 0.3 or reversing, the ship
            // bounces up 2 units with factor -0.5 and takes damage. Otherwise the player steps
            // out.
            if(despega2 == 2 || factor > 0.3f || factor < 0) {
                var posU = myTransform.position;
                posU.y = myTransform.position.y + 2;
                myTransform.position = posU;
                factor = -0.5f;
                StartCoroutine(Explotar());
                if (mode == 0) scriptHealth.curHp -= 5; else scriptHealth.curHp = 0;
                scriptHealth.damage = true;
            } else {
                // Stepping out: passengers leave, the weapon model and oxygen HUD show, the muzzle
                // and crosshair move for on-foot aiming, and the flight pose is saved for boarding
                // again.
                if(!simulator && !roloevivo) StartCoroutine(peopleOut());
                if (SceneManager.GetActiveScene().name == "insideGliese" || SceneManager.GetActiveScene().name == "insideEarth") if (!simulator) scriptPeople.corre = true;
                var posTarget = target.transform.localPosition;
                posTarget.y = 138;
                target.transform.localPosition = posTarget;
                if (fireButton.texture != missileText) weapon1.gameObject.SetActive(true);
                else {
                    weapon2.gameObject.SetActive(true);
                    if (simulator == false) missileCount.text = mainMenu.misiles.ToString(); else missileCount.text = "--";
                }

                O2Text.enabled = true;

                arma1.localPosition = new Vector3(58.44f, 9.791024f, 100.7979f);
                powerLaser[0].gameObject.SetActive(false);
                powerLaser[1].gameObject.transform.localPosition = new Vector3(-0.62f, 1.09f, 0.56f);
                mira.transform.localPosition = new Vector3(-1.68f, 3f, 67.6328f);

                if(contVista != 3) helmet.enabled = true;
                rotacion1 = new Vector2(xRotation, yRotation);
                rotacion2 = myTransform.rotation;
                landed = true;
                salNave = true;
                inclinaX = 50;
                inclinaY = 20;

                Vector3 tamanoPS0 = new Vector3(0, 0, 0);
                Vector3 tamanoPS = new Vector3(0, 0, 0);

                // The clone is scaled per model. tamanoPS0.x lifts it above the ship, and .y and
                // .z later enlarge its trigger.
                if (playerType - 1 == 0) {
                    tamanoPS0 = new Vector3(2, 1, 0);
                    tamanoPS = new Vector3(3.5f, 3.5f, 3.5f);
                }
                else if (playerType - 1 == 1) {
                    tamanoPS0 = new Vector3(2.8f, 1, 0);
                    tamanoPS = new Vector3(4, 3.5f, 5f);
                }
                else if (playerType - 1 == 2) {
                    tamanoPS0 = new Vector3(2.5f, 1, 0);
                    tamanoPS = new Vector3(2, 2, 2);
                }
                else if (playerType - 1 == 3 || playerType - 1 == 5) {
                    tamanoPS0 = new Vector3(2, 2, 0);
                    tamanoPS = new Vector3(3.4f, 2, 2);
                }
                else {
                    tamanoPS0 = new Vector3(1.5f, 0, 0.3f);
                    tamanoPS = new Vector3(10, 10, 10);
                }
                Player[playerType - 1].GetComponent<Renderer>().enabled = true;
                // The real model is shown during Instantiate so that the clone is created with its
                // renderer on, and is hidden again afterwards. From here the player object moves
                // as the character.
                nave = (GameObject)Instantiate(Player[playerType - 1], Player[playerType - 1].transform.position + new Vector3(0, tamanoPS0.x, 0), Player[playerType - 1].transform.rotation);
                nave.transform.localScale = tamanoPS;
                nave.tag = "playerX";
                Player[playerType - 1].GetComponent<Renderer>().enabled = false;
                engine1.enableEmission = false;
                engine2.enableEmission = false;

                // The position is raised 0.5 units and stored in posicion1 for volverAnave.
                var posU = myTransform.position;
                posU.y = myTransform.position.y + 0.5f;
                myTransform.position = posU;
                posicion1 = myTransform.position;
                Ccontroller.enabled = true;
                ((FPSInputController)(gameObject.GetComponent(typeof(FPSInputController)))).enabled = true;
                Cmotor.enabled = true;
                disparo = disparoTierra;

                // The clone's trigger box is added 10 s later, only if the clone still exists. Its
                // size grows by (0, tamanoPS0.y, tamanoPS0.z), which is (0, 1, 0) for type 1.
                yield return new WaitForSeconds(10);
                if (nave) {
                    nave.AddComponent<BoxCollider>();
                    ((BoxCollider)nave.GetComponent(typeof(BoxCollider))).isTrigger = true;
                    ((BoxCollider)nave.GetComponent(typeof(BoxCollider))).size = ((BoxCollider)nave.GetComponent(typeof(BoxCollider))).size + new Vector3(0, tamanoPS0.y, tamanoPS0.z);
                }
            }
        } else if(other.gameObject.tag == "enemigo" || other.gameObject.tag == "battleship2" || other.gameObject.tag == "pez" && SceneManager.GetActiveScene().name != "insideKepler22b") {
            // Se estrella
            StartCoroutine(Explotar());
            // Hitting an enemy, a battleship2 or, outside insideKepler22b, a pez costs 5 health in
            // the ship in mode 0; on foot or in other modes health drops to 0. Enemy and pez
            // targets lose 5 restaVida.
            scriptHealth.damage = true;
            if(salNave == false) if(mode == 0) scriptHealth.curHp -= 5; else scriptHealth.curHp = 0; else scriptHealth.curHp = 0;
            if(other.gameObject.tag == "enemigo" || other.gameObject.tag == "pez" && SceneManager.GetActiveScene().name != "insideKepler22b") ((scriptEnemigo)other.gameObject.GetComponent(typeof(scriptEnemigo))).restaVida = ((scriptEnemigo)other.gameObject.GetComponent(typeof(scriptEnemigo))).restaVida - 5;
        } else if(other.gameObject.tag == "crucero" && factor >= 0) {
            // Cruiser contact while not knocked back pushes the ship back with factor -0.1 and
            // takes 5 from the cruiser's parent scriptEnemigo.
            if (salNave == false) factor = -0.1f;
            StartCoroutine(Explotar());
            if(mode == 0) scriptHealth.curHp -= 5; else scriptHealth.curHp = 0;
            ((scriptEnemigo)other.gameObject.GetComponentInParent(typeof(scriptEnemigo))).restaVida = ((scriptEnemigo)other.gameObject.GetComponentInParent(typeof(scriptEnemigo))).restaVida - 5;
            scriptHealth.damage = true;
        } else if(other.gameObject.tag == "aguijon" || other.gameObject.tag == "barras") {
            // Stings and bars cost 20 health, and asteroids 3, only while not knocked back; other
            // modes set health to 0.
            StartCoroutine(Explotar());
            if(mode == 0) scriptHealth.curHp -= 20; else scriptHealth.curHp = 0;
            scriptHealth.damage = true;
        } else if(other.gameObject.tag == "asteroide" && factor >= 0) {
            StartCoroutine(Explotar());
            if(mode == 0) scriptHealth.curHp -= 3; else scriptHealth.curHp = 0;
            scriptHealth.damage = true;
        } else if(other.gameObject.tag == "playerX" && !pause && !bajando) {
            // Touching the parked clone boards again when undamaged. When damaged and the core is
            // alive, it shows the repair steps for 10 s instead: fewer steps with 2 gems or a
            // standing shelter, and no oxygen step in the three rescue scenes.
            if(averia1 == 0) {
                averiaHumo.transform.parent = transform;
                averiaHumo.transform.localScale = new Vector3(200, 200, 200);
                averiaHumo.transform.localPosition = new Vector3(0, 66, 0);
                timer = 20;
                Destroy(other.gameObject);
                volverAnave();
            } else if(scriptNucleo.restaVida > 0) {
                if(gemaCount < 2) {
                    if(refugio.active) if(language == 0) averiaText.text = "To repair the spaceship: \n 1.- Look for gems to repair the spaceship, you need at least 2 \n 2.- Put the gems in the robot which is inside the shelter"; else averiaText.text = "Para reparar la nave:\n 1.- Busca gemas para reparar la nave espacial, necesitas 2 \n 2.- Pon las gemas en el robot que se encuentra dentro del refugio ";
                    else if(SceneManager.GetActiveScene().name != "insideKepler22b" && SceneManager.GetActiveScene().name != "insideEarth" && SceneManager.GetActiveScene().name != "insideGliese") if(language == 0) averiaText.text = "To repair the spaceship: \n 1.- Look for gems to repair the spaceship, you need at least 2 \n 2.- Build a shelter to supply yourself with oxygen \n 3.- Put the gems in the robot which is inside the shelter"; else averiaText.text = "Para reparar la nave:\n 1.- Busca gemas para reparar la nave espacial, necesitas 2 \n 2.- Construye un refugio para abastecerte de oxígeno \n 3.- Pon las gemas en el robot que se encuentra dentro del refugio "; else if(language == 0) averiaText.text = "To repair the spaceship: \n 1.- Look for gems to repair the spaceship, you need at least 2 \n 2.- Build a shelter \n 3.- Put the gems in the robot which is inside the shelter"; else averiaText.text = "Para reparar la nave:\n 1.- Busca gemas para reparar la nave espacial, necesitas 2 \n 2.- Construye un refugio \n 3.- Pon las gemas en el robot que se encuentra dentro del refugio ";
                } else {
                    if(refugio.active) if(language == 0) averiaText.text = "1.- Put the gems in the robot which is inside the shelter"; else averiaText.text = "1.- Pon las gemas en el robot que se encuentra dentro del refugio ";
                    else if(SceneManager.GetActiveScene().name != "insideKepler22b" && SceneManager.GetActiveScene().name != "insideEarth" && SceneManager.GetActiveScene().name != "insideGliese") if(language == 0) averiaText.text = "1.- Build a shelter to supply yourself with oxygen \n 2.- Put the gems in the robot which is inside the shelter"; else averiaText.text = "1.- Construye un refugio para abastecerte de oxígeno \n 2.- Pon las gemas en el robot que se encuentra dentro del refugio "; else if(language == 0) averiaText.text = "1.- Build a shelter \n 2.- Put the gems in the robot which is inside the shelter"; else averiaText.text = "1.- Construye un refugio \n 2.- Pon las gemas en el robot que se encuentra dentro del refugio ";
                }
                averiaText.enabled = true;
                yield return new WaitForSeconds(10);
                averiaText.enabled = false;
            }
        } else if(other.gameObject.tag == "robot" && !pause && !bajando && averia1 != 0 && !((ea)other.GetComponent(typeof(ea))).reparar) {
            // At a robot whose reparar flag is clear, while damaged: with fewer than 2 gems a hint
            // shows for 10 s. With 2 or more, the robot is detached, made a trigger and its
            // reparar flag set, and 2 gems are spent and saved.
            if(gemaCount < 2) {
                if(scriptNucleo.restaVida > 0) if(language == 0) averiaText.text = "To repair the spaceship: \n 1.- Look for gems to repair the spaceship, you need at least 2 \n 2.- Put the gems in the robot"; else averiaText.text = "Para reparar la nave:\n 1.- Busca gemas para reparar la nave espacial, necesitas 2 \n 2.- Pon las gemas en el robot";
                averiaText.enabled = true;
                yield return new WaitForSeconds(10);
                averiaText.enabled = false;
            } else {
                if(gemaCount >= 2) {
                    other.transform.parent = null;
                    ((Collider)other.GetComponent(typeof(Collider))).isTrigger = true;
                    ((ea)other.GetComponent(typeof(ea))).reparar = true;
                    if (averia1 != 0 && gemaCount >= 2) gemaCount = gemaCount - 2;
                    PlayerPrefs.SetInt("gema", gemaCount);
                }
            }
        } else if(other.gameObject.tag == "robot" && averia1 == 0) {
            // Without damage a robot only shows a message for 5 s.
            if(scriptNucleo.restaVida > 0) if(language == 0) averiaText.text = "There is nothing to repair"; else averiaText.text = "No hay nada que reparar";
            averiaText.enabled = true;
            yield return new WaitForSeconds(5);
            averiaText.enabled = false;
        } else if(other.gameObject.tag == "mineral" && salNave == true) {
            // Minerals pay 20 coins and gems add one to the saved count, both only on foot.
            Destroy(other.gameObject);
            mainMenu.coins += 20;
            AudioSource.PlayClipAtPoint(mineralAudio, myTransform.position);
        } else if(other.gameObject.tag == "gema" && salNave == true) {
            Destroy(other.gameObject);
            gemaCount = gemaCount + 1;
            PlayerPrefs.SetInt("gema", gemaCount);
            AudioSource.PlayClipAtPoint(mineralAudio, myTransform.position);
        } else if((other.gameObject.tag == "people" && SceneManager.GetActiveScene().name == "insideGliese") || (other.gameObject.tag == "people2" && SceneManager.GetActiveScene().name == "insideEarth")) {
            // Passengers are tagged "people" in insideGliese and "people2" in insideEarth. The
            // view button switches graphic, and the list is refreshed 1 s later, after Destroy has
            // taken effect.
            peopleIn = peopleIn + 1;
            vistasScript.vistas = vistasScript.vistasText[1];
            vistasScript.refrescar();
            if(SceneManager.GetActiveScene().name == "insideEarth") roloevivo = true;
            AudioSource.PlayClipAtPoint(mineralAudio, myTransform.position);
            Destroy(other.gameObject);
            yield return new WaitForSeconds(1);
            personas = GameObject.FindGameObjectsWithTag ("people");
        } else if(other.gameObject.tag == "pez" && SceneManager.GetActiveScene().name == "insideKepler22b") ((Transform)other.GetComponent(typeof(Transform))).position = ((Transform)other.GetComponent(typeof(Transform))).position + new Vector3(UnityEngine.Random.Range(-10, 10), 0, 0);
        else if(other.gameObject.tag == "suelo" && salNave == false) factor = 0;
    }
    
    public void OnTriggerStay(Collider other) {
        // Water while flying sets despega2 to 2 and cancels landing mode. On foot it limits the
        // fall speed to 5 and drains another 0.5 oxygen per second.
        if(other.gameObject.tag == "agua") if(salNave == false) {
            despega2 = 2;
            canLand = false;
        } else {
            Cmotor.movement.maxFallSpeed = 5;
            O2Timer = O2Timer - 0.5f * Time.deltaTime;
        }
        else if(other.gameObject.tag == "refugio" && refugio.GetComponent<refugioScript>().agua == false) if(salNave == true) {
                // A dry shelter refills oxygen on foot at 10 per second. The check comes before
                // the add, so the last step can end a little above 100.
                if(O2Timer < 100) O2Timer = O2Timer + 10 * Time.deltaTime;
                refugioIn = true;
            }
    }
        
    public void OnTriggerExit(Collider other) {
        if(other.gameObject.tag == "agua") {
            // Leaving water clears despega2. In the three rescue scenes oxygen is refilled, and on
            // foot the fall speed goes back to 20.
            despega2 = 0;
            if (SceneManager.GetActiveScene().name == "insideEarth" || SceneManager.GetActiveScene().name == "insideKepler22b" || SceneManager.GetActiveScene().name == "insideGliese") O2Timer = 100;
            if(salNave) Cmotor.movement.maxFallSpeed = 20;
        }
    }
    
    public IEnumerator Explotar() {
        // Each call shows the explosion object, hides it 0.2 s later and clears explota.
        explosion.SetActive(true);
        //Sonido
        if(explota == false) AudioSource.PlayClipAtPoint(explosionAudio, myTransform.position);
        //Desactivación explosion
        yield return new WaitForSeconds(0.2f);
        explosion.SetActive(false);
        explota = false;
    }

    public void volverAnave() {
        if(!landingSound2.isPlaying) landingSound2.Play();
        // Boarding again: oxygen is refilled and the smoke goes back on the ship. The on-foot HUD
        // and weapon models are hidden, target and muzzle return to flight positions, and the beam
        // is re-enabled for the beam laser.
        O2Timer = 100;
        
        averiaHumo.transform.parent = transform;
        averiaHumo.transform.localScale = new Vector3(200, 200, 200);
        averiaHumo.transform.localPosition = new Vector3(0, 66, 0);
        timer = 20;
        averiaText.enabled = false;
        O2Text.enabled = false;
        menuButton.enabled = true;
        var posTarget = target.transform.localPosition;
        posTarget.y = 8.163452f;
        target.transform.localPosition = posTarget;
        if(fireButton.texture != missileText) weapon1.gameObject.SetActive(false); else weapon2.gameObject.SetActive(false);
        var localPos = arma1.localPosition;
        localPos.x = -0.5457652f;
        arma1.localPosition = localPos;
        mira.transform.localPosition = new Vector3(0, 5.368204f, 67.6328f);
        if(fireRate == 1) powerLaser[0].gameObject.SetActive(true);
        contVista = 10;
        helmet.enabled = false;
        // The clone is destroyed and the transform returns to the pose saved when stepping out.
        // The character components are turned off and flight shots restored.
        Destroy(nave.gameObject);
        myTransform.position = posicion1;
        myTransform.rotation = rotacion2;
        Player[playerType - 1].GetComponent<Renderer>().enabled = true;
        engine1.enableEmission = true;
        engine2.enableEmission = true;
        engine1.startLifetime = 0.6f;
        engine2.startLifetime = 0.6f;

        Ccontroller.enabled = false;
        ((FPSInputController)(gameObject.GetComponent(typeof(FPSInputController)))).enabled = false;
        Cmotor.enabled = false;
        disparo = disparoAire;
        salNave = false;
    }

    public void aEnglish() {
        // Labels for the takeoff and exit buttons in OnGUI.
        despegaText = "Take off";
        salida = "Exit";
    }
    
    public void aSpanish() {
        despegaText = "Despegar";
        salida = "Salir";
    }

    public void parpadeo() {
        // The blink is green while blinkTimer is up to 0.2, then yellow up to 0.4, and the first call
        // past 0.4 restarts the cycle. blinkTimer advances on OnGUI's repaint, once per frame.
        if(blinkTimer <= 0.2f) GUI.contentColor = Color.green; else if(blinkTimer <= 0.4f) GUI.contentColor = Color.yellow; else if(blinkTimer <= 0.6f) blinkTimer = 0;
        if(Event.current.type == EventType.Repaint) blinkTimer += Time.deltaTime;
    }

    public IEnumerator RadarTime() {
        // After 1 s the radar-gated HUD appears. With missiles selected, the counter shows the
        // missiles left, or "--" in simulator mode.
        yield return new WaitForSeconds(1);
        radar = true;
        if(fireButton.texture == laserText) missileCount.text = string.Empty; else if (simulator == false) missileCount.text = mainMenu.misiles.ToString(); else missileCount.text = "--";
    }

    public IEnumerator peopleOut() {
        // Only insideEarth and insideKepler22b drop passengers. One appears every 0.5 s, cycling
        // through prefabs 0 to 6, and each pays 1 coin: three passengers take 1.5 s and pay 3.
        if(SceneManager.GetActiveScene().name == "insideEarth" || SceneManager.GetActiveScene().name == "insideKepler22b") {
            if(peopleIn > 0) {
                int i = 0;
                for(int j = 0; j < peopleIn; j++) {
                    yield return new WaitForSeconds(0.5f);
                    Instantiate(peopleSafe[i], myTransform.position + new Vector3(0, 0.2f, 0) * 5, peopleSafe[i].transform.rotation);
                    i = i + 1;
                    if(i == 7) i = 0;
                    mainMenu.coins++;
                    AudioSource.PlayClipAtPoint(mineralAudio, myTransform.position);
                    // bajando stays true until the last passenger is out.
                    if(j < peopleIn - 1) bajando = true; else bajando = false;
                }
                // Afterwards the count is cleared and saved and the view button reset. insideEarth
                // raises dificultad, a dificultad of 0 or less clears insideGliese, and
                // insideKepler22b raises towns while it is 1 or less.
                peopleIn = 0;
                PlayerPrefs.SetFloat("peopleIn", peopleIn);
                vistasScript.vistas = vistasScript.vistasText[0];
                vistasScript.refrescar();
                if(SceneManager.GetActiveScene().name == "insideEarth") PlayerPrefs.SetInt("dificultad", PlayerPrefs.GetInt("dificultad") + 1);
                if(PlayerPrefs.GetInt("dificultad") <= 0) PlayerPrefs.SetInt("insideGliese", 0);
                if(SceneManager.GetActiveScene().name == "insideKepler22b" && PlayerPrefs.GetInt("towns") <= 1) PlayerPrefs.SetInt("towns", PlayerPrefs.GetInt("towns") + 1);
            }
        }
    }

    public IEnumerator averia() {
        if(pause == false) averiaHumo.SetActive(true); else averiaHumo.SetActive(false);
        // Stage 1 counts 20 s down with a warning. Landing in time leaves the smoke on the ground
        // at scale 3, raised 2.5 units, and moves to stage 2. Running out explodes the ship, sets
        // health to 0 and also moves to stage 2.
        if(averia1 == 1) {
            if(pause == false) {
                scriptWarning.start2 = true;
                timer -= Time.deltaTime;
                averiaText.enabled = true;
                if(language == 0) averiaText.text = "Land urgently! Repair the spaceship! \n" + Mathf.Round(timer); else averiaText.text = "¡Aterriza urgentemente! ¡Repara la nave! \n" + Mathf.Round(timer);
                if(landed) {
                    averiaHumo.transform.parent = null;
                    averiaHumo.transform.localScale = new Vector3(3, 3, 3);
                    Vector3 posHumo = averiaHumo.transform.position;
                    posHumo.y = averiaHumo.transform.position.y + 2.5f;
                    averiaHumo.transform.position = posHumo;
                    scriptWarning.start2 = false;
                    averia1 = 2;
                    averiaText.enabled = false;
                } else if(timer <= 0) {
                    averia1 = 2;
                    averiaText.enabled = false;
                    timer = 20;
                    StartCoroutine(Explotar());
                    scriptHealth.curHp = 0;
                }
            } else averiaText.enabled = false;
        } else if(averia1 == 2 && pause == false) {
            // Stage 2 lasts one call: it moves to stage 3 and shows the repair steps for 10 s if
            // the core is alive, without the oxygen step in the three rescue scenes.
            averia1 = 3;
            if(scriptNucleo.restaVida > 0) {
                if(SceneManager.GetActiveScene().name != "insideKepler22b" && SceneManager.GetActiveScene().name != "insideEarth" && SceneManager.GetActiveScene().name != "insideGliese") {
                    if(language == 0) averiaText.text = "To repair the spaceship: \n 1.- Look for gems to repair the spaceship, you need at least 2 \n 2.- Build a shelter to supply yourself with oxygen \n 3.- Put the gems in the robot which is inside the shelter"; else averiaText.text = "Para reparar la nave:\n 1.- Busca gemas para reparar la nave espacial, necesitas 2 \n 2.- Construye un refugio para abastecerte de oxígeno \n 3.- Pon las gemas en el robot que se encuentra dentro del refugio ";
                } else if(language == 0) averiaText.text = "To repair the spaceship: \n 1.- Look for gems to repair the spaceship, you need at least 2 \n 2.- Build a shelter \n 3.- Put the gems in the robot which is inside the shelter"; else averiaText.text = "Para reparar la nave:\n 1.- Busca gemas para reparar la nave espacial, necesitas 2 \n 2.- Construye un refugio \n 3.- Pon las gemas en el robot que se encuentra dentro del refugio ";
            } else averiaText.enabled = false;
            averiaText.enabled = scriptNucleo.restaVida > 0;
            yield return new WaitForSeconds(10);
            averiaText.enabled = false;
        } else if(averia1 == 3 && pause == false) {
            // Stage 3 drops a gem up to 100 units away in x and z and 100 above, once per 60 s
            // while fewer than 2 gems are held.
            if(!step && gemaCount < 2) {
                step = true;
                Instantiate(gema, myTransform.position + new Vector3(UnityEngine.Random.Range(-100, 100), 100, UnityEngine.Random.Range(-100, 100)), Quaternion.identity);
                yield return new WaitForSeconds(60);
                step = false;
            }
            if(scriptNucleo.restaVida <= 0) averiaText.enabled = false;
        }
    }
    
    public void estadisticas() {
        //Analytics
        bool juegoTerminado;
        juegoTerminado = false;
        // Uses the same completion test as fin in Start.
        if (PlayerPrefs.GetInt("insideNeptune") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideGliese") == 1 && PlayerPrefs.GetInt("dificultad") > 0 && PlayerPrefs.GetInt("insideKepler22b") == 1 && PlayerPrefs.GetInt("towns") == 3) juegoTerminado = true; else juegoTerminado = false;
        var valuesE = new Dictionary<string, object>();
        valuesE.Add("Level Name", SceneManager.GetActiveScene().name);
        valuesE.Add("Game finished", juegoTerminado);
        valuesE.Add("Credits", mainMenu.coins);
        valuesE.Add("Health kits", mainMenu.vidas);
        valuesE.Add("Missiles", mainMenu.misiles);
        valuesE.Add("Laser Type", PlayerPrefs.GetInt("laserChosen"));
        valuesE.Add("Invisibility shields", mainMenu.manto);
        valuesE.Add("Player Type", mainMenu.playerType);
        // Sends one "Level completed" custom event with the level name, completion state and
        // inventory values.
        UnityEngine.Analytics.Analytics.CustomEvent("Level completed", valuesE);
    }
}
