/*
 * Draws a square minimap HUD around centerObject and lets the player pick a destination from it.
 * OnGUI paints the background for the current wormhole.system and copies it into the system field.
 * DrawBlips then picks each body's texture from the PlayerPrefs unlock flags, or from the
 * simulator flag, and calls drawBlip, which places each blip by distance and bearing relative to
 * centerObject's yaw and handles touches on it. An unlocked pick is handed over through
 * scriptPlayer.planetName and scriptPlayer.findPlanet. A locked pick starts muestra, which shows a
 * warning for one second. In the Windows editor, pc offers the same picks on number keys.
 */
using UnityEngine;
using System;
using System.Collections;

[ExecuteInEditMode]
public class plane : MonoBehaviour {

	/// <summary>
	/// Copied from mainMenu in Start; 0 shows the English locked message, and any other value shows
	/// the Spanish one.
	/// </summary>
	private int language;
	/// <summary>
	/// When true, every body counts as unlocked, both for its texture and for selecting it.
	/// </summary>
	private bool simulator;
	public Texture sunTex;
	public Texture sunTex2;

	public GameObject player;
	public Texture playerTex1;
	public Texture playerTex2;
	/// <summary>
	/// Alternates between playerTex1 and playerTex2 through texturaPlayer.
	/// </summary>
	private Texture playerTex;

	/// <summary>
	/// Recomputed from the screen width at the start of every drawBlip call.
	/// </summary>
	float mapScale = 0.3f;
	/// <summary>
	/// Map side length as a percentage of screen width; the map is square, so the height reuses the
	/// same value.
	/// </summary>
	public float mapSizePercent = 15;
	public planeLocationValues planeLocation = planeLocationValues.bottomLeft;
	public Vector2 mapCenterCustom;

	public Transform centerObject;
	private float mapWidth;
	private float mapHeight;
	private Vector2 mapCenter;

	/// <summary>
	/// Reference resolution; sizes and offsets are written for 1280x720 and scaled by the ratio to
	/// the real screen.
	/// </summary>
	private float width = 1280;
	private float height = 720;

	/// <summary>
	/// Seconds counter driving the player blip's texture swap; reset to 0 after it passes 2.
	/// </summary>
	private float cont;

	public GameObject mercury;
	public Texture mercuryTex;

	public GameObject venus;
	public Texture venusTexActive;
	/// <summary>
	/// These two are drawn on the venus object in systems 1 and 2 instead of the Venus textures.
	/// </summary>
	public Texture glieseTxt;
	public Texture kepler22bTxt;
	public Texture venusTexDisabled;
	private Texture venusTex;

	public GameObject earth;
	public Texture earthTexActive;
	public Texture earthTexDisabled;
	private Texture earthTex;

	public GameObject mars;
	public Texture marsTexActive;
	public Texture marsTexDisabled;
	private Texture marsTex;

	public GameObject jupiter;
	public Texture jupiterTexActive;
	public Texture jupiterTexDisabled;
	private Texture jupiterTex;

	public GameObject saturn;
	public Texture saturnTexActive;
	public Texture saturnTexDisabled;
	private Texture saturnTex;

	public GameObject uranus;
	public Texture uranusTexActive;
	public Texture uranusTexDisabled;
	private Texture uranusTex;

	public GameObject neptune;
	public Texture neptuneTexActive;
	public Texture neptuneTexDisabled;
	private Texture neptuneTex;

	public GameObject nebulaRed;
	public Texture nebulaRedTexActive;

	public GameObject nebulaBlue;
	public Texture nebulaBlueTexActive;

	private float bX;
	private float bY;
	private Vector3 centerPos;
	private Vector3 extPos;
    private float dist;
    private float dx;
    private float dz;
    private float deltay;
	/// <summary>
	/// Copy of wormhole.system taken in OnGUI; drawBlip and pc read it to allow only system 0
	/// bodies, with Venus as the exception.
	/// </summary>
	private int system;

	/// <summary>
	/// Map backgrounds: index 0 for system 0, index 1 for systems 1 and 2.
	/// </summary>
	public Texture[] PlaneBG;


	void Start ()
	{
		language = mainMenu.language;
		simulator = mainMenu.simulator;
		mostrar = false;
		cont = 0;

		// The map rectangle is computed only here, so a later change of resolution or of
		// planeLocation keeps the old placement.
		setMapLocation();
	}

	/// <summary>
	/// True while muestra runs; OnGUI then shows the locked-planet message.
	/// </summary>
	private bool mostrar;

	public Font font;

	void Update ()
	{
		// Keyboard shortcuts work only in the Windows editor; elsewhere, selection goes through
		// touches in drawBlip.
		if( Application.platform == RuntimePlatform.WindowsEditor )
			pc();

		texturaPlayer();
	}

	void OnGUI ()
	{
        // Font size scales with screen width: 40 at 1280 px, 60 at 1920 px.
        float fontSize = 40 * Screen.width/width;
        GUI.skin.font = font;
        GUI.skin.label.fontSize = GUI.skin.box.fontSize = GUI.skin.button.fontSize = (int) (fontSize);

		// Nothing on the map is drawn while a level is loading.
		if(!Application.isLoadingLevel)
		{
			bX = centerObject.transform.position.x * mapScale;
			bY = centerObject.transform.position.z * mapScale;

			// Systems 1 and 2 share the second background; any other value draws no background and
			// leaves the system field unchanged.
			if(wormhole.system == 0)
			{
				GUI.DrawTexture(new Rect(mapCenter.x - mapWidth/2, mapCenter.y - mapHeight/2, mapWidth, mapHeight), PlaneBG[0]);
				system = 0;
			}
			else if(wormhole.system == 1)
			{
        		GUI.DrawTexture(new Rect(mapCenter.x - mapWidth/2, mapCenter.y - mapHeight/2, mapWidth, mapHeight), PlaneBG[1]);
				system = 1;
			}
			else if(wormhole.system == 2)
			{
        		GUI.DrawTexture(new Rect(mapCenter.x - mapWidth/2, mapCenter.y - mapHeight/2, mapWidth, mapHeight), PlaneBG[1]);
				system = 2;
			}

			DrawBlips();
		}

		// This sits outside the loading check, so the warning still shows during a load.
		if(mostrar)
        {
	        GUI.contentColor = Color.yellow;
			if( language == 0 )
        		GUI.Label(new Rect ( Screen.width/2 - 300, Screen.height/2 - 100, 600, 100 ), "Planet is locked!");
        	else
				GUI.Label(new Rect ( Screen.width/2 - 300, Screen.height/2 - 100, 600, 100 ), "¡Planeta bloqueado!");        	
        }
	
           
	}

	/// <summary>
	/// Draws one body on the minimap and, on touch, tries to select it. The world offset from
	/// centerObject is turned into polar form: dist is the full 3D distance, so a height difference
	/// also pushes a blip outward, and deltay is the bearing, shifted by -270 degrees and by
	/// centerObject's yaw so the map turns with the ship.
	/// </summary>
	public void drawBlip ( GameObject go , System.Object aTexture )
	{
		// Pixels per world unit: 0.0275 at 1280 px wide, about 0.041 at 1920 px.
		mapScale = .0275f * Screen.width/width;
				
			centerPos = centerObject.position; //centro de la nave
			extPos = go.transform.position;
		
        	dist = Vector3.Distance ( centerPos, extPos ); //distancia entre la nave y el planeta

        	dx = centerPos.x - extPos.x;
        	dz = centerPos.z - extPos.z;
        	// Example with yaw 0: a body 10 units away on +z gives dx 0, dz -10, atan2 180, deltay
        	// -90, so bX 0 and bY -10 * mapScale, drawn above the center because GUI y grows
        	// downward. A body 10 units away on +x gives atan2 -90 and deltay -360, so it appears
        	// to the right.
        	deltay = Mathf.Atan2 (dx, dz) * Mathf.Rad2Deg - 270 - centerObject.eulerAngles.y;

        	bX = dist * Mathf.Cos (deltay * Mathf.Deg2Rad);
        	bY = dist * Mathf.Sin (deltay * Mathf.Deg2Rad);

			bX *= mapScale;
			bY *= mapScale;
		
		// The sun is pinned near the map center with no bX/bY offset, at 40 reference pixels;
		// other blips are 25 reference pixels and shifted by bX, bY.
		if( aTexture == sunTex || aTexture == sunTex2 )
		{
			var sunRect = new Rect((mapCenter.x - ((19*Screen.width)/width)), (mapCenter.y - ((17 * Screen.height)/height)), (40*Screen.width/width), (40 * Screen.width/width));
			GUI.DrawTexture(sunRect, aTexture as Texture);
		}
		else
		{
			var blipRect = new Rect( mapCenter.x - ((11*Screen.width)/width) + bX , mapCenter.y - ((9.45f * Screen.height)/height) + bY, (25*Screen.width/width), (25 * Screen.width/width));
			GUI.DrawTexture(blipRect, aTexture as Texture);
		}

		// The touch target is a fixed 50 by 50 screen pixels around the blip's offset point and
		// does not scale with the screen.
		Rect touchedPosMap = new Rect (mapCenter.x - 25 + bX, mapCenter.y - 25 + bY, 50, 50);

		// No new selection is taken while one is still pending in scriptPlayer.findPlanet.
		if(Input.touchCount > 0 && !scriptPlayer.findPlanet)
		{
			foreach(Touch touch in Input.touches)
			{
				Vector2 touchPoint = touch.position;
				// Touch positions count from the bottom of the screen while GUI rects count from
				// the top, so y is flipped.
				touchPoint.y = Screen.height - touchPoint.y;
				
				// Every touch is tested against this blip; the object's name decides which body is
				// selected.
				if( touchedPosMap.Contains(touchPoint) && go.name == "Mercury" && system == 0 )
				{
					scriptPlayer.planetName = "Mercury";
					scriptPlayer.findPlanet = true;
				}
				else if( touchedPosMap.Contains(touchPoint) && go.name == "Venus" )
				{
					// Venus has no system check, so the venus object stays selectable in systems 1
					// and 2, where it carries another texture; it needs insideMercury unless the
					// simulator flag is set.
					if(simulator || PlayerPrefs.GetInt("insideMercury") == 1 )
					{
						scriptPlayer.planetName = "Venus";
						scriptPlayer.findPlanet = true;
					}
					else
						StartCoroutine(muestra());
				}
				else if( touchedPosMap.Contains(touchPoint) && go.name == "Earth" && system == 0 )
				{	
					if(simulator || PlayerPrefs.GetInt("insideVenus") == 1 )
					{
						scriptPlayer.planetName = "Earth";
						scriptPlayer.findPlanet = true;
					}
					else
						StartCoroutine(muestra());
				}
				else if( touchedPosMap.Contains(touchPoint) && go.name == "Mars" && system == 0 )
				{	
					// Mars needs both insideEarth and insideMoon.
					if(simulator || (PlayerPrefs.GetInt("insideEarth") == 1 && PlayerPrefs.GetInt("insideMoon") == 1 ))
					{
						scriptPlayer.planetName = "Mars";
						scriptPlayer.findPlanet = true;
					}
					else
						StartCoroutine(muestra());
				}
				else if( touchedPosMap.Contains(touchPoint) && go.name == "Jupiter" && system == 0 )
				{	
					if(simulator || PlayerPrefs.GetInt("insideMars") == 1 )
					{
						scriptPlayer.planetName = "Jupiter";
						scriptPlayer.findPlanet = true;
					}
					else
						StartCoroutine(muestra());
				}
				else if( touchedPosMap.Contains(touchPoint) && go.name == "Saturn" && system == 0 )
				{
					// Saturn opens once Jupiter and Europa were both visited, or directly if
					// Saturn itself already was.
					if(simulator || ((PlayerPrefs.GetInt("insideJupiter") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1) || PlayerPrefs.GetInt("insideSaturn") == 1 ))
					{
						scriptPlayer.planetName = "Saturn";
						scriptPlayer.findPlanet = true;
					}
					else
						StartCoroutine(muestra());
				}
				else if( touchedPosMap.Contains(touchPoint) && go.name == "Uranus" && system == 0 )
				{	
					// && binds tighter than ||, so this reads: Saturn, Titan, Enceladus and Europa
					// all visited, or Uranus visited. These conditions match DrawBlips and pc, so
					// the blip's texture agrees with whether the pick works.
					if(simulator || ((PlayerPrefs.GetInt("insideSaturn") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1 || PlayerPrefs.GetInt("insideUranus") == 1 )))
					{
						scriptPlayer.planetName = "Uranus";
						scriptPlayer.findPlanet = true;
					}
					else
						StartCoroutine(muestra());
				}
				else if( touchedPosMap.Contains(touchPoint) && go.name == "Neptune" && system == 0 )
				{	
					if(simulator || ((PlayerPrefs.GetInt("insideUranus") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1) || PlayerPrefs.GetInt("insideNeptune") == 1) )
					{
						scriptPlayer.planetName = "Neptune";
						scriptPlayer.findPlanet = true;
					}
					else
						StartCoroutine(muestra());
				}
				else if( touchedPosMap.Contains(touchPoint) && go.name == "Nebula_R" && system == 0 )
				{	
					// Nebulae need no unlock flag.
					scriptPlayer.planetName = "Nebula_R";
					scriptPlayer.findPlanet = true;
				}
				else if( touchedPosMap.Contains(touchPoint) && go.name == "Nebula_B" && system == 0 )
				{	
					scriptPlayer.planetName = "Nebula_B";
					scriptPlayer.findPlanet = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Re-reads the unlock flags on every OnGUI call, then draws the sun, the player and the
	/// current system's bodies; later draws land on top of earlier ones.
	/// </summary>
	public void DrawBlips ()
	{
		//cambiar texturas segun el planeta que haya sido desbloqueado
		if(simulator || PlayerPrefs.GetInt("insideMercury") == 1)
			venusTex = venusTexActive;
		else
			venusTex = venusTexDisabled;

		if(simulator || PlayerPrefs.GetInt("insideVenus") == 1)
			earthTex = earthTexActive;
		else
			earthTex = earthTexDisabled;

		if(simulator || (PlayerPrefs.GetInt("insideEarth") == 1 && PlayerPrefs.GetInt("insideMoon") == 1 ))
			marsTex = marsTexActive;
		else
			marsTex = marsTexDisabled;

		if(simulator || PlayerPrefs.GetInt("insideMars") == 1 )
			jupiterTex = jupiterTexActive;
		else
			jupiterTex = jupiterTexDisabled;

		if(simulator || ((PlayerPrefs.GetInt("insideJupiter") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1) || PlayerPrefs.GetInt("insideSaturn") == 1 ))
			saturnTex = saturnTexActive;
		else
			saturnTex = saturnTexDisabled;

		if(simulator || ((PlayerPrefs.GetInt("insideSaturn") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1 || PlayerPrefs.GetInt("insideUranus") == 1 )))
			uranusTex = uranusTexActive;
		else
			uranusTex = uranusTexDisabled;

		if(simulator || ((PlayerPrefs.GetInt("insideUranus") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1) || PlayerPrefs.GetInt("insideNeptune") == 1) )
			neptuneTex = neptuneTexActive;
		else
			neptuneTex = neptuneTexDisabled;


		// The sun blip is drawn on centerObject itself, so its offset is zero; system 1 uses the
		// second sun texture.
		if( system == 0 || system == 2 )
			drawBlip(centerObject.gameObject ,sunTex);
		else if( system == 1 )
			drawBlip(centerObject.gameObject ,sunTex2);

		// The player blip is drawn in every system.
		drawBlip(player ,playerTex);

		if( system == 0 )
			drawBlip(nebulaRed, nebulaRedTexActive);

		if( system == 0 )
			drawBlip(nebulaBlue, nebulaBlueTexActive);

		if( system == 0 )
			drawBlip(mercury ,mercuryTex);

		// The venus object stands for a different body in each system.
		if( system == 0 )
			drawBlip(venus ,venusTex);
		else if( system == 1 )
			drawBlip(venus ,glieseTxt);
		else if( system == 2 )
			drawBlip(venus ,kepler22bTxt);

		if( system == 0 )
			drawBlip(earth ,earthTex);

		if( system == 0 )
			drawBlip(mars ,marsTex);

		if( system == 0 )
			drawBlip(jupiter ,jupiterTex);

		if( system == 0 )
			drawBlip(saturn ,saturnTex);

		if( system == 0 )
			drawBlip(uranus ,uranusTex);

		if( system == 0 )
			drawBlip(neptune ,neptuneTex);

	}

	/// <summary>
	/// Example: cont from 0 to 1 shows playerTex1, and above 1 up to 2 shows playerTex2. On the
	/// frame cont passes 2, it drops to 0 plus that frame's deltaTime without changing the texture,
	/// giving a two-second cycle.
	/// </summary>
	public void texturaPlayer ()
	{
	    // cambio de textura cada segundo
		if(cont <= 1)
			playerTex = playerTex1;
		else if(cont <= 2)
			playerTex = playerTex2;		
		else
			cont = 0;
	            
		cont += Time.deltaTime;
	}

	public void setMapLocation()
	{
		// Example: a 1280 px width at 15% gives a 192 px square; bottomLeft then centers it at
		// (96, 624) on a 720 px high screen.
		mapWidth = ((Screen.width * mapSizePercent) / 100f);
		mapHeight = mapWidth;

		// Each preset puts the square's center flush with its screen edges; custom takes
		// mapCenterCustom unchanged, in GUI coordinates.
		if(planeLocation == planeLocationValues.topLeft)
			mapCenter = new Vector2(mapWidth / 2, mapHeight / 2);
		else if(planeLocation == planeLocationValues.topCenter)
			mapCenter = new Vector2(Screen.width / 2, mapHeight / 2);
		else if(planeLocation == planeLocationValues.topRight)
			mapCenter = new Vector2(Screen.width - mapWidth / 2, mapHeight / 2);
		else if(planeLocation == planeLocationValues.middleLeft)
			mapCenter = new Vector2(mapWidth / 2, Screen.height / 2);
		else if(planeLocation == planeLocationValues.middleCenter)
			mapCenter = new Vector2(Screen.width / 2, Screen.height / 2);
		else if(planeLocation == planeLocationValues.middleRight)
			mapCenter = new Vector2(Screen.width - mapWidth / 2, Screen.height / 2);
		else if(planeLocation == planeLocationValues.bottomLeft)
			mapCenter = new Vector2(mapWidth / 2, Screen.height - mapHeight / 2);
		else if(planeLocation == planeLocationValues.bottomCenter)
			mapCenter = new Vector2(Screen.width / 2, Screen.height - mapHeight / 2);
		else if(planeLocation == planeLocationValues.bottomRight)
			mapCenter = new Vector2(Screen.width - mapWidth / 2, Screen.height - mapHeight / 2);
		else if(planeLocation == planeLocationValues.custom)
			mapCenter = mapCenterCustom;
	}

	/// <summary>
	/// Keys 1 to 9 mirror the touch picks with the same unlock rules; only the first matching key
	/// in the chain is handled per frame. Key 2 has no system check, and key 9 selects Nebula_B.
	/// </summary>
	public void pc ()
	{
		if(Input.GetKeyDown("1") && system == 0)
		{
			scriptPlayer.planetName = "Mercury";
			scriptPlayer.findPlanet = true;
		}
		else if(Input.GetKeyDown("2"))
		{
			if(simulator || PlayerPrefs.GetInt("insideMercury") == 1 )
			{
				scriptPlayer.planetName = "Venus";
				scriptPlayer.findPlanet = true;
			}
			else
				StartCoroutine(muestra());
		}
		else if(Input.GetKeyDown("3") && system == 0)
		{
			if(simulator || PlayerPrefs.GetInt("insideVenus") == 1 )
			{
				scriptPlayer.planetName = "Earth";
				scriptPlayer.findPlanet = true;
			}
			else
				StartCoroutine(muestra());
		}
		else if(Input.GetKeyDown("4") && system == 0)
		{
			if(simulator || (PlayerPrefs.GetInt("insideEarth") == 1 && PlayerPrefs.GetInt("insideMoon") == 1 ))
			{
				scriptPlayer.planetName = "Mars";
				scriptPlayer.findPlanet = true;
			}
			else
				StartCoroutine(muestra());
		}
		else if(Input.GetKeyDown("5") && system == 0)
		{
			if(simulator || PlayerPrefs.GetInt("insideMars") == 1 )
			{
				scriptPlayer.planetName = "Jupiter";
				scriptPlayer.findPlanet = true;
			}
			else
				StartCoroutine(muestra());
		}
		else if(Input.GetKeyDown("6") && system == 0)
		{
			if(simulator || ((PlayerPrefs.GetInt("insideJupiter") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1) || PlayerPrefs.GetInt("insideSaturn") == 1 ))
			{
				scriptPlayer.planetName = "Saturn";
				scriptPlayer.findPlanet = true;
			}
			else
				StartCoroutine(muestra());
		}
		else if(Input.GetKeyDown("7") && system == 0)
		{
			if(simulator || ((PlayerPrefs.GetInt("insideSaturn") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1 || PlayerPrefs.GetInt("insideUranus") == 1 )))
			{
				scriptPlayer.planetName = "Uranus";
				scriptPlayer.findPlanet = true;
			}
			else
				StartCoroutine(muestra());
		}
		else if(Input.GetKeyDown("8") && system == 0)
		{
			if(simulator || ((PlayerPrefs.GetInt("insideUranus") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1) || PlayerPrefs.GetInt("insideNeptune") == 1) )
			{
				scriptPlayer.planetName = "Neptune";
				scriptPlayer.findPlanet = true;
			}
			else
				StartCoroutine(muestra());
		}
		else if(Input.GetKeyDown("9") && system == 0)
		{
			scriptPlayer.planetName = "Nebula_B";
			scriptPlayer.findPlanet = true;
		}
	}

	/// <summary>
	/// Shows the locked message for one second; if started again within that second, the first
	/// coroutine to finish clears the flag early.
	/// </summary>
	public IEnumerator muestra ()
    {
       mostrar = true;
       yield return new WaitForSeconds(1);
       mostrar = false;
    }
}
