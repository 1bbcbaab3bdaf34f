/*
 * Shows an information panel about the body the player is at, opened from an on-screen GUITexture
 * button. Start reads the menu settings, picks the body from the active scene name and places the
 * button. Update shows the button only at places that have an entry and passes touches to boton,
 * while controlPC gives keyboard controls in the Windows editor. Both toggles set or clear the
 * shared flags scriptPlayer.block2 and scriptEnemigo.pause and reset scroll. Each GUI call, OnGUI
 * reads planet, wormhole.system and language to pick a title, a text, one or two pictures and a
 * scroll limit, and lays them out in a 1280x720 reference resolution scaled to the real screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// planet is static, so all instances share one value and each Start overwrites it; every other
/// field belongs to its own instance. Update, OnGUI and the touch code all read that one shared
/// string, so with two instances in a scene both see whatever the last Start wrote.
/// </summary>
public class scriptSimulator : MonoBehaviour {

	/// <summary>
	/// Vertical offset of the panel text in reference units. 0 shows the top of the text, and
	/// negative values move the text up to reveal lower lines. Touch drags and the w and s keys
	/// change it, and both toggles reset it to 0. OnGUI clamps it to the range arriba..0 of the
	/// current entry, so between an input change and the next GUI call it may briefly lie outside
	/// that range.
	/// </summary>
	private float scroll;

    // Informacion del planeta actual e imagenes

    public GUITexture info;

    /// <summary>
    /// Each Texture field is passed by one or more OnGUI branches as textura or textura2. The Sun
    /// entry uses only sunPic and leaves textura2 null.
    /// </summary>
    public Texture sunPic;

    /// <summary>
    /// For two-picture bodies the plain field is drawn on the right at x = 540 and the field ending
    /// in 2 on the left at x = 0, both 256 by 170. The closing Left picture and Right picture lines
    /// of each text therefore describe the field ending in 2 and the plain field, in that order.
    /// </summary>
    public Texture mercuryPic;
    public Texture mercuryPic2;

    public Texture venusPic;
    public Texture venusPic2;

    public Texture earthPic;
    public Texture earthPic2;

    public Texture moonPic;
    public Texture moonPic2;

    public Texture marsPic;
    public Texture marsPic2;

    public Texture jupiterPic;
    public Texture jupiterPic2;

    /// <summary>
    /// Single-picture entries use sunPic, europaPic, gliese176Pic, gliese176bPic, kepler22Pic and
    /// kepler22bPic, each drawn once at x = 272. The condition before the second picture button in
    /// OnGUI leaves out exactly the entries that use these.
    /// </summary>
    public Texture europaPic;

    public Texture saturnPic;
    public Texture saturnPic2;

    public Texture enceladusPic;
    public Texture enceladusPic2;

    public Texture titanPic;
    public Texture titanPic2;

    public Texture uranusPic;
    public Texture uranusPic2;
    /// <summary>
    /// Replaces uranusPic as the right picture when language is not 0. uranusPic2 stays the left
    /// picture in both languages.
    /// </summary>
    public Texture uranusPicEsp;

    public Texture neptunePic;
    public Texture neptunePic2;
    /// <summary>
    /// Same rule as uranusPicEsp: it is the right picture for Neptune when language is not 0, and
    /// neptunePic2 is the left picture either way.
    /// </summary>
    public Texture neptunePicEsp;

    /// <summary>
    /// gliese176Pic belongs to the star entry (planet sun with wormhole.system 1). gliese176bPic
    /// belongs to the planet entry (insideVenus with system 1, or the insideGliese scene).
    /// </summary>
    public Texture gliese176Pic;
    public Texture gliese176bPic;

    /// <summary>
    /// kepler22bPic belongs to the planet entry (insideVenus with system 2, or insideKepler22b) and
    /// kepler22Pic to the star entry (sun with system 2). The declaration order here is the reverse
    /// of the Gliese pair.
    /// </summary>
    public Texture kepler22bPic;
    public Texture kepler22Pic;

    /// <summary>
    /// Both languages of the wormhole entry use this same pair of pictures. The black hole entry
    /// does the same with blackholePic and blackholePic2.
    /// </summary>
    public Texture wormholePic;
    public Texture wormholePic2;

    public Texture blackholePic;
    public Texture blackholePic2;

	/// <summary>
	/// True while the panel is open. boton and controlPC toggle it, and they set or clear
	/// scriptPlayer.block2 and scriptEnemigo.pause along with it. Update clears it directly when
	/// the current place has no entry. OnGUI draws the panel only while it is true and
	/// scriptPlayer.pause is false, so a pause hides the panel without closing it.
	/// </summary>
	private bool mostrar;

	/// <summary>
	/// Copied from mainMenu.simulator in Start and read only there. It decides whether planet comes
	/// from the scene name and whether the PlayerPrefs check can end Start early.
	/// </summary>
	private bool simulator;

	/// <summary>
	/// Name of the body the panel describes, shared by all instances. Start sets it to a scene name
	/// or to none. OnGUI also accepts sun, wormhole and blackhole, and the names sun and
	/// insideVenus mean different bodies depending on wormhole.system. The attribute keeps it out
	/// of Unity serialization.
	/// </summary>
	[System.NonSerialized]
	public static string planet;

	/// <summary>
	/// Deactivated in Start in every scene except level1 and insideKepler22b, unless Start returns
	/// early first. It must therefore be assigned in the Inspector wherever that line runs.
	/// </summary>
	public GameObject ocultar;

	/// <summary>
	/// Reference resolution for all layout numbers. Screen.width / width is the horizontal scale
	/// factor: 1920 / 1280 = 1.5 and 1280 / 1280 = 1. Because width is a float, these are never
	/// integer divisions.
	/// </summary>
	private float width = 1280, height = 720;

    /// <summary>
    /// Assigned to GUI.skin.font at the start of every OnGUI call, open panel or not. It therefore
    /// also affects GUI code that is drawn later with the same skin.
    /// </summary>
    public Font font;

    /// <summary>
    /// ampliar shows the right picture (textura) over the whole 800 by 500 box, and ampliar2 the
    /// left picture (textura2). While ampliar is true the left picture is not drawn at all, so
    /// ampliar wins when both are set. Both are public, but Start clears them.
    /// </summary>
    public bool ampliar, ampliar2;

    /// <summary>
    /// Copied from mainMenu.language in Start. 0 selects the English texts, and any other value
    /// selects the Spanish ones, because every branch tests only language == 0. Several branches
    /// give the Spanish text its own arriba and abajo because its height differs.
    /// </summary>
    private int language;

    /// <summary>
    /// Reads the menu settings, picks planet, places the info button and clears the panel flags.
    /// Unless the PlayerPrefs check returns first, it then hides ocultar and, in three scenes,
    /// every object tagged battleship2. The button is placed before the early return, so it is
    /// positioned even when Start ends there.
    /// </summary>
    public void Start () {

		// Both menu settings are read once here, so a later change in mainMenu is not seen by this
		// instance.
		simulator = mainMenu.simulator;

        language = mainMenu.language;

		// ampliar, ampliar2 and mostrar start false, so each scene opens with the panel closed and
		// no picture enlarged. scroll is not reset here: it starts at 0 in a new instance, and
		// both toggles reset it when the panel opens.
		ampliar = false;
        ampliar2 = false;

        // In simulator mode every scene except level1 names the body directly: scene insideMars
        // gives planet = insideMars. level1, and any scene outside simulator mode, gives none.
        // none matches no name in Update's list, so the button stays hidden and the panel cannot
        // open.
        if (SceneManager.GetActiveScene().name != "level1" && simulator)
		    planet = SceneManager.GetActiveScene().name;
        else
            planet = "none";

        // Cleared here and in the toggles. Update also clears it on every unpaused frame at a
        // place with no entry.
        mostrar = false;

        // Places the button in reference units at x = 1280 - 209 = 1071 and y = 611, sized 97.175
        // by 68.770. The height is scaled by the width ratio, which keeps the button's shape on
        // any screen. At 1920x1080 this gives x = 1920 - 209 * 1.5 = 1606.5, y = 611 * 1.5 = 916.5
        // and a size of about 145.76 by 103.16.
        info.pixelInset = new Rect(Screen.width - 209f*Screen.width/width, 611f*Screen.height/height, 97.175f * Screen.width / width, 68.770f * Screen.width / width);

		// Outside simulator mode, a scene whose PlayerPrefs integer under its own name is 0 ends
		// Start here, so ocultar and the battleship2 objects stay as the scene left them.
		// PlayerPrefs.GetInt returns 0 for a missing key, so a scene that never stored a value
		// also returns here. In simulator mode the check is skipped.
		if(!simulator)
			if(PlayerPrefs.GetInt(SceneManager.GetActiveScene().name)==0)
				return;

		// FindGameObjectsWithTag returns only active objects. Because this search runs before
		// ocultar is deactivated, any tagged object under ocultar is still found. The array is
		// used only in the three scenes below.
		GameObject[] barcos = GameObject.FindGameObjectsWithTag("battleship2");

		// These are nested ifs without braces: ocultar is hidden only when the scene is neither
		// level1 nor insideKepler22b.
		if(SceneManager.GetActiveScene().name!="level1")
			if(SceneManager.GetActiveScene().name != "insideKepler22b")
				ocultar.SetActive(false);

		// In the insideEarth, insideNeptune and insideUranus scenes, each battleship2 object found
		// above is deactivated one by one. An empty array leaves the loop with nothing to do.
		if(SceneManager.GetActiveScene().name == "insideEarth" || SceneManager.GetActiveScene().name == "insideNeptune" || SceneManager.GetActiveScene().name == "insideUranus")
			foreach (GameObject barco in barcos)
				barco.SetActive(false);

    }

	/// <summary>
	/// Each frame, the keyboard is read first in the Windows editor. Then, only when
	/// scriptPlayer.pause, canLand and despegar are all false, the button is shown or hidden for
	/// the current place and touches are handled. While any of those flags is true, info.enabled
	/// and mostrar keep their last values.
	/// </summary>
	public void Update () {

        // controlPC runs before the pause check, so the i, w, s, d and a keys still work during a
        // pause. They are limited only by info.enabled as it was on the last frame that passed the
        // check. On other platforms keyboard input is not read here.
        if (Application.platform == RuntimePlatform.WindowsEditor)
            controlPC();

        if (!scriptPlayer.pause && !scriptPlayer.canLand && !scriptPlayer.despegar)
        {
            // This list of places with an entry must match the OnGUI branches. A name listed here
            // without a branch opens a panel with no title, text or picture assigned and no
            // scrolling. A name with a branch but missing here never shows the button. sun,
            // wormhole and blackhole have no inside prefix, and insideGliese and insideKepler22b
            // are scenes of their own besides the wormhole.system variants.
            if (planet == "sun" || planet =="insideMercury" || planet =="insideVenus" || planet == "insideEarth" || planet == "insideMoon" || planet == "insideMars" || planet == "insideJupiter" || planet == "insideSaturn" || planet == "insideEnceladus" || planet == "insideEuropa" || planet == "insideTitan" || planet == "insideUranus" || planet == "insideNeptune" || planet == "wormhole" || planet == "blackhole" || planet == "insideGliese"  || planet == "insideKepler22b")
            {
                // The button shows only while the place has an entry. Touches are read only then,
                // so at any other place no touch can open the panel.
                info.enabled = true;

                if (Input.touchCount > 0)
                    boton();
            }
            else
            {
                // At a place with no entry the panel closes at once: mostrar is cleared directly,
                // not through the toggle code in boton or controlPC.
                info.enabled = false;
                mostrar = false;
            }
        }

    }

	/// <summary>
	/// Handles touches while the button is shown. Each touch that ends inside the button toggles
	/// the panel, and while the panel is open a drag scrolls the text. Opening sets
	/// scriptPlayer.block2 and scriptEnemigo.pause to true. Closing sets them to false and shrinks
	/// any enlarged picture.
	/// </summary>
	public void boton () {

		// Input.touches is read once into this array, and the loop indexes it. The drag test below
		// reads Input.GetTouch(0) separately.
		Touch[] myTouches = Input.touches;

        for (int i = 0; i < myTouches.Length; i++) {

			// HitTest checks the touch position against the button's rectangle on screen. Only the
			// Ended phase counts, so a tap toggles once, when the finger lifts. Two touches that
			// end over the button in the same frame toggle twice and leave the panel as it was.
			if (myTouches[i].phase == TouchPhase.Ended && info.HitTest(myTouches[i].position)) {

                mostrar = !mostrar;

                // Opening and closing here mirror the i key in controlPC, so both paths must be
                // changed together to keep the same effect.
                if (mostrar) {
                    scriptPlayer.block2 = true;
                    scriptEnemigo.pause = true;
                } else {
                    scriptPlayer.block2 = false;
                    scriptEnemigo.pause = false;
                    // Closing also clears both enlarged pictures, so the next opening shows the
                    // normal layout.
                    ampliar = false;
                    ampliar2 = false;
                }

                // Each toggle, open or close, sends the text back to its top.
                scroll = 0;
			}

            // The phase and delta come from the first touch (index 0), while the position tested
            // below is that of touch i; with one finger these are the same touch. Drags scroll
            // only while the panel is open. With several fingers, the first touch's delta is added
            // once for each touch that lies inside the panel.
            if (Input.GetTouch(0).phase == TouchPhase.Moved && mostrar)
            {

                // deltaPosition is in screen pixels, not reference units. The same fraction of the
                // screen therefore scrolls further on a higher-resolution screen: about 1.5 times
                // as far at 1920 as at 1280.
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;

                // This is the panel rectangle in screen pixels: centred, and 800 by 500 reference
                // units times the scale. At 1920x1080 it spans x 360..1560 and y 165..915. Because
                // it is centred vertically, it covers the same area whether y counts from the top,
                // as in OnGUI, or from the bottom, as in touch positions.
                if (new Rect(Screen.width / 2 - 400 * Screen.width / width, Screen.height / 2 - 250 * Screen.height / height, 800 * Screen.width / width, 500 * Screen.height / height).Contains(myTouches[i].position))
                {
                    // Touch y grows upward, so an upward drag (positive delta) makes scroll more
                    // negative and brings lower text into view. The factor 5 means a 10-pixel drag
                    // moves the text 50 units. OnGUI clamps scroll afterwards.
                    scroll += -touchDeltaPosition.y * 5;
                    // A drag inside the panel also shrinks any enlarged picture. Apart from
                    // closing the panel, this is the only way to leave an enlarged picture by
                    // touch.
                    ampliar = false;
                    ampliar2 = false;
                }

            }
        }
    }

	/// <summary>
	/// Draws the panel on each GUI call while mostrar is true and scriptPlayer.pause is false. It
	/// sets the skin's font and sizes, chooses the entry from planet, wormhole.system and language,
	/// and clamps scroll. It then draws the title above an 800 by 500 box, with the scrolling text
	/// inside and below it either one or two picture buttons or one picture enlarged over the box.
	/// Unity may call OnGUI several times a frame, so every assignment here can repeat within one
	/// frame.
	/// </summary>
	void OnGUI () {

        // The scale works out to (Screen.width / 1280, Screen.height / 720) about the screen
        // centre, so a layout written for 1280x720 fills any screen; at 1920x1080 it is (1.5,
        // 1.5). The two axes scale separately, so a screen with another aspect ratio stretches the
        // panel.
        GUIUtility.ScaleAroundPivot(new Vector2(1, 1) - new Vector2(1 - Screen.width / width, 1 - Screen.height / height), new Vector2(Screen.width / 2, Screen.height / 2));

        // An alignment set on fontTextura stays on the style after OnGUI returns. This method
        // therefore sets UpperCenter for the title and MiddleLeft for the text each time, in that
        // order.
        GUIStyle fontTextura = GUI.skin.GetStyle("Label");

        // These skin settings are made on every GUI call, whether the panel is open or not. They
        // stay in force for any later GUI code that uses the same skin.
        GUI.skin.font = font;

        GUI.skin.button.fontSize = 30;

        GUI.skin.box.fontSize = 35;

        // Yellow applies to the title. It is switched to white before the text, stays white for
        // the rest of the call, and the next call sets yellow again.
        GUI.contentColor = Color.yellow;

        // Because scriptPlayer.pause only hides the panel and leaves mostrar alone, the panel
        // comes back at the same scroll when the pause ends.
        if (mostrar &&  !scriptPlayer.pause) {

            // Set to 0 on every GUI call, but only while the panel is shown.
            scriptPlayer.factor = 0;

            // titulo and texto stay null when no branch matches.
            string titulo = null, texto = null;

            // arriba and abajo belong together. abajo is the height of the text label, and the
            // pictures are drawn at 20 + abajo + scroll with a height of 170. arriba is the lowest
            // value scroll may take. Each branch picks them so that abajo + arriba is about 310. At
            // full scroll, the bottom of the pictures then meets the bottom of the 500-unit panel.
            // If a text gets longer or shorter, both numbers must change.
            float tamaño = 0, arriba = 0, abajo = 0;

            // textura2 stays null for single-picture entries. The later condition keeps those
            // entries from drawing a second button.
            Texture textura = null, textura2 = null;

            // The branch is chosen by planet and, for sun and insideVenus, also by
            // wormhole.system. System 0 gives the Sun and Venus, 1 gives Gliese 176 and Gliese
            // 176b, and 2 gives Kepler 22 and Kepler 22b. The checks run top to bottom and the
            // first match wins. With any other system value, sun and insideVenus match nothing,
            // arriba stays 0 and the text cannot scroll.
            if (planet == "sun" && wormhole.system == 0)
            {
                // language 0 takes the English text and every other value the Spanish one. The Sun
                // uses the same layout numbers for both texts.
                if (language == 0)
                {
                    titulo = "SUN";
                    // Lines are separated by blank lines (\n\n) and sections by triple breaks.
                    // Each break adds to the drawn height of the text, so any change to a text
                    // means retuning abajo and arriba for that branch and language.
                    texto = " - It's an incandescent sphere primarily formed by hydrogen (92,1%) and helium (7,8%) \n\n" +
                        " - It's a type of star called Yellow Dwarf \n\n" +
                        " - Its energy comes from nuclear fusion occurs in its core and it's about 1000 Millions of 1 megaton hydrogen bombs per second \n\n" +
                        " - More than 1 million Earths could fit inside the sun \n\n - Its age is about 4600 Millions years \n\n - It's roughly middle age \n\n" +
                        " - Composition: Hydrogen and Helium plasma \n\n - Surface area: 6,08 Billion Km² | 2,35 Billion mi² \n\n - Radius: 695508 Km | 432169 mi \n\n" +
                        " - Gravity: 274 m/s² | 899 ft/s² \n\n - Temperature: \n\n   Surface: 5500 ºC |  10000 ºF \n\n   Core: 15 Millions ºC | 27 Millions ºF \n\n\n" +
                        " - Picture: This image is a blend of two images captured by NASA's Solar Dynamics Observatory (SDO)";
                }
                else
                {
                    titulo = "SOL";
                    texto = " - Es una esfera incandescente formada principalmente por hidrógeno (92,1%) y helio (7,8%) \n\n" +
                        " - Es un tipo de estrella llamada Enana Amarilla \n\n" +
                        " - Su energía proviene de la fusión nuclear que se produce en su núcleo que equivale a 1000 Millones de bombas de hidrógeno de 1 megatón por segundo \n\n" +
                        " - Podrían caber más de 1 millón de Tierras dentro del sol \n\n - Tiene alrededor de 4600 Millones de años edad \n\n - Está aproximadamente en la mitad de su vida \n\n" +
                        " - Composición: Un plasma de hidrógeno y helio \n\n - Superficie: 6,08 Billones Km² | 2,35 Billones mi² \n\n - Radio: 695508 Km | 432169 mi \n\n" +
                        " - Gravedad: 274 m/s² | 899 ft/s² \n\n - Temperatura: \n\n   Superficie: 5500 ºC |  10000 ºF \n\n   Núcleo: 15 Millones ºC | 27 Millones ºF \n\n\n" +
                        " - Imagen: Esta imagen es una combinación de dos imágenes capturadas por Observatorio de Dinámica Solar de la NASA (SDO)";
                }
                // Sun example: at scroll = -650 the picture's top is 20 + 960 - 650 = 330, and 330 +
                // 170 = 500. 272 centres a single 256-wide picture in the 800-wide panel: (800 -
                // 256) / 2 = 272.
                tamaño = 272;
                arriba = -650;
                abajo = 960;
                textura = sunPic;
                // Set to false on each GUI call while the Sun panel shows. The Gliese 176, Gliese
                // 176b, Kepler 22 and Kepler 22b entries do the same, and the other entries leave
                // scriptWarning.start alone.
                scriptWarning.start = false;
            }
            else if (planet == "insideMercury")
            {
                // Mercury is matched by name alone, with no wormhole.system test, and both
                // languages share one layout.
                if (language == 0)
                {
                    titulo = "MERCURY";
                    texto = " - It's the smallest and closest to the Sun of the eight planets in the Solar System \n\n" +
                        " - Distance from Sun = 58 Millions Km | 36 Millions mi | 0,39 AU \n\n - Closest distance from Earth = 77 Millions Km | 47,8 Millions mi \n\n" +
                        " - 67 Kg | 147 lbs on Earth = 25 kg | 55 lbs on Mercury \n\n - Its rotation is very slow so that one Mercury day = 59 Earth days (2 months) \n\n" +
                        " - One Mercury year = 88 Earth days (3 months) \n\n - The face exposed to sunlight reaches 427 ºC | 801 ºF while the other reaches -173 ºC | -279 ºF \n\n" +
                        " - Its sky is black because it has no Atmosphere \n\n - It has ice in its poles \n\n - Composition: Rocky-iron \n\n" +
                        " - Surface area: 74,8 Millions Km² | 28,9 Millions mi² (0,147 x Earth) \n\n - Radius: 2440 Km | 1516 mi (0,3829 x Earth) \n\n" +
                        " - Gravity: 3,7 m/s² | 12,1 ft/s² \n\n - Period: 58,65 days \n\n - Atmosphere: None \n\n" +
                        " - Temperature: \n\n   Min: -173 ºC | -279 ºF \n\n   Mean:  67 ºC |  152 ºF \n\n   Max:  427 ºC |  801 ºF \n\n\n" +
                        " - Left Picture: Van Eyck and the Formation 2013/06/21 (MESSENGER spacecraft) \n\n - Right picture: MESSENGER at Mercury (Artist's Concept) 2011/03/02";
                }
                else
                {
                    titulo = "MERCURIO";
                    texto = " - Es el más pequeño y cercano al Sol de los ocho planetas del Sistema Solar \n\n" +
                        " - Distancia del Sol = 58 Millones Km | 36 Millones mi | 0,39 AU \n\n - Distancia mínima de la Tierra = 77 Millones Km | 47,8 Millones mi \n\n" +
                        " - 67 Kg | 147 lbs en la Tierra = 25 kg | 55 lbs en Mercurio \n\n - Su rotación es muy lenta por lo que un día de Mercurio = 59 días terrestres (2 meses) \n\n" +
                        " - Un año de Mercurio = 88 días terrestres (3 meses) \n\n - La cara expuesta al Sol alcanza los 427 ºC | 801 ºF mientras que la otra alcanza -173 ºC | -279 ºF \n\n" +
                        " - Su cielo es negro debido a que carece de Atmósfera \n\n - Tiene hielo en sus polos \n\n - Composición: Roca-hierro \n\n" +
                        " - Superficie: 74,8 Millones Km² | 28,9 Millones mi² (0,147 x Tierra) \n\n - Radio: 2440 Km | 1516 mi (0,3829 x Tierra) \n\n" +
                        " - Gravedad: 3,7 m/s² | 12,1 ft/s² \n\n - Periodo: 58,65 días \n\n - Atmósfera: No \n\n" +
                        " - Temperatura: \n\n   Min: -173 ºC | -279 ºF \n\n   Media:  67 ºC |  152 ºF \n\n   Max:  427 ºC |  801 ºF \n\n\n" +
                        " - Imagen de la izquierda: Formación Van Eyck 21/06/2013 (nave espacial MESSENGER) \n\n - Imagen de la derecha: El MESSENGER en Mercurio (Concepto del Artista) 02/03/2011";
                }
                // tamaño 540 puts the right picture at x 540..796 in the 800-wide box, leaving a
                // 4-unit margin, while the left picture always starts at 0. For Mercury, 1430 -
                // 1120 = 310, so at full scroll the pictures span 330..500.
                tamaño = 540;
                arriba = -1120;
                abajo = 1430;
                textura = mercuryPic;
                textura2 = mercuryPic2;
            }
            else if (planet == "insideVenus" && wormhole.system == 0)
            {
                // The title is the same word in both languages, so it is set once before the
                // language test. The Jupiter, Europa, Titan, Gliese and Kepler entries do the
                // same.
                titulo = "VENUS";
                if (language == 0)
                {
                    texto = " - It's the second planet of the solar system and the 6th largest \n\n" +
                        " - Distance from Sun = 108,2 Millions Km | 67,2 Millions mi | 0,72 AU \n\n - Closest distance from Earth = 42 Millions Km | 26 Millions mi \n\n" +
                        " - 67 Kg | 147 lbs on Earth = 61 kg | 134 lbs on Venus \n\n - Its rotation is inverted and very slow so that one Venus day = 243 Earth days (8 months) \n\n" +
                        " - One Venus year = 225 Earth days (7,5 months) \n\n - It's the hottest planet of the solar system because of its greenhouse effect \n\n" +
                        " - Its atmosphere is too dense so that rays never reach the surface \n\n" +
                        " - Earth has approximately 1500 volcanoes. Geologists believe that Venus may have between 100000 and 1 Million or more... \n\n" +
                        " - Maxwell is the tallest mountain with 10,85 km | 6 mi aprox. \n\n - Composition: Rocky-iron \n\n" +
                        " - Surface area: 460 Millions Km² | 178 Millions mi² (0,902 x Earth) \n\n - Radius: 6052 Km | 3760 mi (0,95 x Earth) \n\n" +
                        " - Gravity: 8,87 m/s² | 29,1 ft/s² \n\n - Period: -243,02 days \n\n - Atmosphere: 95% CO2 \n\n - Clouds composition: sulfuric acid \n\n" +
                        " - Temperature: \n\n   Mean: 480 ºC | 896 ºF \n\n\n" +
                        " - Left picture: Image of the Venera 13 landing site, which shows the surface of Venus \n\n" +
                        " - Right picture: Impact craters on the surface of Venus (image reconstructed from radar data)";
                    // English Venus: 1450 - 1140 = 310.
                    arriba = -1140;
                    abajo = 1450;
                }
                else
                {
                    texto = " - Es el segundo planeta del sistema solar y el sexto más grande \n\n" +
                        " - Distancia del Sol = 108,2 Millones Km | 67,2 Millones mi | 0,72 AU \n\n - Distancia mínima de la Tierra = 42 Millones Km | 26 Millones mi \n\n" +
                        " - 67 Kg | 147 lbs en la Tierra = 61 kg | 134 lbs en Venus \n\n - Su rotación es invertida y muy lenta por lo que un día de Venus = 243 días terrestres (8 meses) \n\n" +
                        " - Un año de Venus = 225 días terrestres (7,5 meses) \n\n - Es el planeta más caliente del sistema solar debido a su efecto invernadero \n\n" +
                        " - Su atmóstera es tan densa que los rayos nunca alcanzan a la superficie \n\n" +
                        " - La Tierra tiene apróximadamente unos 1500 volcanes. Los geólogos creen que Venus podría tener entre 100000 y 1 Millón ó más ... \n\n" +
                        " - El Maxwell es la montaña más alta con 10,85 km | 6 mi aprox. \n\n - Composición: Roca-hierro \n\n" +
                        " - Superficie: 460 Millones Km² | 178 Millones mi² (0,902 x Tierra) \n\n - Radio: 6052 Km | 3760 mi (0,95 x Tierra) \n\n" +
                        " - Gravedad: 8,87 m/s² | 29,1 ft/s² \n\n - Periodo: -243,02 días \n\n - Atmósfera: 95% CO2 \n\n - Composición de las nubes: Ácido sulfúrico \n\n" +
                        " - Temperatura: \n\n   Media: 480 ºC | 896 ºF \n\n\n" +
                        " - Imagen de la izquierda: Imagen del lugar de aterrizaje Venera 13, que muestra la superficie de Venus \n\n" +
                        " - Imagen de la derecha: Impacto de cráteres en la superficie de Venus (imagen reconstruida a partir de datos de radar)";
                    // The Spanish text is taller, so both numbers grow by about 50. Here 1500 -
                    // 1191 = 309, which puts the pictures at 329..499 at full scroll.
                    arriba = -1191;
                    abajo = 1500;
                }
                // Only Venus with system 0 reaches this branch. insideVenus with system 1 or 2
                // falls through to the Gliese 176b or Kepler 22b entries below.
                tamaño = 540;
                textura = venusPic;
                textura2 = venusPic2;
            }
            else if (planet == "insideEarth")
            {
                if (language == 0)
                {
                    titulo = "EARTH";
                    texto = " - It's the third planet from the Sun and the 5th Largest \n\n - Distance from Sun = 149,5 Millions Km | 93 Millions mi | 1 AU \n\n" +
                        " - Its age is about 4540 Million years \n\n - Population = 7622 Million of humans (May 2018) \n\n" +
                        " - One Earth day = 23h 56m 4,1s \n\n - One Earth year = 365,26 days \n\n" +
                        " - About 70,8% of the surface is covered by water. The remaining 29.2% consists of several landforms \n\n" +
                        " - The Earth's sky is blue because nitrogen scatters light preferably into blue \n\n" +
                        " - Earth's atmosphere protects us from incoming meteoroids, most of which break up in our atmosphere before they can strike the surface \n\n" +
                        " - Composition: Rocky-iron, water \n\n - Surface area: 510 Millions Km² | 197 Millions mi² \n\n - Radius: 6371 Km | 3959 mi \n\n" +
                        " - Gravity: 9,8 m/s² | 32,04 ft/s² \n\n - Period: 23 h 56 m 4,1 s \n\n - Atmosphere: 78% nitrogen, 21% oxygen \n\n - Clouds composition: Water vapor \n\n" +
                        " - Temperature: \n\n   Min:   -88 ºC | -126 ºF \n\n   Mean: 15 ºC |   59 ºF \n\n   Max:   58 ºC |  136 ºF \n\n\n" +
                        " - Left picture: Populated city \n\n - Right picture: Landscape on Earth";
                    // Earth keeps a layout for each language: English 1439 - 1130 = 309, Spanish
                    // 1470 - 1160 = 310.
                    arriba = -1130;
                    abajo = 1439;
                }
                else
                {
                    titulo = "LA TIERRA";
                    texto = " - Es el tercer planeta desde el Sol y el quinto más grande \n\n - Distancia del Sol = 149,5 Millones de Km | 93 Millones de mi | 1 AU \n\n" +
                        " - Tiene alrededor de 4540 Millones de años de edad \n\n - Población = 7622 Millones de humanos (Mayo 2018) \n\n" +
                        " - Un día de la Tierra = 23h 56m 4,1s \n\n - Un año de la Tierra = 365,26 días \n\n" +
                        " - Sobre el 70,8% de la superficie está cubierta por agua. El 29,2% restante se compone de varias formas de relieve \n\n" +
                        " - El cielo de la Tierra es azul porque el nitrógeno dispersa la luz preferentemente hacia el color azul \n\n" +
                        " - La atmósfera de la Tierra nos protege de los meteoritos, la mayoría de los cuales se rompen en la atmósfera antes de que puedan golpear la superficie \n\n" +
                        " - Composición: Roca-hierro, agua \n\n - Superficie: 510 Millones de Km² | 197 Millones de mi² \n\n - Radio: 6371 Km | 3959 mi \n\n" +
                        " - Gravedad: 9,8 m/s² | 32,04 ft/s² \n\n - Periodo: 23 h 56 m 4,1 s \n\n - Atmósfera: 78% nitrógeno, 21% oxígeno \n\n - Composición de las nubes: Vapor de agua \n\n" +
                        " - Temperatura: \n\n   Min:   -88 ºC | -126 ºF \n\n   Media: 15 ºC |   59 ºF \n\n   Max:   58 ºC |  136 ºF \n\n\n" +
                        " - Imagen de la izquierda: Ciudad poblada \n\n - Imagen de la derecha: Paisaje en la Tierra";
                    arriba = -1160;
                    abajo = 1470;
                }
                tamaño = 540;
                textura = earthPic;
                textura2 = earthPic2;
            }
            else if (planet == "insideMoon")
            {
                if (language == 0)
                {
                    titulo = "MOON";
                    texto = " - Moon is Earth's only natural satellite \n\n - The mean distance between Earth and Moon is about 384400 Km | 234000 mi \n\n" +
                        " - Travel time = 3 days \n\n - Its age is about 4527 Million years \n\n - One Moon day = 27,3 Earth days \n\n" +
                        " - One side permanently faces toward Earth \n\n - Its size is a quarter of the Earth size \n\n - It's the cause of rising tides on earth \n\n" +
                        " - Moon has helped stabilize Earth temperature so that its axis of rotation stays in the same direction \n\n" +
                        " - The moon moves away from the earth 3,8 cm every year \n\n - Its sky is black because it has no atmosphere \n\n - Composition: Rocky \n\n" +
                        " - Surface area: 37,93 Millions Km² | 14,65 Millions mi² \n\n - Radius: 1738 Km | 1080 mi \n\n - Gravity: 1,62 m/s² | 5,33 ft/s² \n\n" +
                        " - Period: 27,32 days \n\n - Atmosphere: None \n\n" +
                        " - Temperature: \n\n   Min: -233 ºC | -387 ºF \n\n   Mean: -53 ºC |  -63 ºF \n\n   Max:  123 ºC |  253 ºF \n\n\n" +
                        " - Left picture: Astronaut Edwin E. Aldrin Jr., walks on the surface of the moon. Neil A. Armstrong took this photograph. 1969/07/20 \n\n" +
                        " - Right picture: Armstrong during the Apollo 11 moonwalk";
                    // Moon: 1490 - 1180 = 310 in English and 1569 - 1259 = 310 in Spanish. The
                    // Spanish text needs 79 more units of height.
                    arriba = -1180;
                    abajo = 1490;
                }
                else
                {
                    titulo = "LA LUNA";
                    texto = " - La Luna es el único satélite natural de la Tierra \n\n - La distancia media entre la Tierra y la Luna es de aproximadamente 384400 Km | 234000 mi \n\n" +
                        " - Tiempo de viaje = 3 días \n\n - Tiene alrededor de 4527 Millones de años de edad \n\n - Un día de la Luna = 27,3 días terrestres \n\n" +
                        " - Una de sus caras mira siempre a la Tierra \n\n - Su tamaño es de un cuarto del tamaño de la Tierra \n\n - Es la causa de la subida de las mareas en la Tierra \n\n" +
                        " - La Luna ha ayudado a estabilizar la temperatura de la Tierra haciendo que su eje de rotación se mantenga siempre en la misma dirección \n\n" +
                        " - La luna se aleja de la tierra 3,8 cm cada año \n\n - Su cielo es negro porque no tiene atmósfera \n\n - Composición: Roca \n\n" +
                        " - Superficie: 37,93 Millones de Km² | 14,65 Millones de mi² \n\n - Radio: 1738 Km | 1080 mi \n\n - Gravedad: 1,62 m/s² | 5,33 ft/s² \n\n" +
                        " - Periodo: 27,32 días \n\n - Atmósfera: No \n\n" +
                        " - Temperatura: \n\n   Min: -233 ºC | -387 ºF \n\n   Media: -53 ºC |  -63 ºF \n\n   Max:  123 ºC |  253 ºF \n\n\n" +
                        " - Imagen de la izquierda: El astronauta Edwin E. Aldrin Jr., camina sobre la superficie de la luna. Neil A. Armstrong tomó esta fotografía. 20/07/1969 \n\n" +
                        " - Imagen de la derecha: Armstrong durante la caminata lunar de Apolo 11";
                    arriba = -1259;
                    abajo = 1569;
                }
                tamaño = 540;
                textura = moonPic;
                textura2 = moonPic2;
            }
            else if (planet == "insideMars")
            {
                if (language == 0)
                {
                    titulo = "MARS";
                    texto = " - It's the fourth planet from the Sun and the second smallest planet in the Solar System \n\n" +
                        " - Distance from Sun = 227,9 Millions Km | 141,6 Millions mi | 1,52 AU \n\n - Closest distance from Earth = 77 Millions Km | 47,8 Millions mi \n\n" +
                        " - Its red color is due to the iron oxide on its surface \n\n - One Mars day = 24,62 Earth hours \n\n - One Mars year = 686,97 Earth days \n\n" +
                        " - Scientists think that the climate on Mars 3500 Million years ago was similar to that of early Earth \n\n - It has ice in its poles \n\n" +
                        " - NASA's Phoenix Mars Lander has detected snow falling from Martian clouds \n\n" +
                        " - Mount Olympus is the tallest volcano in the Solar System with 25 km | 15 mi \n\n - Composition: Rocky-iron \n\n" +
                        " - Surface area: 144,4 Millions Km² | 55,7 Millions mi² \n\n - Radius: 3390 Km | 2106 mi (0,532 x Earth) \n\n" +
                        " - Gravity: 3,71 m/s² | 12,2 ft/s² \n\n - Period: 24 h 37 m 22 s \n\n - Atmosphere: 95% CO2, 3% nitrogen, 1,6% argon \n\n" +
                        " - Temperature: \n\n   Min:  -153 ºC | -243 ºF \n\n   Mean:  -60 ºC |  -76 ºF \n\n   Max:    20 ºC |   68 ºF \n\n\n" +
                        " - Left picture: NASA's Mars Rover Spirit's View Southward from Husband Hill. October 2005 \n\n" +
                        " - Right picture: NASA's Mars Exploration Rover Opportunity shows 'Wdowiak Ridge' 2014/09/17";
                }
                else
                {
                    titulo = "MARTE";
                    texto = " - Es el cuarto planeta desde el Sol y el segundo más pequeño del Sistema Solar \n\n" +
                        " - Distancia del Sol = 227,9 Millones de Km | 141,6 Millones de mi | 1,52 AU \n\n - Distancia mínima de la Tierra = 77 Millones de Km | 47,8 Millones de mi \n\n" +
                        " - Su color rojo se debe al óxido de hierro en su superficie \n\n - Un día de Marte = 24,62 horas terrestres \n\n - Un año de Marte = 686,97 días terrestres \n\n" +
                        " - Los científicos creen que hace 3500 Millones de años el clima en Marte era similar a la de la Tierra primitiva \n\n - Tiene hielo en sus polos \n\n" +
                        " - El 'Phoenix Mars Lander' de la NASA ha detectado nieve cayendo de las nubes marcianas \n\n" +
                        " - El Monte Olympus es el volcán más alto del Sistema Solar con 25 km | 15 mi \n\n - Composición: Roca-hierro \n\n" +
                        " - Superficie: 144,4 Millones de Km² | 55,7 Millones de mi² \n\n - Radio: 3390 Km | 2106 mi (0,532 x Tierra) \n\n" +
                        " - Gravedad: 3,71 m/s² | 12,2 ft/s² \n\n - Periodo: 24 h 37 m 22 s \n\n - Atmósfera: 95% CO2, 3% nitrógeno, 1,6% argón \n\n" +
                        " - Temperatura: \n\n   Min:  -153 ºC | -243 ºF \n\n   Media:  -60 ºC |  -76 ºF \n\n   Max:    20 ºC |   68 ºF \n\n\n" +
                        " - Imagen de la izquierda: Vista hacia el sur desde Husband Hill del Rover Spirit de la NASA. Octubre de 2005 \n\n" +
                        " - Imagen de la derecha: EL explorador de Marte, el Rover Opportunity de la NASA, muestra 'Wdowiak Ridge' 17/09/2014";
                }
                // Mars shares one layout for both languages: 1582 - 1273 = 309.
                tamaño = 540;
                arriba = -1273;
                abajo = 1582;
                textura = marsPic;
                textura2 = marsPic2;
            }
            else if (planet == "insideJupiter")
            {
                titulo = "JUPITER";
                if (language == 0)
                {
                    texto = " - It's the fifth planet from the Sun and the largest planet in the Solar System \n\n" +
                        " - Distance from Sun = 778 Millions Km | 484 Millions mi | 5,2 AU \n\n - One Jupiter day = 9,9 Earth hours \n\n - One Jupiter year = 11,86 Earth years \n\n" +
                        " - 68 Kg | 150 lbs on Earth = 159 kg | 350 lbs on Jupiter \n\n - It's like a small solar system with 67 moons around a gas planet \n\n" +
                        " - Its composition is the same as Sun but does not have enough mass to generate the pressure and temperature needed to create nuclear fusion, that's why it's a planet and not a Sun \n\n" +
                        " - 70% of the mass of all the planets of the solar system fit inside Jupiter \n\n - 1321 Earths could fit inside Jupiter \n\n" +
                        " - Composition: Gas with a rocky core \n\n - Surface area: 61419 Millions Km² | 23714 Millions mi² \n\n - Radius: 71492 Km | 44423 mi (10,973 x Earth) \n\n" +
                        " - Gravity: 24,9 m/s² | 81,3 ft/s² \n\n - Period: 9 h 55 m 30 s \n\n - Atmosphere: 86% hydrogen, 14% helium \n\n - Clouds composition: Ammonia, sulfide and water \n\n" +
                        " - Temperature: \n\n   Min:  -163 ºC | -261 ºF \n\n   Mean: -121 ºC | -186 ºF \n\n   Max:   -75 ºC | -103 ºF \n\n\n" +
                        " - Left picture: As Voyager 1 flew by Jupiter, it captured this photo of the Great Red Spot \n\n" +
                        " - Right picture: How could it be inside Jupiter. (History channel documentary: Jupiter: The Giant Planet) 2007/06/19";
                    // English 1500 - 1190 = 310. The Spanish text below needs 1603 - 1294 = 309.
                    arriba = -1190;
                    abajo = 1500;
                }
                else
                {
                    texto = " - Es el quinto planeta desde el Sol y el planeta más grande del Sistema Solar \n\n" +
                        " - Distancia del Sol = 778 Millones de Km | 484 Millones de mi | 5,2 AU \n\n - Un día de Júpiter = 9,9 horas terrestres\n\n - Un año de Júpiter = 11,86 años terrestres \n\n" +
                        " - 68 Kg | 150 lbs en la Tierra = 159 kg | 350 lbs en Júpiter \n\n - Es como un pequeño sistema solar con 67 lunas alrededor de un planeta gaseoso \n\n" +
                        " - Su composición es la misma del Sol, pero no tiene suficiente masa para generar la presión y la temperatura necesarias para crear la fusión nuclear, es por eso que es un planeta y no un Sol \n\n" +
                        " - 70% de la masa de todos los planetas del sistema solar caben dentro de Júpiter \n\n - 1321 Tierras podrían caber dentro de Júpiter \n\n" +
                        " - Composición: Gas con un núcleo rocoso \n\n - Superficie: 61419 Millones de Km² | 23714 Millones de mi² \n\n - Radio: 71492 Km | 44423 mi (10,973 x Tierra) \n\n" +
                        " - Gravedad: 24,9 m/s² | 81,3 ft/s² \n\n - Periodo: 9 h 55 m 30 s \n\n - Atmósfera: 86% hidrógeno, 14% helio \n\n - Composición de las nubes: Amoníaco, sulfuro y agua \n\n" +
                        " - Temperatura: \n\n   Min:  -163 ºC | -261 ºF \n\n   Media: -121 ºC | -186 ºF \n\n   Max:   -75 ºC | -103 ºF \n\n\n" +
                        " - Imagen de la izquierda: Foto de la Gran Mancha Roja capturada por el Voyager 1 \n\n" +
                        " - Imagen de la derecha: ¿Cómo podría ser dentro de Júpiter? (Documental del canal Historia: Júpiter: El Planeta Gigante) 19/06/2007";
                    arriba = -1294;
                    abajo = 1603;
                }
                tamaño = 540;
                textura = jupiterPic;
                textura2 = jupiterPic2;
            }
            else if (planet == "insideEuropa")
            {
                titulo = "EUROPA";
                if (language == 0)
                {
                    texto = " - Europa is Jupiter's sixth moon \n\n - Like Earth moon, one Europa side permanently faces toward Jupiter \n\n - One Europa day = 3,55 Earth days \n\n" +
                        " - As Europa orbits Jupiter it experiences strong tidal forces that cause Europa to flex and stretch because its orbit is an ellipse. This continuous flexing creates heat, which makes Europa's interior warmer than it would be from the Sun's heat alone. It also causes the long, linear cracks seen in images of its surface \n\n" +
                        " - Scientists think it is probable that Europa has a saltwater ocean beneath a relatively thin icy shell \n\n" +
                        " - Composition: Rocky - Ice - water \n\n - Surface area: 30,6 Millions Km² | 11,8 Millions mi² \n\n - Radius: 1560 Km | 969 mi \n\n" +
                        " - Gravity: 1,32 m/s² | 4,31 ft/s² \n\n - Period: 3,55 d \n\n - Atmosphere: Tenuous oxygen atmosphere \n\n" +
                        " - Temperature: \n\n  Min: -223 ºC | -370 ºF \n\n   Max: -163 ºC | -261 ºF \n\n\n" +
                        " - Picture: Made from images taken by NASA's Galileo spacecraft in the late 1990s";
                    // English 1100 - 790 = 310 and Spanish 1150 - 840 = 310, a difference of 50
                    // between the languages.
                    arriba = -790;
                    abajo = 1100;
                }
                else
                {
                    texto = " - Europa es sexta luna de Júpiter \n\n - Al igual que la Luna de la Tierra, una de sus caras mira siempre hacia Júpiter \n\n - Un día de Europa = 3,55 días terrestres \n\n" +
                        " - Dado que Europa orbita Júpiter, experimenta fuertes fuerzas de marea que hacen que se flexione y estire debido a que su órbita es elíptica. Esta flexión continua genera calor, lo que hace que el interior de Europa más caliente de lo que es solo por el calor del Sol. También es la causa de las largas grietas, lineales observadas en imágenes de su superficie \n\n" +
                        " - Los científicos creen que es probable que Europa tenga un océano de agua salada debajo de su relativamente delgada capa de hielo \n\n" +
                        " - Composición: Roca -Hielo - Agua \n\n - Superficie: 30,6 Millones de Km² | 11,8 Millones de mi² \n\n - Radio: 1560 Km | 969 mi \n\n" +
                        " - Gravedad: 1,32 m/s² | 4,31 ft/s² \n\n - Periodo: 3,55 d \n\n - Atmósfera: Tenue atmósfera de oxígeno \n\n" +
                        " - Temperatura: \n\n  Min: -223 ºC | -370 ºF \n\n   Max: -163 ºC | -261 ºF \n\n\n" +
                        " - Imagen: Realizada a partir de imágenes tomadas por la nave espacial Galileo de la NASA a finales de 1990";
                    arriba = -840;
                    abajo = 1150;
                }
                // The single Europa picture is centred like the Sun's. insideEuropa is also named
                // in the test that leaves out the second button.
                tamaño = 272;
                textura = europaPic;
            }
            else if (planet == "insideSaturn")
            {
                if (language == 0)
                {
                    titulo = "SATURN";
                    texto = " - It's the sixth planet from the Sun and the 2nd largest planet in the Solar System \n\n" +
                        " - Distance from Sun = 1433 Millions Km | 890 Millions mi | 9,5 AU \n\n - Its age is about 4500 Million years \n\n" +
                        " - One Saturn day = 10,7 Earth hours \n\n - One Saturn year = 29,4 Earth years \n\n - 68 Kg | 149 lbs on Earth = 62 kg | 136 lbs on Saturn \n\n" +
                        " - It has 53 named moons \n\n - 764 x The size of the Earth \n\n" +
                        " - Its icy rings rotate at 64300 Km/h | 39954 mi/h and they are composed mainly by ice \n\n" +
                        " - Its lightnings can be one million times more powerful than lightning on Earth \n\n - The winds on Saturn can reach up to 1600 Km/h | 994 mi/h \n\n" +
                        " - Composition: Gas with a rocky core \n\n - Surface area: 42700 Millions Km² | 16487 Millions mi² \n\n - Radius: 54364 Km | 33780 mi (9,14 x Earth) \n\n" +
                        " - Gravity: 10,44 m/s² 34,3 ft/s² \n\n - Period: 10 h 34 m \n\n - Atmosphere: 96% hydrogen, 3% helium \n\n - Clouds composition: Ammonia \n\n" +
                        " - Temperature at 1 bar: \n\n   Mean: -139 ºC | -218 ºF \n\n\n" +
                        " - Left picture: This true color picture was assembled from Voyager 2 Saturn images obtained from a distance of 21 million kilometers (13 million miles) on the spacecraft's approach trajectory 1998/08/04 \n\n" +
                        " - Right picture: How could it be inside Saturn. (History channel documentary: Saturn: Lord of the Rings) 2007/07/24";
                    // English 1500 - 1190 = 310, Spanish 1577 - 1267 = 310.
                    arriba = -1190;
                    abajo = 1500;
                }
                else
                {
                    titulo = "SATURNO";
                    texto = " - Es el sexto planeta desde el Sol y el segundo planeta más grande del Sistema Solar \n\n" +
                        " - Distancia del Sol = 1433 Millones de Km | 890 Millones de mi | 9,5 AU \n\n - Tiene alrededor de 4500 Millones de años de edad \n\n" +
                        " - Un día de Saturno = 10,7 horas terrestres\n\n - Un año de Saturno = 29,4 años terrestres \n\n - 68 Kg | 149 lbs en la Tierra = 62 kg | 136 lbs en Saturno \n\n" +
                        " - Tiene 53 lunas conocidas \n\n - Tiene 764 veces el tamaño de la Tierra \n\n" +
                        " - Sus anillos helados giran a 64300 Km/h | 39954 mi/h y están compuestos principalmente por hielo \n\n" +
                        " - Sus relámpagos pueden ser un millón de veces más potentes que los de la Tierra \n\n - Los vientos en Saturno pueden alcanzar hasta 1600 Km/h | 994 mi/h \n\n" +
                        " - Composición: Gas con un núcleo rocoso \n\n - Superficie: 42700 Millones de Km² | 16487 Millones de mi² \n\n - Radio: 54364 Km | 33780 mi (9,14 x Tierra) \n\n" +
                        " - Gravedad: 10,44 m/s² 34,3 ft/s² \n\n - Periodo: 10 h 34 m \n\n - Atmósfera: 96% hidrógeno, 3% helio \n\n - Composición de las nubes: Amoníaco \n\n" +
                        " - Temperatura a 1 bar: \n\n   Media: -139 ºC | -218 ºF \n\n\n" +
                        " - Imagen de la izquierda: Esta imagen a color fue hecha desde el Voyager 2 a una distancia de 21 millones de kilómetros (13 millones de millas) en la trayectoria de aproximación de la nave 04/08/1998 \n\n" +
                        " - Imagen de la derecha: ¿Cómo podría ser dentro de Saturno? (Documental del canal Historia:: Saturno: El Señor de los Anillos) 24/07/2007";
                    arriba = -1267;
                    abajo = 1577;
                }
                tamaño = 540;
                textura = saturnPic;
                textura2 = saturnPic2;
            }
            else if (planet == "insideEnceladus")
            {
                if (language == 0)
                {
                    titulo = "ENCELADUS";
                    texto = " - Enceladus is the sixth-largest moon of Saturn \n\n - It's only one-seventh the diameter of Earth's Moon \n\n" +
                        " - In 2005 huge water-rich Geysers were discovered in south pole \n\n - Those Geysers  are the main source of particles for Saturn the E ring \n\n" +
                        " - Some of the water vapor falls back as 'snow' \n\n - Composition: Rocky-ice \n\n - Surface area: 798648 Km² | 308360 mi² \n\n" +
                        " - Radius: 252 Km | 157 mi \n\n - Gravity: 0,113 m/s² | 0,37 ft/s² \n\n - Period: Synchronous with Saturn \n\n - Atmosphere: None \n\n" +
                        " - Temperature: \n\n   Min:  -240 ºC | -400 ºF \n\n   Mean: -198 ºC | -325 ºF \n\n   Max:  -128 ºC | -199 ºF \n\n\n" +
                        " - Left picture: NASA's Cassini Flyby Shows Enceladus Venting \n\n" +
                        " - Right picture: How could it be inside Enceladus. (History channel documentary: Saturn: Lord of the Rings) 2007/07/24";
                    // English 1100 - 790 = 310, Spanish 1204 - 894 = 310. The entry keeps two
                    // pictures despite its short text.
                    arriba = -790;
                    abajo = 1100;
                }
                else
                {
                    titulo = "ENCELADO";
                    texto = " - Encelado es la sexta luna más grande de Saturno \n\n - Tiene sólo una séptima parte del diámetro de la Luna de la Tierra \n\n" +
                        " - En 2005 fueron descubiertos enormes géiseres ricos en agua en el polo sur \n\n - Estos géiseres son la principal fuente de partículas del anillo E de Saturno \n\n" +
                        " - Parte del vapor de agua cae como 'nieve' \n\n - Composición: Roca-hielo \n\n - Superficie: 798648 Km² | 308360 mi² \n\n" +
                        " - Radio: 252 Km | 157 mi \n\n - Gravedad: 0,113 m/s² | 0,37 ft/s² \n\n - Periodo: Síncrono con Saturno \n\n - Atmósfera: No \n\n" +
                        " - Temperatura: \n\n   Min:  -240 ºC | -400 ºF \n\n   Media: -198 ºC | -325 ºF \n\n   Max:  -128 ºC | -199 ºF \n\n\n" +
                        " - Imagen de la izquierda: El sobrevuelo de la sonda Cassini de la NASA muestra los géiseres de Encelado \n\n" +
                        " - Imagen de la derecha: ¿Cómo podría ser dentro de Encelado? (Documental del canal Historia:: Saturno: El Señor de los Anillos) 24/07/2007";
                    arriba = -894;
                    abajo = 1204;
                }
                tamaño = 540;
                textura = enceladusPic;
                textura2 = enceladusPic2;
            }
            else if (planet == "insideTitan")
            {
                titulo = "TITAN";
                if (language == 0)
                {
                    texto = " - Titan is the largest moon of Saturn \n\n - Like Earth moon, one Titan side permanently faces toward Saturn \n\n - One Titan day = 16 Earth days \n\n" +
                        " - Titan has been called the most earthlike world in the solar system because it has lakes, seas and flowing rivers on its surface, although the liquid is methane (CH4) and ethane (C2H6) instead of water. \n\n" +
                        " - Titan has been visited by two spacecraft and one surface lander. Voyager 2 made the first flyby of Titan in 1980. The Cassini spacecraft has made scores of flybys of Titan since 2004. The Huygens probe, carried to Saturn by Cassini, parachuted to the surface in 2005. \n\n" +
                        " - Composition: Rocky \n\n - Surface area: 83,3 Millions Km² | 32,2 Millions mi² \n\n - Radius: 2575 Km | 1600 mi \n\n" +
                        " - Gravity: 1,35 m/s² | 4,44 ft/s² \n\n - Period: 15,95 d \n\n - Atmosphere: 98,4% nitrogen, 1,4% methane, 0,2% hydrogen \n\n" +
                        " - Clouds composition: Probably composed of methane, ethane \n\n - Temperature at 1 bar: \n\n  Mean: -179 ºC | -290 ºF \n\n\n" +
                        " - Left picture: A View from Huygens before landing on Titan. 2005/01/14 \n\n - Right picture: Titan's Surface taken by Huygens probe. 2005/01/14";
                    // English 1160 - 850 = 310, Spanish 1323 - 1013 = 310.
                    arriba = -850;
                    abajo = 1160;
                }
                else
                {
                    texto = " - Titán es la luna más grande de Saturno \n\n - Al igual que la Luna de la Tierra, una de sus caras mira siempre hacia Saturno \n\n - Un día de Titan = 16 días terrestres \n\n" +
                        " - A Titan se le conoce como el mundo más parecido a la Tierra en el sistema solar, debido a que cuenta con lagos, mares y ríos que fluyen en su superficie, aunque el líquido es metano (CH4) y etano (C2H6) en lugar de agua \n\n" +
                        " - Titan ha sido visitada por dos naves y un módulo de aterrizaje. La Voyager 2 realizó el primer sobrevuelo de Titán en 1980. La nave espacial Cassini ha hecho decenas de sobrevuelos de Titán desde 2004. La sonda Huygens, llevada a Saturno por Cassini, aterrizó en su superficie con paracaídas en 2005 \n\n" +
                        " - Composición: Roca \n\n - Superficie: 83,3 Millones de Km² | 32,2 Millones de mi² \n\n - Radio: 2575 Km | 1600 mi \n\n" +
                        " - Gravedad: 1,35 m/s² | 4,44 ft/s² \n\n - Periodo: 15,95 d \n\n - Atmósfera: 98,4% nitrógeno, 1,4% metano, 0,2% hidrógeno \n\n" +
                        " - Composición de las nubes: Probablemente compuestas de metano, etano \n\n - Temperatura a 1 bar: \n\n  Media: -179 ºC | -290 ºF \n\n\n" +
                        " - Imagen de la izquierda: Una vista desde Huygens antes de aterrizar en Titán. 14/01/2005 \n\n - Imagen de la derecha: Superficie de Titán tomada por la sonda Huygens. 14/01/2005";
                    arriba = -1013;
                    abajo = 1323;
                }
                tamaño = 540;
                textura = titanPic;
                textura2 = titanPic2;
            }
            else if (planet == "insideUranus")
            {
                // Uranus and Neptune set tamaño and both textures inside each language branch,
                // because the right picture changes with the language.
                if (language == 0)
                {
                    titulo = "URANUS";
                    texto = " - Uranus is the seventh planet from the sun \n\n - Distance from Sun = 2870 Millions km | 1784 Millions mi | 19,19 AU \n\n" +
                        " - It has 27 named moons \n\n - One Uranus day = 17,24 Earth hours \n\n - One Uranus year = 84 Earth years \n\n" +
                        " - Uranus is an ice giant. Most (80% or more) of the planet's mass is made up of a hot dense fluid of 'icy' materials – water (H2O), methane (CH4) and ammonia (NH3) above a small rocky core \n\n" +
                        " - It has faint rings. The inner rings are narrow and dark and the outer rings are brightly colored \n\n" +
                        " - Voyager 2 is the only spacecraft to have visited Uranus \n\n - Like Venus, Uranus has a retrograde rotation (east to west) \n\n" +
                        " - Composition: Gas, ice, water and rocky core \n\n - Surface area: 8083 Millions Km² | 3121 Millions mi² s\n\n" +
                        " - Radius: 25362 Km | 15759 mi (3,98 x Earth) \n\n - Gravity: 8,87 m/s² | 29,1 ft/s² \n\n - Period: -17,24 hours (retrograde) \n\n" +
                        " - Atmosphere: Hydrogen, helium, methane \n\n - Temperature: \n\n   Mean: -216 ºC | -357 ºF \n\n\n" +
                        " - Left picture: NASA's Voyager 2 spacecraft flew closely past distant Uranus, the seventh planet from the sun, in January 1986 \n\n" +
                        " - Right picture: Uranus' Interior by Nasa";
                    tamaño = 540;
                    // English 1290 - 980 = 310. The Spanish branch below uses 1393 - 1084 = 309.
                    arriba = -980;
                    abajo = 1290;
                    textura = uranusPic;
                    textura2 = uranusPic2;
                }
                else
                {
                    titulo = "URANO";
                    texto = " - Urano es el séptimo planeta del Sistema Solar \n\n - Distancia del Sol = 2870 Millones de km | 1784 Millones de mi | 19,19 AU \n\n" +
                        " - Tiene 27 lunas con nombre \n\n - Un día de Urano = 17,24 horas terrestres \n\n - Un año de Urano = 84 años terrestres \n\n" +
                        " - Urano es un gigante de hielo. La mayor parte (80% o más) de la masa del planeta se compone de un denso fluído caliente de materiales 'helados' - agua (H2O), metano (CH4) y amoníaco (NH3) por encima de un pequeño núcleo rocoso \n\n" +
                        " - Tiene anillos débiles. Los anillos interiores son estrechos y oscuros y los anillos exteriores son de color brillante \n\n" +
                        " - La Voyager 2 es la única nave espacial que ha visitado Urano \n\n - Al igual que Venus, Urano tiene una rotación retrógrada (de este a oeste) \n\n" +
                        " - Composición: Gas, hielo, agua y un núcleo rocoso \n\n - Superficie: 8083 Millones de Km² | 3121 Millones de mi² \n\n" +
                        " - Radio: 25362 Km | 15759 mi (3,98 x Tierra) \n\n - Gravedad: 8,87 m/s² | 29,1 ft/s² \n\n - Periodo: -17,24 horas (retrógrado) \n\n" +
                        " - Atmósfera: Hidrógeno, helio, metano \n\n - Temperatura: \n\n   Media: -216 ºC | -357 ºF \n\n\n" +
                        " - Imagen de la izquierda: La nave espacial Voyager 2 de la NASA voló a corta distancia de Urano, el séptimo planeta desde el Sol, en enero de 1986 \n\n" +
                        " - Imagen de la derecha: El interior de Urano, por la Nasa";
                    tamaño = 540;
                    arriba = -1084;
                    abajo = 1393;
                    textura = uranusPicEsp;
                    textura2 = uranusPic2;
                }
            }
            else if (planet == "insideNeptune")
            {
                if (language == 0)
                {
                    titulo = "NEPTUNE";
                    texto = " - Neptune is the eighth planet from the sun \n\n - Distance from Sun = 2498 Millions km | 2771 Millions mi | 30,7 AU \n\n" +
                        " - It has 13 confirmed moons and 1 more awaiting official confirmation of discovery \n\n" +
                        " - One Neptune day = 16,11 Earth hours \n\n - One Neptune year = 165 Earth years \n\n" +
                        " - Neptune is a sister ice giant to Uranus. Neptune is mostly made of a very thick, very hot combination of water (H2O), ammonia (NH3), and methane (CH4) over a possible heavier, approximately Earth-sized, solid core \n\n" +
                        " - It has six rings \n\n - Voyager 2 is the only spacecraft to have visited Neptune \n\n" +
                        " - Composition: Gas, Ice, Water and rocky core \n\n - Surface area: 7618 Millions Km² | 2941 Millions mi² \n\n" +
                        " - Radius: 24622 Km | 15299 mi (3,86 x Earth) \n\n - Gravity: 11,15 m/s² | 36,6 ft/s² \n\n - Period: 16,11 hours (retrograde) \n\n" +
                        " - Atmosphere: Hydrogen, Helium, Methane \n\n - Temperature: \n\n   Mean: -214 ºC | -353 ºF \n\n\n" +
                        " - Left picture: This picture was taken through the green and orange filters on the Voyager 2 narrow angle camera (1989/08/21) \n\n" +
                        " - Right picture: Neptune's Interior by Nasa";
                    tamaño = 540;
                    // English Neptune shares the Uranus numbers, 1290 - 980 = 310. Spanish uses
                    // 1305 - 995 = 310.
                    arriba = -980;
                    abajo = 1290;
                    textura = neptunePic;
                    textura2 = neptunePic2;
                }
                else
                {
                    titulo = "NEPTUNO";
                    texto = " - Neptuno es el octavo planeta del sistema solar \n\n - Distancia del Sol = 2498 Millones de km | 2771 Millones de mi | 30,7 AU \n\n" +
                        " - Tiene 13 lunas confirmadas y 1 más a la espera de la confirmación oficial del descubrimiento \n\n" +
                        " - Un día de Neptuno = 16,11 horas terrestres \n\n - Un año de Neptuno = 165 años terrestres \n\n" +
                        " - Neptuno es la hermana de Urano, un gigante de hielo. Está compuesto principalmente de una combinación muy gruesa y caliente de agua (H2O), amoníaco (NH3) y metano (CH4) sobre un posible núcleo sólido más pesado, aproximadamente del tamaño de la Tierra \n\n" +
                        " - Cuenta con seis anillos \n\n - La Voyager 2 es la única nave espacial que ha visitado Neptuno \n\n" +
                        " - Composición: Gas, hielo, agua y un núcleo rocoso \n\n - Superficie: 7618 Millones de Km² | 2941 Millones de mi² \n\n" +
                        " - Radio: 24622 Km | 15299 mi (3,86 x Tierra) \n\n - Gravedad: 11,15 m/s² | 36,6 ft/s² \n\n - Periodo: 16,11 horas (retrógrado) \n\n" +
                        " - Atmósfera: Hidrógeno, helio, metano \n\n - Temperatura: \n\n   Media: -214 ºC | -353 ºF \n\n\n" +
                        " - Imagen de la izquierda: Esta foto fue tomada a través de los filtros verdes y naranjas en la cámara de ángulo estrecho de la nave Voyager 2 (21/08/1989) \n\n" +
                        " - Imagen de la derecha: El interior de Neptuno, por la Nasa";
                    tamaño = 540;
                    arriba = -995;
                    abajo = 1305;
                    textura = neptunePicEsp;
                    textura2 = neptunePic2;
                }
            }

            // SISTEMA GLIESE 176 //

            else if (planet == "sun" && wormhole.system == 1)
            {
                titulo = "GLIESE 176";
                // Without braces, the if and the else each take one statement, the text
                // assignment, while the rest of the branch applies to both languages.
                if (language == 0)
                    texto = " - Gliese 176 (also called HD285968) is a red dwarf star 30,7 light years away in the constellation of Taurus \n\n" +
                        " - It has half the mass of our Sun \n\n - Radius: 397500 Km | 246995 mi (0,53 X Sun) \n\n" +
                        " - Temperature: \n\n   Surface: 3072 ºC |  5563 ºF \n\n\n - Picture: Red draft (Artist's Concept)";
                else
                    texto = " - Gliese 176 (también llamada HD285968) es una estrella enana roja que se encuentra a 30,7 años luz de distancia en la constelación de Tauro \n\n" +
                        " - Tiene la mitad de la masa de nuestro sol \n\n - Radio: 397500 Km | 246995 mi (0,53 X Sol) \n\n" +
                        " - Temperatura: \n\n   Superficie: 3072 ºC |  5563 ºF \n\n\n - Imagen: Enana roja (Concepto del artista)";
                tamaño = 272;
                // This is the shortest text: 427 - 117.5 = 309.5, so scroll stops at -117.5 and
                // the picture's top lands at 20 + 427 - 117.5 = 329.5. arriba is a float, so half
                // units are allowed.
                arriba = -117.5f;
                abajo = 427;
                textura = gliese176Pic;
                scriptWarning.start = false;
            }
            else if (planet == "insideVenus" && wormhole.system == 1 || planet == "insideGliese")
            {
                // Reached either in the insideGliese scene or at insideVenus in system 1. Both
                // show the same text and picture.
                titulo = "GLIESE 176b";
                if (language == 0)
                    texto = " - It's a super-Earth exoplanet 30,7 light years away in the constellation of Taurus \n\n" +
                        " - The planet orbit is very close to its parent red dwarf star Gliese 176 (also called HD285968) \n\n" +
                        " - Discovery date: September 7, 2007 \n\n - One Gliese 176b year = 8,78 Earth days \n\n" +
                        " - Distance from its star: 9,87 Millions Km | 6,14 Millions mi | 0,066 UA \n\n - Mass: 8,4 X Earth (super-Earth) \n\n" +
                        " - Temperature: \n\n   Surface: 177 ºC |  351 ºF \n\n\n - Picture: An artist's rendition of Gliese 176 b (May 2015)";
                else
                    texto = " - Es un exo-planeta super-Tierra que se encuentra a 30,7 años luz de distancia en la constelación de Tauro \n\n" +
                        " La órbita del planeta está muy cerca a su estrella Gliese 176, una enana roja (también llamada HD285968) \n\n" +
                        " - Fecha del descubrimiento: 7 de Septiembre de 2007 \n\n - Un año en Gliese 176b = 8,78 días terrestres \n\n" +
                        " - Distancia desde su estrella: 9,87 Millones de Km | 6,14 Millones de mi | 0,066 UA \n\n - Masa: 8,4 X Tierra (Super-Tierra) \n\n" +
                        " - Temperatura: \n\n   Superficie: 177 ºC |  351 ºF \n\n\n - Imagen: La interpretación de un artista de Gliese 176b";
                tamaño = 272;
                // Both languages: 638 - 327 = 311.
                arriba = -327;
                abajo = 638;
                textura = gliese176bPic;
                scriptWarning.start = false;
            }

            // SISTEMA KEPLER 22 //

            else if (planet == "insideVenus" && wormhole.system == 2 || planet == "insideKepler22b")
            {
                titulo = "KEPLER 22b";
                if (language == 0)
                {
                    texto = " - It was discovered by NASA's Kepler Mission in December 5, 2011 \n\n" +
                        " - It's the first planet in the ''habitable zone'', the region where liquid water could exist on a planet's surface \n\n" +
                        " - The planet is about 2.4 times the radius of Earth \n\n" +
                        " - Scientists don't yet know if Kepler-22b has a predominantly rocky, gaseous or liquid composition, but its discovery is a step closer to finding Earth-like planets \n\n" +
                        " - Kepler-22b is located 600 light-years away. While the planet is larger than Earth, its orbit of 290 days around a sun-like star resembles that of our world  \n\n" +
                        " - The planet's host star belongs to the same class as our sun, called G-type, although it is slightly smaller and cooler \n\n" +
                        " - Composition: Rocky-iron \n\n - Radius: 14.972Km | 9.301mi \n\n - Gravity: 36.06m/s² \n\n - Period: 289,86 days \n\n - Atmosphere: Hydrogen \n\n" +
                        " - Temperature: \n\n   Mean: 37 ºC | 99 ºF \n\n\n - Picture: How coul it be Kepler 22b?";
                    // English 1040 - 729 = 311, Spanish 1190 - 879 = 311.
                    arriba = -729;
                    abajo = 1040;
                }
                else
                {
                    texto = " - Fue descubierto por la misión Kepler de la Nasa el 5 de Diciembre de 2011 \n\n" +
                        " - Es el primer planeta en la ''Zona habitable'', la región donde es posible que exista agua en estado liquido en la superficie de un planeta \n\n" +
                        " - El planeta tiene alrededor de 2.4 veces el radio de la Tierra \n\n" +
                        " - Los científicos aun no saben si Kepler-22b tiene una composición predominantemente rocosa, gaseosa o líquida pero su descubrimiento es un gran paso para encontrar planetas parecidos a la tierra \n\n" +
                        " - Kepler-22b está localizado a 600 años luz de distancia de la tierra \n\n" +
                        " - El planeta es más grande que la Tierra y su órbita de 290 días alrededor de una estrella parecida al sol se asemeja a la de nuestro mundo \n\n" +
                        " La estrella caliente del planeta pertenece a la misma clase que nuestro sol que es del tipo G aunque es ligeramente más pequeña y fría \n\n" +
                        " Composición: Roca-Hierro \n\n - Radio: 14.972Km | 9.301mi \n\n - Gravedad: 36.06m/s² \n\n - Periodo: 289,86 dias \n\n - Atmósfera: Hidrógeno \n\n" +
                        " - Temperatura: \n\n   Promedio: 37 ºC | 99 ºF \n\n\n - Imagen: ¿Cómo podria ser Kepler 22b?";
                    arriba = -879;
                    abajo = 1190;
                }
                // tamaño 272 and no textura2: Kepler 22b is a single-picture entry, and the
                // second-button test leaves it out under both of its names.
                tamaño = 272;
                textura = kepler22bPic;
                scriptWarning.start = false;
            }
            else if (planet == "sun" && wormhole.system == 2)
            {
                // The name sun in system 2 shows the star Kepler 22. This branch comes after the
                // Kepler 22b one, but their conditions can never both hold, so the order between
                // them does not matter.
                titulo = "KEPLER 22";
                if (language == 0)
                {
                    texto = " - It's a star in the northern constellation of Cygnus, the swan, that is orbited by a planet (Kepler-22b) found to be unequivocally within the star's habitable zone \n\n" +
                        " - With an apparent visual magnitude of 11.7, this star is too faint to be seen with the naked eye. It can be viewed with a telescope having an aperture of at least 4 in (10 cm) \n\n" +
                        " - The estimated distance to Kepler-22 is 620 light-years (190 parsecs) \n\n" +
                        " - Kepler-22 is slightly smaller and cooler than the Sun, with a lower abundance of elements having more mass than helium \n\n" +
                        " - It has a spectral type of G5V, while the luminosity class remains undetermined. This star is radiating 79% of the Sun's luminosity from its outer atmosphere at an effective temperature of 5,518 ºK, giving it the yellow-hued glow of a G-type star \n\n" +
                        " - Age: 9.900M years \n\n - Temperature: \n\n   Surface: 5.245 ºC |  10.000 ºF \n\n\n" +
                        " - Picture: Comparison between Kepler 22 and our Solar system";
                    // English 792 - 481 = 311, Spanish 882 - 571 = 311.
                    arriba = -481;
                    abajo = 792;
                }
                else
                {
                    texto = " - Es una estrella enana amarilla de la constelación septentrional del Cisne. La estrella está orbitada por un planeta (Kepler-22b) situado de forma inequívoca en su zona habitable \n\n" +
                        " - Con una magnitud visual aparente de 11.7, esta estrella es demasiado débil para ser distinguida a simple vista. Puede ser vista con un telescopio con una apertura de malla de al menos 4 pulgadas (10 cm) \n\n" +
                        " - La distancia estimada desde el Sol a Kepler-22 es de 620 años luz (190 parsecs) \n\n" +
                        " - Kepler-22 es ligeramente más pequeña y fría que el Sol, con una menor abundancia de elementos de mayor masa que el helio \n\n" +
                        " - Tiene un tipo espectral G5, mientras que la clase de luminosidad sigue siendo indeterminada.3 Esta estrella tiene una irradiación equivalente al 79% de la luminosidad del Sol a partir de su atmósfera exterior a una temperatura efectiva de 5.518 ºK, y da el resplandor amarillo de tonos de una estrella de tipo G \n\n" +
                        " - Edad: 9.900M años \n\n - Temperatura: \n\n   Surperficie: 5.538 ºC |  9.473 ºF \n\n\n" +
                        " - Imagen: Comparacion entre Kepler 22 y nuestro sistema solar";
                    arriba = -571;
                    abajo = 882;
                }
                tamaño = 272;
                textura = kepler22Pic;
                scriptWarning.start = false;
            }

            // AGUJERO DE GUSANO // 
            else if (planet == "wormhole")
            {
                // The wormhole and black hole entries have no wormhole.system test. They set every
                // value inside each language branch, with the same pictures in both.
                if (language == 0)
                {
                    titulo = "WORM HOLE";
                    texto = " - A wormhole or Einstein-Rosen Bridge is a hypothetical topological feature that would fundamentally be a shortcut connecting two separate points in spacetime. \n\n" +
                        " - A wormhole, in theory, might be able to connect extremely far distances such as a billion light years or more, short distances such as a few feet, different universes, and different points in time. A wormhole is much like a tunnel with two ends, each at separate points in spacetime. \n\n" +
                        " - For a simplified notion of a wormhole, space can be visualized as a two-dimensional (2D) surface. In this case, a wormhole would appear as a hole in that surface, lead into a 3D tube (the inside surface of a cylinder), then re-emerge at another location on the 2D surface with a hole similar to the entrance. An actual wormhole would be analogous to this, but with the spatial dimensions raised by one. For example, instead of circular holes on a 2D plane, the entry and exit points could be visualized as spheres in 3D space. \n\n\n" +
                        " - Left picture: Simple description of how a wormhole works \n\n - Right picture: Interstellar film Wormhole";
                    tamaño = 540;
                    // English 723 - 413 = 310, Spanish 822 - 514 = 308.
                    arriba = -413;
                    abajo = 723;
                    textura = wormholePic;
                    textura2 = wormholePic2;
                }
                else
                {
                    titulo = "AGUJERO DE GUSANO";
                    texto = " - Un agujero de gusano o Puente de Einstein-Rosen es una característica topológica hipotética que consiste fundamentalmente en un acceso directo que conecta dos puntos separados en el espacio-tiempo. \n\n" +
                        " - Un agujero de gusano, en teoría, podría ser capaz de conectar distancias muy lejanas, como de mil millones de años luz o más, en distancias cortas como un par de pies, universos diferentes y diferentes puntos en el tiempo. Es muy parecido a un túnel con dos extremos, cada uno en puntos separados en el espacio-tiempo. \n\n" +
                        " - Para una noción simplificada de un agujero de gusano, el espacio puede ser visualizado como una superficie de dos dimensiones (2D). En este caso, un agujero de gusano aparecería como un agujero en esa superficie, el cual conduce por un tubo 3D (superficie interior de un cilindro) y a continuación emerge en otro lugar de la superficie 2D con un agujero similar a la entrada. Un agujero de gusano real sería análogo a esto, pero con las dimensiones espaciales ,es decir, en lugar de agujeros circulares en un plano 2D, los puntos de entrada y de salida podrían ser visualizados como esferas en el espacio 3D. \n\n\n" +
                        " - Imagen de la izquierda: Descripción simple de cómo funciona un Agujero de gusano \n\n - Imagen de la derecha: Agujero de gusano de la película Interestelar";
                    tamaño = 540;
                    arriba = -514;
                    abajo = 822;
                    textura = wormholePic;
                    textura2 = wormholePic2;
                }
            }

            // AGUJERO NEGRO //
            else if (planet == "blackhole")
            {
                if (language == 0)
                {
                    titulo = "BLACK HOLE";
                    texto = " - A black hole is a region of spacetime exhibiting such strong gravitational effects that nothing—not even particles and electromagnetic radiation such as light—can escape from inside it. \n\n" +
                        " - The theory of general relativity predicts that a sufficiently compact mass can deform spacetime to form a black hole. The boundary of the region from which no escape is possible is called the event horizon. Although the event horizon has an enormous effect on the fate and circumstances of an object crossing it, no locally detectable features appear to be observed. In many ways a black hole acts like an ideal black body, as it reflects no light. Moreover, quantum field theory in curved spacetime predicts that event horizons emit Hawking radiation, with the same spectrum as a black body of a temperature inversely proportional to its mass. \n\n\n" +
                        " - Left picture: Black hole in Galaxy NGC1068. (Artist concept). Source: Nasa, December 17, 2015 \n\n" +
                        " - Right picture: This artist's concept illustrates a supermassive black hole with millions to billions times the mass of our sun. Image credit: NASA/JPL-Caltech July 31, 2015 Editor: Jordan Ellery";
                    tamaño = 540;
                    // English 680 - 370 = 310, Spanish 673 - 364 = 309. This is the only entry
                    // whose Spanish numbers are smaller than its English ones.
                    arriba = -370;
                    abajo = 680;
                    textura = blackholePic;
                    textura2 = blackholePic2;
                }
                else
                {
                    titulo = "AGUJERO NEGRO";
                    texto = " - Un agujero negro es una región finita del espacio en cuyo interior existe una concentración de masa lo suficientemente elevada como para generar un campo gravitatorio tal que ninguna partícula material, ni siquiera la luz, puede escapar de ella. \n\n" +
                        " - La gravedad de un agujero negro, o «curvatura del espacio-tiempo», provoca una singularidad envuelta por una superficie cerrada, llamada horizonte de sucesos. Esto es previsto por las ecuaciones del campo de Einstein. El horizonte de sucesos separa la región del agujero negro del resto del universo y es la superficie límite del espacio a partir de la cual ninguna partícula puede salir, incluyendo los fotones. Dicha curvatura es estudiada por la relatividad general, la que predijo la existencia de los agujeros negros y fue su primer indicio. \n\n\n" +
                        " - Imagen de la izquierda: gujero negro en la Galaxia NGC1068. (Concepto del artista). Fuente: Nasa, 17 de Diciembre de 2015 \n\n" +
                        " - Imagen de la derecha: El concepto de este artista ilustra un agujero negro supermassivo con millones a billones de veces la masa de nuestro sol. Crédito de la imagen: NASA / JPL-Caltech 31 de julio de 2015 Editor: Jordan Ellery";
                    tamaño = 540;
                    arriba = -364;
                    abajo = 673;
                    textura = blackholePic;
                    textura2 = blackholePic2;
                }
            }

            // The clamp runs after the branch has set arriba. It keeps scroll between arriba (text
            // scrolled fully up) and 0 (top of the text). If no branch matched, arriba is still 0
            // and the text cannot scroll.
            if(scroll<arriba)
                scroll = arriba;
            else if(scroll>0)
                scroll = 0;

			// UpperCenter centres the title horizontally in its 800-wide rectangle.
			fontTextura.alignment = TextAnchor.UpperCenter;

			// The title uses size 30 and the text size 26. Each size is set on the skin's label
			// style just before its label, so the order of these lines matters.
			GUI.skin.label.fontSize = 30;

			// The title is drawn outside the group, in the scaled screen space. Its 50-high
			// rectangle ends at Screen.height / 2 - 250, where the box begins, so the title sits
			// just above the box.
			GUI.Label (new Rect (Screen.width / 2 - 400, Screen.height / 2 - 300, 800, 50), titulo);

            // GUI.Label reads the style when it is called, so the title already drawn keeps size
            // 30.
            GUI.skin.label.fontSize = 26;

            // The group rectangle is centred on the screen centre, which is also the pivot of the
            // scale. After scaling it covers Screen.width / 2 ± 400s and Screen.height / 2 ± 250s,
            // where s is the scale factor, which is the same area boton tests for drags. Inside
            // the group, coordinates start at its top-left corner and drawing is clipped to 800 by
            // 500, which hides text and pictures that are scrolled out of the box.
            GUI.BeginGroup(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 250, 800, 500));

            // An empty box as the panel background. It is drawn first so that the text and
            // pictures appear on top of it.
            GUI.Box(new Rect(0, 0, 800, 500), string.Empty);

            GUI.contentColor = Color.white;

            // MiddleLeft centres the text vertically inside its abajo-tall rectangle. If abajo is
            // much taller than the text, blank space appears above the first line at scroll 0. If
            // it is shorter, the text runs past the rectangle both above and below.
            fontTextura.alignment = TextAnchor.MiddleLeft;
            	
            // The label's top is scroll and its height is abajo. Text and pictures therefore scroll
            // together, with the pictures 20 units below the label's bottom.
            GUI.Label(new Rect(2, scroll, 800, abajo),texto);

            // While ampliar is false the right picture is a button that enlarges it. While it is
            // true the picture is drawn as a plain texture over the whole box, which is not
            // clickable. The enlarged view is then left by a drag, by closing the panel, or by the
            // d key in the editor.
            if (!ampliar)
            {
                // The picture row sits at y = 20 + abajo + scroll. For the Sun at scroll 0 that is
                // 20 + 960 = 980, far below the 500-high box and clipped. The row comes into view
                // only as the text scrolls.
                if (GUI.Button(new Rect(tamaño, 20 + abajo+scroll, 256, 170), textura))
                    ampliar = true;
            }
            else
                GUI.DrawTexture(new Rect(0, 0, 800, 500), textura);

            // A second picture is drawn only for two-picture entries. The test names every
            // single-picture entry: any sun (the Sun, Gliese 176, Kepler 22), insideEuropa, and
            // Gliese 176b and Kepler 22b under both of their names. A new single-picture entry
            // must be added here too, or its null textura2 is passed to GUI.Button.
            if (!ampliar && planet != "sun" && planet!="insideEuropa" && !(planet=="insideVenus" && wormhole.system==1) && planet!="insideGliese" && !(planet == "insideVenus" && wormhole.system == 2) && planet != "insideKepler22b" )
            {
                // ampliar2 is checked only when ampliar is false, so an enlarged right picture
                // always fills the box alone.
                if (!ampliar2)
                {
                    // The left picture sits at x = 0, in the same row as the right one.
                    if (GUI.Button(new Rect(0, 20 + abajo+scroll, 256, 170), textura2))
                        ampliar2 = true;
                }
                else
                    GUI.DrawTexture(new Rect(0, 0, 800, 500), textura2);
            }

			// Closes the group opened above. BeginGroup and EndGroup must pair within the same
			// OnGUI call.
			GUI.EndGroup ();

        }
	}

	/// <summary>
	/// Keyboard controls for the Windows editor, called from Update before the pause check. i
	/// toggles the panel in the same way as a tap on the button, w and s scroll, and d and a toggle
	/// the enlarged right and left pictures.
	/// </summary>
	public void controlPC () {

		// i works only while the button is visible, as judged by info.enabled on the last frame
		// that set it.
		if (Input.GetKeyDown ("i") && info.enabled) {
			mostrar = !mostrar;
			if (mostrar) {
				scriptPlayer.block2 = true;
				scriptEnemigo.pause = true;
			} else {
				scriptPlayer.block2 = false;
				scriptEnemigo.pause = false;
                ampliar = false;
                ampliar2 = false;
            }
            // As in boton, each toggle returns the text to its top.
            scroll = 0;
		}

		// A held key moves scroll by 100 * Time.deltaTime each frame, so the speed does not depend
		// on frame rate. At 60 frames per second that is about 1.67 units a frame, and the Sun's
		// full range of 650 takes 6.5 seconds. When both keys are held, s wins.
		if (mostrar) {
			// Scrolls at 100 units per second. s lowers scroll to bring lower text into view, and w
			// goes back up. Unlike a touch drag, this leaves an enlarged picture open.
			if (Input.GetKey ("s")) {
				scroll -= 100 * Time.deltaTime;
			} else if (Input.GetKey ("w")) {
				scroll += 100 * Time.deltaTime;
			}
		}

		// The outer if has no braces and takes the whole if/else chain, so d and a work only while
		// the panel is open. When both keys are pressed in the same frame, only d counts. Toggling
		// ampliar2 while ampliar is true changes nothing on screen until ampliar is cleared.
		if (mostrar)
			if (Input.GetKeyDown("d")) {
				// d toggles the enlarged right picture, so on this path the same key that enlarges
				// a picture also shrinks it again.
				ampliar = !ampliar;
			} else if (Input.GetKeyDown("a")) {
				ampliar2 = !ampliar2;
			}


	}

}
