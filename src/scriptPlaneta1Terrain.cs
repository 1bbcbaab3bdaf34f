/*
 * Sets up a planet-surface scene and keeps the player inside it. Start reads the saved day/night
 * choice and the active scene name, then sets the fill light, the lens flare, the sky multiplier
 * and the water materials to match. It also hides enemies in simulator mode, or when the scene's
 * saved value is 1. One second later it raises the static mostrar flag and starts chequeo, which
 * lowers the flag after 5 or 12 seconds; OnGUI shows the mission text only while that flag is up.
 * FixedUpdate holds the player inside the limX/limY/limZ box each physics step until
 * scriptPlayer.despegar is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

[System.Serializable]
public class scriptPlaneta1Terrain : MonoBehaviour {
	/// <summary>
	/// Copied from mainMenu.simulator in Start; when true, every "enemigo" object is deactivated
	/// and OnGUI never draws the mission text.
	/// </summary>
	bool simulator;
	public GameObject sun;
	public GameObject earth;
	[System.NonSerialized]
	public static bool mostrar;
	public Font font;
	/// <summary>
	/// The day pair is used when PlayerPrefs "dia" is 0, and the night pair for any other value.
	/// </summary>
	public Material skyDia,skyNoche,aguaDia,aguaNoche;
	public Light luzFondo;
	public Material aguaColor;
	/// <summary>
	/// Virtual layout width: OnGUI draws in 1280x720 units and centres labels on width/2.
	/// </summary>
	float width;
	public GameObject sky;
	public Flare newFlare;
	/// <summary>
	/// Each Vector2 holds the minimum in x and the maximum in y for one axis of the allowed box.
	/// </summary>
	public Vector2 limX,limY,limZ;
	public Transform player;
	public GameObject rayos;
	private Transform myTransform;
	/// <summary>
	/// 0 selects the English texts in OnGUI; any other value selects Spanish.
	/// </summary>
	int language;
	bool unaVez;
	/// <summary>
	/// Fixes width at 1280 so label centring agrees with guiWidth in OnGUI.
	/// </summary>
	public scriptPlaneta1Terrain(){
			width=1280;
		}
	public void Awake(){
		myTransform= transform;
	}
	/// <summary>
	/// Returns IEnumerator, so Unity runs Start as a coroutine, which allows the one-second wait
	/// before the message appears.
	/// </summary>
	public IEnumerator Start () {
		unaVez=false;
		language=mainMenu.language;
		simulator=mainMenu.simulator;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a scene with no saved value keeps its
		// enemies active and later shows its message.
		GameObject[] buscaEnemigos= GameObject.FindGameObjectsWithTag("enemigo");
		if(simulator || PlayerPrefs.GetInt(SceneManager.GetActiveScene().name)==1){
			for(int i=0;i<buscaEnemigos.Length;i++){
				buscaEnemigos[i].SetActive(false);
			}
		}
		// A missing "dia" key also reads as 0, which gives the day setup. A scene whose name
		// matches none of the tests below keeps its editor lighting.
		if(PlayerPrefs.GetInt("dia")==0)
		{
		if(SceneManager.GetActiveScene().name=="insideMercury"){
			sun.SetActive(true);
			luzFondo.intensity=0.3f;
		}
		if(SceneManager.GetActiveScene().name=="insideVenus" || SceneManager.GetActiveScene().name=="insideGliese" || SceneManager.GetActiveScene().name=="insideKepler22b"){
			luzFondo.intensity=0.5f;
			luzFondo.flare=newFlare;
			// Renderer.material gives this renderer its own material copy, so only the sky object
			// changes; SetColor on aguaDia, by contrast, changes the referenced asset for every
			// renderer that uses it.
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.33f);
			aguaDia.SetColor("_ReflectColor",new Color(1,1,1,0.5f));
		}
		if(SceneManager.GetActiveScene().name=="insideEarth"){
			luzFondo.intensity=0.7f;
			luzFondo.flare=newFlare;
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.5f);
			// The scene must contain an object named "Agua" that has a Renderer; its material is
			// swapped to the day water.
			GameObject.Find("Agua").GetComponent<Renderer>().material=aguaDia;
			aguaDia.SetColor("_ReflectColor",new Color(1,1,1,0.5f));
		}
		if(SceneManager.GetActiveScene().name=="insideMoon"){
			luzFondo.intensity=1;
			sun.SetActive(true);
			// The earth object is shown only when "tierra" is 0 or unset.
			if(PlayerPrefs.GetInt("tierra")==0) earth.SetActive(true); else earth.SetActive(false);
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.2f);
			aguaColor.SetColor("_ReflectColor",new Color(0.65f,0.65f,0.13f,0));
		}
		if(SceneManager.GetActiveScene().name=="insideMars"){
			luzFondo.intensity=0.4f;
			luzFondo.flare=newFlare;
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.09f);
		}
		if(SceneManager.GetActiveScene().name=="insideJupiter"){
			luzFondo.intensity=0.5f;
			luzFondo.flare=newFlare;
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.5f);
		}
		if(SceneManager.GetActiveScene().name=="insideSaturn"){
			luzFondo.intensity=0.4f;
			luzFondo.flare=newFlare;
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.3f);
		}
		if(SceneManager.GetActiveScene().name=="insideUranus"){
			luzFondo.intensity=0.5f;
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.5f);
			GameObject.Find("Agua").GetComponent<Renderer>().material=aguaDia;
			aguaColor.SetColor("_ReflectColor",Color.white);
		}
		if(SceneManager.GetActiveScene().name=="insideNeptune"){
			luzFondo.intensity=0.5f;
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.5f);
			GameObject.Find("Agua").GetComponent<Renderer>().material=aguaDia;
			aguaColor.SetColor("_ReflectColor",Color.white);
		}
		if(SceneManager.GetActiveScene().name=="insideTitan"){
			if(PlayerPrefs.GetInt("tierra")==0) earth.SetActive(true); else earth.SetActive(false);
			luzFondo.intensity=0.5f;
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.2f);
			aguaColor.SetColor("_ReflectColor",new Color(0.65f,0.65f,0.13f,0));
		}
		if(SceneManager.GetActiveScene().name=="insideEnceladus"){
			if(PlayerPrefs.GetInt("tierra")==0) earth.SetActive(true); else earth.SetActive(false);
			luzFondo.intensity=0.6f;
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.2f);
			aguaDia.SetColor("_ReflectColor",new Color(1,1,1,0.5f));
		}
		if(SceneManager.GetActiveScene().name=="insideEuropa"){
			if(PlayerPrefs.GetInt("tierra")==0) earth.SetActive(true); else earth.SetActive(false);
			luzFondo.intensity=0.7f;
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",1.2f);
			aguaDia.SetColor("_ReflectColor",new Color(1,1,1,0.5f));
		}
		}
		else
		{
			if(SceneManager.GetActiveScene().name=="insideMercury"){
			sun.SetActive(false);
			luzFondo.intensity=0.1f;
			}
			if(SceneManager.GetActiveScene().name=="insideVenus" || SceneManager.GetActiveScene().name=="insideGliese" || SceneManager.GetActiveScene().name=="insideKepler22b"){
				luzFondo.intensity=0.2f;
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.3f);
				aguaNoche.SetColor("_ReflectColor",new Color(0.15f,0.15f,0.15f,0));
			}
			if(SceneManager.GetActiveScene().name=="insideEarth"){
				luzFondo.intensity=0.3f;
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.4f);
				GameObject.Find("Agua").GetComponent<Renderer>().material=aguaNoche;
				// Only Earth's night setup also forces the global ambient light to black.
				RenderSettings.ambientLight=Color.black;
				aguaNoche.SetColor("_ReflectColor",new Color(0.15f,0.15f,0.15f,0));
			}
			if(SceneManager.GetActiveScene().name=="insideMoon"){
				sun.SetActive(false);
				if(PlayerPrefs.GetInt("tierra")==0) earth.SetActive(true); else earth.SetActive(false);
				luzFondo.intensity=0.1f;
				aguaNoche.SetColor("_ReflectColor",new Color(0.35f,0.35f,0.07f,0.5f));
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.2f);
			}
			if(SceneManager.GetActiveScene().name=="insideMars"){
				luzFondo.intensity=0.2f;
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.3f);
			}
			if(SceneManager.GetActiveScene().name=="insideJupiter"){
				luzFondo.intensity=0.2f;
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.3f);
			}
			if(SceneManager.GetActiveScene().name=="insideSaturn"){
				luzFondo.intensity=0.1f;
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.3f);
			}
			if(SceneManager.GetActiveScene().name=="insideUranus"){
				luzFondo.intensity=0.1f;
				GameObject.Find("Agua").GetComponent<Renderer>().material=aguaNoche;
				aguaNoche.SetColor("_ReflectColor",new Color(0.15f,0.15f,0.15f,0));
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.2f);
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.3f);
			}
			if(SceneManager.GetActiveScene().name=="insideNeptune"){
				luzFondo.intensity=0.1f;
				GameObject.Find("Agua").GetComponent<Renderer>().material=aguaNoche;
				aguaNoche.SetColor("_ReflectColor",new Color(0.15f,0.15f,0.15f,0));
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.2f);
			}
			if(SceneManager.GetActiveScene().name=="insideTitan"){
			if(PlayerPrefs.GetInt("tierra")==0) earth.SetActive(true); else earth.SetActive(false);
			luzFondo.intensity=0.2f;
			aguaColor.SetColor("_ReflectColor",new Color(0.35f,0.35f,0.07f,0.5f));
			sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.2f);
			}
			if(SceneManager.GetActiveScene().name=="insideEnceladus"){
				if(PlayerPrefs.GetInt("tierra")==0) earth.SetActive(true); else earth.SetActive(false);
				luzFondo.intensity=0.2f;
				aguaNoche.SetColor("_ReflectColor",new Color(0.15f,0.15f,0.15f,0));
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.2f);
			}
			if(SceneManager.GetActiveScene().name=="insideEuropa"){
				if(PlayerPrefs.GetInt("tierra")==0) earth.SetActive(true); else earth.SetActive(false);
				luzFondo.intensity=0.2f;
				aguaNoche.SetColor("_ReflectColor",new Color(0.15f,0.15f,0.15f,0));
				sky.GetComponent<Renderer>().material.SetFloat("_AMultiplier",0.2f);
			}	
		}
		// The lighting above is applied at once, but the message waits one second before mostrar
		// is raised.
		yield return new WaitForSeconds(1);
		mostrar=true;
		// Started after mostrar is set, so the text stays visible for 1 s of delay plus chequeo's
		// 5 or 12 s.
		StartCoroutine(chequeo());
		
		
		
	}
	/// <summary>
	/// The else-if chain corrects one axis per physics step. For example, with limX = (-500, 500)
	/// and x = 520 while salNave is false, x is set to 500. If y is also out of range, it is
	/// handled on a later step.
	/// </summary>
	public void FixedUpdate () {
	if(scriptPlayer.despegar==false) {	
		Vector3 pos=player.position;
		if(player.position.x<=limX.x){
			if(scriptPlayer.salNave==true){
				// With salNave true, crossing a horizontal bound calls volverAnave on the player
				// rather than clamping the position.
				player.gameObject.GetComponent<scriptPlayer>().volverAnave();
			}else{
				pos.x=limX.x;
				player.position=pos;
			}
		}else if(player.position.x>=limX.y){
			if(scriptPlayer.salNave==true){
				player.gameObject.GetComponent<scriptPlayer>().volverAnave();
			}else{	
				pos.x=limX.y;
				player.position=pos;
			}
		}
		else if(player.position.y<=limY.x){
			if(scriptPlayer.salNave==true){
				// Crossing a vertical bound while salNave is true sets health to zero instead of
				// returning the player.
				scriptHealth.curHp=0;
			}else{
				pos.y=limY.x;
				player.position=pos;
			}
		}
		else if(player.position.y>=limY.y){
			if(scriptPlayer.salNave==true){
				scriptHealth.curHp=0;
			}else{	
				pos.y=limY.y;
				player.position=pos;
			}
		}else if(player.position.z<=limZ.x){
			if(scriptPlayer.salNave==true){
				player.gameObject.GetComponent<scriptPlayer>().volverAnave();
			}else{
				pos.z=limZ.x;
				player.position=pos;
			}
		}
		else if(player.position.z>=limZ.y){
			if(scriptPlayer.salNave==true){
				player.gameObject.GetComponent<scriptPlayer>().volverAnave();
			}else{
				pos.z=limZ.y;
				player.position=pos;
			}
		}
	}
	}
	/// <summary>
	/// Layout is written for 1280x720 and scaled to the real screen. Because guiWidth is a float,
	/// the division is floating point.
	/// </summary>
	public void OnGUI(){			
		GUI.skin.font=font;
		// These sizes are written to the shared GUI.skin every frame, so they also apply to any
		// other OnGUI drawing that uses the skin.
		GUI.skin.button.fontSize=35;
		GUI.skin.label.fontSize=35;
		Vector2 guiMatrix = new Vector2(1,1);
		float guiWidth = 1280;
		float guiHeight =720;
	    Vector2 guiPivotPoint = new Vector2(0,0);
	    //scales the output matrix accordingly
	    guiMatrix = guiMatrix-new Vector2((1-Screen.width/guiWidth),(1-Screen.height/guiHeight));
	    GUIUtility.ScaleAroundPivot(guiMatrix,guiPivotPoint);
		GUI.skin.font=font;
		// GetStyle returns the skin's own Label style, so the UpperCenter alignment carries over
		// to every later label drawn with that skin.
		GUIStyle style = GUI.skin.GetStyle("Label");
    	style.alignment=TextAnchor.UpperCenter;
		if(mostrar==true && scriptPlayer.pause==false && simulator==false){
		// The mission text appears only when the scene's saved value is 0, the same key Start
		// checks for 1 to hide enemies.
		if(PlayerPrefs.GetInt(SceneManager.GetActiveScene().name)==0){
			GUI.contentColor=Color.yellow;


			if(SceneManager.GetActiveScene().name=="insideJupiter" || SceneManager.GetActiveScene().name=="insideSaturn"){
				if(language==0)
					GUI.Label(new Rect(width/2-350,guiHeight/2-100,700,200),"Destroy all enemies and core. Then leave the place.");
				else
					GUI.Label(new Rect(width/2-350,guiHeight/2-100,700,200),"Destruye a todos los enemigos y al nucleo. Luego sal del lugar.");
			
			}else if(SceneManager.GetActiveScene().name=="insideGliese"){
				if(language==0)
					GUI.Label(new Rect(width/2-350,guiHeight/2-100,700,200),"Destroy all enemies, rescue humans, land on the base. Then bring humans back to the Earth to earn credits.");
				else
					GUI.Label(new Rect(width/2-350,guiHeight/2-100,700,200),"Destruye a todos los enemigos, rescata a los seres humanos, aterriza en la base. Luego lleva a los humanos a la Tierra para obtener creditos.");
			}else if(SceneManager.GetActiveScene().name=="insideKepler22b"){
				// Kepler 22b uses a taller 300-unit rect for its longer text; the English version
				// sits at y 240 and the Spanish at 210.
				if(language==0)
					GUI.Label(new Rect(width/2-350,guiHeight/2-120,700,300),"You have reached Kepler 22b, your mission is to colonize the planet, to do that, first you must free it from dangerous creatures, then you must return to the earth and bring humans back to colonized the planet. You have to build at least 2 towns to colonize the planet");
				else
				GUI.Label(new Rect(width/2-350,guiHeight/2-150,700,300),"Has llegado a Kepler 22b, tu misión es colonizar el planeta, para ello debes primero liberarlo de criaturas peligrosas, luego deberás regresar a la tierra y traer humanos para que lo colonicen. Debes construir al menos 2 pueblos para colonizar el planeta.");
			}else{
				if(language==0)
					GUI.Label(new Rect(width/2-350,guiHeight/2-100,700,200),"Destroy all enemies and then land on the base.");
				else
					GUI.Label(new Rect(width/2-350,guiHeight/2-100,700,200),"Destruye a todos los enemigos y luego aterriza en la base.");
			}
		}
	}	
	}
	/// <summary>
	/// Waits 12 seconds on Kepler 22b, matching its longer text, and 5 seconds elsewhere, then
	/// clears the static flag so OnGUI stops drawing.
	/// </summary>
	public IEnumerator chequeo(){
		if(SceneManager.GetActiveScene().name=="insideKepler22b"){
			yield return new WaitForSeconds(12);
		mostrar=false;	
		}else{
			yield return new WaitForSeconds(5);
		mostrar=false;	
		}
		
	}
}
