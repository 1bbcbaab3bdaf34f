/*
 * Places a celestial body on its orbit using orbital elements and today's date, scales it by
 * distance to the player, shows or hides its renderers and name label by distance and saved
 * progress flags, and loads the body's interior scene when the player touches it. Start reads
 * progress and settings, applies tilt and label text, converts the angle fields to radians and
 * calls posicionPlaneta once. Update then keeps the scale current and, once RadarTime has set
 * radar, calls vista every frame. The same unlock expression over planeta appears in Start, vista
 * and renderizarPlaneta, so a change to the progression rules must be made in all three. The
 * levels insideMoon, insideTitan, insideEnceladus and insideEuropa are treated as satellites: they
 * are positioned locally and are never hidden by distance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[System.Serializable]
public class scriptPlaneta : MonoBehaviour {
	public GameObject agujero;
	private bool simulator;
	public Transform planetRef;
	public string loadLevel;
	public AudioClip explosionAudio;
	public Transform explosion2;
	public Transform player;
	/// <summary>
	/// Base scale; Update divides size*500 by the player distance, so at 500 units the body has
	/// exactly this scale and at 1000 units half of it.
	/// </summary>
	public Vector3 size;
	/// <summary>
	/// Player-to-body distance, refreshed each Update and compared by vista and renderizarPlaneta
	/// against the 500, 1500 and 1600 thresholds.
	/// </summary>
	private float distance;
	public System.DateTime date1;
	public System.DateTime date2;
	private float t;
	/// <summary>
	/// v, Mo, n, w and i are entered in degrees and converted to radians once in Start; v is
	/// multiplied by days since 2000-01-01, so it acts as a rate per day.
	/// </summary>
	public float v;
	public float Mo;
	public float e;
	public float a;
	public float n;
	public float w;
	public float i;
	private float M;
	private float E;
	private float V;
	private float x;
	private float y;
	private float z;
	/// <summary>
	/// Orbital radius last computed by posicionPlaneta, in the same units as a.
	/// </summary>
	public float r;
	/// <summary>
	/// Latch so renderer toggling runs only when the 1600 threshold is crossed; true while the
	/// renderers are hidden for distance.
	/// </summary>
	private bool unaVez;
	/// <summary>
	/// True while the far-distance label state has been applied; it returns to false when the
	/// player comes within 1500.
	/// </summary>
	private bool otraVez;
	private bool otraVez2;
	public GUIText nombre;
	/// <summary>
	/// Progress flags where 1 means set; Start loads indices 0 to 11 in the order Mercury, Venus,
	/// Earth, Moon, Mars, Jupiter, Saturn, Titan, Uranus, Enceladus, Europa, Neptune.
	/// </summary>
	public int[] planeta;
	/// <summary>
	/// Set only after the Venus case detaches agujero, which stops further detaching in vista.
	/// </summary>
	private bool once;
	private Transform myTransform;
	private int language;
	/// <summary>
	/// Gate for vista; false until RadarTime's one-second wait completes, and reset to false
	/// whenever the game is paused.
	/// </summary>
	private bool radar;
	/// <summary>
	/// vista detaches entries 0 to 5 from their parent, so the array needs at least six slots; null
	/// entries are skipped.
	/// </summary>
	public GameObject[] enemigo;
	
	public void  Awake (){
		myTransform = transform;
	}
	/// <summary>
	/// Runs as a coroutine so it can wait 0.3 s before settling renderer visibility.
	/// </summary>
	public IEnumerator  Start (){
		//radar
		radar = false;
		StartCoroutine(RadarTime());
		
		//language
		language=mainMenu.language;
		
		once = false;
		simulator = mainMenu.simulator;
		// Outside simulator mode the flags come from PlayerPrefs, where a missing key reads as 0;
		// in simulator mode the loop sets indices 0 through 10 to 1.
		if(!simulator)
		{
			planeta[0] = PlayerPrefs.GetInt("insideMercury");
			planeta[1] = PlayerPrefs.GetInt("insideVenus");
			planeta[2] = PlayerPrefs.GetInt("insideEarth");
			planeta[3] = PlayerPrefs.GetInt("insideMoon");
			planeta[4] = PlayerPrefs.GetInt("insideMars");
			planeta[5] = PlayerPrefs.GetInt("insideJupiter");
			planeta[6] = PlayerPrefs.GetInt("insideSaturn");
			planeta[7] = PlayerPrefs.GetInt("insideTitan");
			planeta[8] = PlayerPrefs.GetInt("insideUranus");
			planeta[9] = PlayerPrefs.GetInt("insideEnceladus");
			planeta[10] = PlayerPrefs.GetInt("insideEuropa");
			planeta[11] = PlayerPrefs.GetInt("insideNeptune");
		}
		else
		{
			for(int j = 0; j<=10; j++)
			{
				planeta[j] = 1;
			}
		}
		
		unaVez = false;
		otraVez = false;
		otraVez2 = false;
		// Each branch sets the axial tilt for this level and, for language 0, the English name,
		// otherwise the Spanish one; Venus and Jupiter set only the tilt, and Uranus tilts about
		// z.
		if(loadLevel == "insideMercury"){
			Vector3 angles = myTransform.localEulerAngles;
			angles.x = 0.1f;
			myTransform.localEulerAngles = angles;
			if(language==0)
			{
				nombre.text = "Mercury";
			}else
			{
				nombre.text = "Mercurio";
			}
		}else{
		if(loadLevel == "insideVenus"){
			Vector3 angles = myTransform.localEulerAngles;
			angles.x = 3;
			myTransform.localEulerAngles = angles;
		}else{
		if(loadLevel == "insideEarth"){
			Vector3 angles = myTransform.localEulerAngles;
			angles.x = 23;
			myTransform.localEulerAngles = angles;
			if(language==0)
			{
				nombre.text = "Earth";
			}else
			{
				nombre.text = "La Tierra";
			}
		}else{
		if(loadLevel == "insideMars"){
			Vector3 angles = myTransform.localEulerAngles;
			angles.x = 25;
			myTransform.localEulerAngles = angles;
			if(language==0)
			{
				nombre.text = "Mars";
			}else
			{
				nombre.text = "Marte";
			}
		}else{
		if(loadLevel == "insideJupiter"){
			Vector3 angles = myTransform.localEulerAngles;
			angles.x = 3;
			myTransform.localEulerAngles = angles;
		}else{
		if(loadLevel == "insideSaturn"){
			Vector3 angles = myTransform.localEulerAngles;
			angles.x = 27;
			myTransform.localEulerAngles = angles;
			if(language==0)
			{
				nombre.text = "Saturn";
			}else
			{
				nombre.text = "Saturno";
			}
		}else{
		if(loadLevel == "insideUranus"){
			Vector3 angles = myTransform.localEulerAngles;
			angles.z = 98;
			myTransform.localEulerAngles = angles;
			if(language==0)
			{
				nombre.text = "Uranus";
			}else
			{
				nombre.text = "Urano";
			}
		}else{
		if(loadLevel == "insideNeptune"){
			Vector3 angles = myTransform.localEulerAngles;
			angles.x = 30;
			myTransform.localEulerAngles = angles;
			if(language==0)
			{
				nombre.text = "Neptune";
			}else
			{
				nombre.text = "Neptuno";
			}
		}}}}}}}}
		
		
		// Converted here, before posicionPlaneta, which passes these values straight to Mathf trig
		// functions that expect radians.
		v = v * Mathf.PI / 180;
		Mo = Mo * Mathf.PI / 180;
		n = n * Mathf.PI / 180;
		w = w * Mathf.PI / 180;
		i = i * Mathf.PI / 180;
		posicionPlaneta();
		distance = Vector3.Distance(player.transform.position,myTransform.position);
		yield return new WaitForSeconds(0.3f);
		// Non-satellite bodies start hidden and are shown again below only if they are near and
		// unlocked.
		if(loadLevel !="insideMoon" && loadLevel !="insideTitan" && loadLevel !="insideEnceladus" && loadLevel != "insideEuropa"){
			foreach (Renderer c in GetComponentsInChildren(typeof(Renderer)))
			{
				c.enabled = false;
			}
		}
		if(!(distance >= 1600))
		{
			// Because && binds tighter than ||, this reads as: Mercury always; Venus if flag 0;
			// Earth if flag 1; Mars if flags 2 and 3; Jupiter if flag 4; Saturn if flags 5 and 10,
			// or flag 6; Uranus if flags 6, 7, 9 and 10, or flag 8; Neptune if flags 7, 8, 9 and
			// 10, or flag 11. Satellite levels never match.
			if(loadLevel == "insideMercury" || (planeta[0]==1 && loadLevel == "insideVenus")
			|| (planeta[1]==1 && loadLevel == "insideEarth") || (planeta[2]==1 && planeta[3]==1 && loadLevel == "insideMars")
			|| (planeta[4]==1 && loadLevel == "insideJupiter") || ((planeta[5]==1 && planeta[10]==1)||planeta[6]==1) 
			&& loadLevel == "insideSaturn" || ((planeta[6]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[8]==1) 
			&& loadLevel == "insideUranus" || ((planeta[8]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[11]==1) 
			&& loadLevel == "insideNeptune")
			{
				foreach (Renderer c in GetComponentsInChildren(typeof(Renderer)))
				{
					c.enabled = true;
				}
			}
		}
	}
	
	public void  Update (){
		distance = Vector3.Distance(player.transform.position,transform.position);
		// Scale falls off as 1/distance, for example size/4 at 2000 units, which keeps the
		// on-screen size roughly constant.
		myTransform.localScale = size * 500 /distance;
		if(radar)
		{
			vista();
		}
		// Pausing clears radar so vista stops; after unpause, RadarTime is started on frames where
		// radar is still false, so vista resumes about one second later.
		if(scriptPlayer.pause){
			radar = false;
		}else{
			if(!radar)
				StartCoroutine(RadarTime());
		}
	}
	
	/// <summary>
	/// Handles three distance bands for unlocked bodies: within 500 it detaches enemies and the
	/// Venus agujero, at 1500 it toggles the name label, and at 1600 it toggles the renderers.
	/// </summary>
	public void  vista (){
		if(!scriptPlayer.pause && loadLevel !="insideMoon" && loadLevel !="insideTitan" && loadLevel !="insideEnceladus" && loadLevel != "insideEuropa"){
			if(!(distance > 500))
			{
				if(loadLevel == "insideMercury" || (planeta[0]==1 && loadLevel == "insideVenus")
				|| (planeta[1]==1 && loadLevel == "insideEarth") || (planeta[2]==1 && planeta[3]==1 && loadLevel == "insideMars")
				|| (planeta[4]==1 && loadLevel == "insideJupiter") || ((planeta[5]==1 && planeta[10]==1)||planeta[6]==1) 
				&& loadLevel == "insideSaturn" || ((planeta[6]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[8]==1) 
				&& loadLevel == "insideUranus" || ((planeta[8]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[11]==1) 
				&& loadLevel == "insideNeptune")
				if(!once)
				{
					// Unparenting stops the enemies from inheriting the body's per-frame scale and
					// position changes; this repeats each frame in range unless the Venus case has
					// set once.
					for(int c = 0; c<=5; c++)
					{
						if(enemigo[c])
							enemigo[c].transform.parent = null;
					}
					// When wormhole.system is 2, agujero stays parented and once stays false.
					if(loadLevel == "insideVenus" && wormhole.system != 2)
					{
						agujero.transform.parent = null;
						once = true;
					}
					
				}
			}
			// The label shows when the player is 1500 or more units away and hides when closer;
			// otraVez is set even for locked bodies, whose label is simply never enabled.
			if(!otraVez && !(distance < 1500))
			{
				if(loadLevel == "insideMercury" || (planeta[0]==1 && loadLevel == "insideVenus")
				|| (planeta[1]==1 && loadLevel == "insideEarth") || (planeta[2]==1 && planeta[3]==1 && loadLevel == "insideMars")
				|| (planeta[4]==1 && loadLevel == "insideJupiter") || ((planeta[5]==1 && planeta[10]==1)||planeta[6]==1) 
				&& loadLevel == "insideSaturn" || ((planeta[6]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[8]==1) 
				&& loadLevel == "insideUranus" || ((planeta[8]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[11]==1) 
				&& loadLevel == "insideNeptune")
				{
					nombre.enabled = true;
					// Green marks completion. Earth, Jupiter and Saturn also require their
					// satellites' flags, and every other body reads its own PlayerPrefs key named
					// by loadLevel. In simulator mode the color is left unchanged.
					if(!simulator)
					{
						if(loadLevel =="insideEarth")
						{
							if(planeta[2]==1 && planeta[3]==1)
								nombre.material.color = Color.green;
							else
								nombre.material.color = Color.yellow;
						}
						else if(loadLevel == "insideJupiter")
						{
							if(planeta[5] == 1 && planeta[10] == 1)
								nombre.material.color = Color.green;
							else
								nombre.material.color = Color.yellow;
						}else if(loadLevel == "insideSaturn")
						{
							if(planeta[6] == 1 && planeta[7] == 1 && planeta[9] == 1)
								nombre.material.color = Color.green;
							else
								nombre.material.color = Color.yellow;
						}else{
							if(PlayerPrefs.GetInt(loadLevel) == 1)
								nombre.material.color = Color.green;
							else
								nombre.material.color = Color.yellow;
						}
					}
				}
				otraVez = true;
			}else if(otraVez && !(distance >= 1500))
			{
				nombre.enabled = false;
				otraVez = false;
			}
		}else{
			// Paused or satellite level: the label is hidden, and here nombre is checked before
			// use, unlike in the branches above.
			if(nombre)
				nombre.enabled = false;
			otraVez = false;
		}
		// Renderer visibility at the 1600 threshold, identical to renderizarPlaneta; a locked body
		// keeps unaVez true, so this check repeats each frame while the player is near.
		if(!(distance < 1600) && !unaVez)
		{
			if(loadLevel !="insideMoon" && loadLevel !="insideTitan" && loadLevel !="insideEnceladus" && loadLevel != "insideEuropa"){
				foreach (Renderer c in GetComponentsInChildren(typeof(Renderer)))
				{
					c.enabled = false;
				}
				unaVez=true;
			}
		}
		else if(!(distance >= 1600) && unaVez)
		{
			if(loadLevel == "insideMercury" || (planeta[0]==1 && loadLevel == "insideVenus")
			|| (planeta[1]==1 && loadLevel == "insideEarth") || (planeta[2]==1 && planeta[3]==1 && loadLevel == "insideMars")
			|| (planeta[4]==1 && loadLevel == "insideJupiter") || ((planeta[5]==1 && planeta[10]==1)||planeta[6]==1) 
			&& loadLevel == "insideSaturn" || ((planeta[6]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[8]==1) 
			&& loadLevel == "insideUranus" || ((planeta[8]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[11]==1) 
			&& loadLevel == "insideNeptune")
			{
				foreach (Renderer c in GetComponentsInChildren(typeof(Renderer)))
				{
					c.enabled = true;
				}
				unaVez=false;
			}
		}
	}
	
	public void  posicionPlaneta (){
		date1 = new System.DateTime(2000, 1, 1);
        date2 = System.DateTime.Now;  
        // t is the number of days elapsed since 2000-01-01 in local time, so M advances by v per
        // day starting from Mo.
        t = (float)date2.Subtract(date1).TotalDays;
		M = v * t + Mo;
		// Four fixed-point iterations of Kepler's equation E = M + e sin E give the eccentric
		// anomaly; for e = 0 every step returns M, and accuracy falls as e approaches 1.
		float E0 = M;
		float E1 = M + e * Mathf.Sin(E0);
		float E2 = M + e * Mathf.Sin(E1);
		float E3 = M + e * Mathf.Sin(E2);
		float E4 = M + e * Mathf.Sin(E3);
		E = E4;
		// True anomaly from E; e must stay below 1 for the square root to be defined. With e = 0,
		// V equals E and r below equals a, a circle.
		V = 2 * Mathf.Atan( Mathf.Sqrt((1 + e)/(1 - e)) * Mathf.Tan(E/2));
		r = a * (1-e*e)/ (1 + e*Mathf.Cos(V)); 
		// Standard rotation of the in-orbit position by n, i and w + V into x, y, z; z is
		// computed, but the placement below uses only x and y.
		x = r * (Mathf.Cos(n) * Mathf.Cos(w + V) -Mathf.Cos(i) * Mathf.Sin(n) * Mathf.Sin(w + V) );
		y = r * (Mathf.Sin(n) * Mathf.Cos(w + V) + Mathf.Cos(i) * Mathf.Cos(n) * Mathf.Sin(w + V) );
		z = r * (Mathf.Sin(i) * Mathf.Sin(w + V) );
		if(loadLevel !="insideMoon"&& loadLevel !="insideTitan" && loadLevel !="insideEnceladus" && loadLevel != "insideEuropa"){
			// The orbital x, y plane maps onto Unity's x, z plane at height 0.
			myTransform.position = new Vector3(x, 0, y);
			if(loadLevel == "insideSaturn"){ 
				// LookAt replaces the rotation set in Start, so the 27-degree tilt is applied
				// again afterwards.
				transform.LookAt(Vector3.zero);
				Vector3 angles = myTransform.localEulerAngles;
				angles.x = 27;
				myTransform.localEulerAngles = angles;
			}
		}else{
			// Satellites are placed relative to their parent: local x and z change while local y
			// is kept.
			Vector3 localPos = myTransform.localPosition;
			localPos.x = x;
			myTransform.localPosition = localPos;
			localPos = myTransform.localPosition;
			localPos.z = y;
			myTransform.localPosition = localPos;
			if(loadLevel =="insideMoon")
				transform.LookAt(planetRef);
		}
	}
	
	public void  OnTriggerEnter (Collider other){
		if(other.gameObject.tag=="player0")
		{
			// dia is 0 when the player is no farther from the origin than the body plus 20 units,
			// and 1 otherwise; tierra equals dia, except for a satellite closer to the origin than
			// planetRef, where it is the inverse.
			if(Vector3.Distance(other.transform.position,Vector3.zero) < Vector3.Distance(myTransform.position,Vector3.zero) + 20)
			{
				PlayerPrefs.SetInt("dia",0);
				
				if((loadLevel == "insideMoon" || loadLevel == "insideTitan" || loadLevel == "insideEnceladus" || loadLevel == "insideEuropa")
				&& Vector3.Distance(myTransform.position,Vector3.zero) < Vector3.Distance(planetRef.position,Vector3.zero))
				{
					PlayerPrefs.SetInt("tierra",1);
				}else{
					PlayerPrefs.SetInt("tierra", 0);
				}
			}else{
				PlayerPrefs.SetInt("dia",1);
				
				if((loadLevel == "insideMoon" || loadLevel == "insideTitan" || loadLevel == "insideEnceladus" || loadLevel == "insideEuropa")
				&& Vector3.Distance(myTransform.position,Vector3.zero) < Vector3.Distance(planetRef.position,Vector3.zero))
				{
					PlayerPrefs.SetInt("tierra",0);
				}else{
					PlayerPrefs.SetInt("tierra", 1);
				}
			}
			// The return position is the player's contact point raised by 250 units on y.
			scriptPlayer.lastPosition = new Vector3(other.transform.position.x,other.transform.position.y+250,other.transform.position.z);
			scriptPlayer.lastLevelLoaded = "default";
			loadingScreen.loading = true;
			
			// Venus is routed by wormhole.system: 0 loads insideVenus, 1 loads insideGliese, 2
			// loads insideKepler22b; every other level loads loadLevel.
			if(loadLevel != "insideVenus" || wormhole.system == 0)
				SceneManager.LoadScene(loadLevel);
			else if(loadLevel == "insideVenus" &&  wormhole.system == 1)
				SceneManager.LoadScene("insideGliese");
			else if (loadLevel == "insideVenus" && wormhole.system ==2)
				SceneManager.LoadScene("insideKepler22b");
		}
	}
	
	/// <summary>
	/// Sets radar after one second; if several of these are running, each one just sets radar to
	/// true.
	/// </summary>
	public IEnumerator RadarTime ()
	{
		yield return new WaitForSeconds(1);
		radar = true;
	}
	
	/// <summary>
	/// The same 1600-unit renderer toggle as the end of vista, without vista's pause and satellite
	/// checks.
	/// </summary>
	public void  renderizarPlaneta (){
		if(!(distance < 1600) && !unaVez)
		{
			if(loadLevel !="insideMoon" && loadLevel !="insideTitan" && loadLevel !="insideEnceladus" && loadLevel != "insideEuropa"){
				foreach (Renderer c in GetComponentsInChildren(typeof(Renderer)))
				{
					c.enabled = false;
				}
				unaVez=true;
			}
		}
		else if(!(distance >= 1600) && unaVez)
		{
			if(loadLevel == "insideMercury" || (planeta[0]==1 && loadLevel == "insideVenus")
			|| (planeta[1]==1 && loadLevel == "insideEarth") || (planeta[2]==1 && planeta[3]==1 && loadLevel == "insideMars")
			|| (planeta[4]==1 && loadLevel == "insideJupiter") || ((planeta[5]==1 && planeta[10]==1)||planeta[6]==1) 
			&& loadLevel == "insideSaturn" || ((planeta[6]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[8]==1) 
			&& loadLevel == "insideUranus" || ((planeta[8]==1 && planeta[7]==1 && planeta[9]==1 && planeta[10]==1)||planeta[11]==1) 
			&& loadLevel == "insideNeptune"){
				foreach (Renderer c in GetComponentsInChildren(typeof(Renderer)))
				{
					c.enabled = true;
				}
				unaVez=false;
			}
		}
	}
}
