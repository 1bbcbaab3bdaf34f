/*
 * Runs an atmosphere volume. OnTriggerEnter from the player0-tagged collider sets entro and turns
 * on fog and an entry particle effect. OnTriggerExit sets salio. Estado then ramps
 * RenderSettings.fogDensity and the particle lifetime every frame until the exit finishes. Volumes
 * tagged insideMercury, insideMoon, insideEuropa or insideEnceladus skip fog and visuals but still
 * toggle gravity. Colliders tagged enemigo that enter are shrunk, then lifted and restored.
 */
using UnityEngine;

[System.Serializable]
public class scriptAtm2 : MonoBehaviour {
	
	/// <summary>
	/// Static, so every instance shares it; while it is set, the exit branch of Estado turns fog
	/// off at once instead of thinning it.
	/// </summary>
	[System.NonSerialized]
	public static bool anillo;
	
    public Renderer llamarada;
	public GameObject planetM;
	
	private bool simulator;

	public ParticleSystem atmIntro;
	private Color cFogColor;
	public Color cFogColorDia = new Color ( 0.79f , 0.49f , 0.35f , 1 );
	public Color cFogColorNoche = new Color ( 0.21f , 0.13f , 0.09f , 1 );
	public float nFogDensity = 0.04f;
	
	private bool entro;
	private bool salio;
	public  FauxGravityBody gravedad;
	
	public GameObject stars;
	public AudioClip explosionAudio;
	public Transform explosion2;
	
	private Transform myTransform;
	
	public void Awake (){
		myTransform = transform;
	}
	public void Start(){
		anillo = false;
		entro = salio= false;
		
		RenderSettings.fogDensity = 0;
		
		simulator = mainMenu.simulator;
	}
	
	private Vector3 size;
	private GameObject enemigo;
	private bool reducirEnemigo;
	
	public void Update () {
		Estado();
		
		// Shrinks the captured enemy by 0.01 per second on each axis; once its x scale reaches
		// zero, it is lifted 250 units and given back the scale saved on entry.
		if (reducirEnemigo) {
			if (enemigo.gameObject.transform.localScale.x > 0) {
				enemigo.gameObject.transform.localScale -= Vector3.one * 0.01f * Time.deltaTime;
			} else {
				Vector3 position = enemigo.gameObject.transform.position;
				enemigo.gameObject.transform.position = position = new Vector3(position.x, position.y + 250, position.z);
				enemigo.gameObject.transform.localScale = size;
				reducirEnemigo = false;	
			}
		}
	}

	public void Estado (){
		if (salio){
            // On exit, any density above 0.0002 is cut to 0.0002 and then lowered by 0.0001 per
            // second, so the fade takes about 2 seconds before fog is switched off and salio
            // cleared.
            if (RenderSettings.fogDensity > 0 && !anillo && scriptVistas.contador != 4){
                if (RenderSettings.fogDensity > 0.0002f){
                RenderSettings.fogDensity = 0.0002f;}
                else 
                RenderSettings.fogDensity -= 0.0001f * Time.deltaTime;
            }
            else{
                RenderSettings.fog = false;
                atmIntro.enableEmission = false;
                salio = false;
            }
			
			// Lifetime falls 0.1 per second from the 1 set on entry, so it passes 0.05 after about
			// 9.5 seconds and emission stops.
			if (atmIntro.startLifetime > 0.05f)
				atmIntro.startLifetime -= 0.1f * Time.deltaTime;
			else
				atmIntro.enableEmission = false;
		}
		
		else if(entro){
			// Density starts at 0 on entry and climbs at 0.0001 per second for about 2 seconds
			// until it passes 0.0002; then it rises at 0.05 per second, reaching the default 0.04
			// in under a second more.
			if (RenderSettings.fogDensity < nFogDensity && scriptVistas.contador != 4){
				if (RenderSettings.fogDensity > 0.0002f)
					RenderSettings.fogDensity += 0.05f * Time.deltaTime;
				else
					RenderSettings.fogDensity += 0.0001f * Time.deltaTime;
			}
			if (atmIntro.startLifetime > 0.05f){
				atmIntro.startLifetime -= 0.1f * Time.deltaTime;
				if(scriptVistas.contador != 2)atmIntro.enableEmission = true;
				else atmIntro.enableEmission = false;
				} else
				atmIntro.enableEmission = false;
		}
	}

    
	public void OnTriggerEnter (Collider other){
		if (other.gameObject.tag == "player0"){
			if (gameObject.tag != "insideMercury" && gameObject.tag != "insideMoon" && gameObject.tag != "insideEuropa" && gameObject.tag != "insideEnceladus"){
				llamarada.enabled = false;
				entro = true;
				salio = false;
  
				RenderSettings.fogDensity = 0;
				RenderSettings.fog = true;
				atmIntro.enableEmission = true;
				atmIntro.startLifetime = 1;
			
			}
			FauxGravityBody.planeta = gameObject.tag;
			gravedad.enabled = true;
			// Entering while scriptPlayer.factor is 1.5 or more spawns an explosion, plays its
			// clip and sets scriptHealth.curHp to zero.
			if(scriptPlayer.factor >= 1.5f){
				Instantiate(explosion2, other.transform.position, myTransform.rotation);
				AudioSource.PlayClipAtPoint(explosionAudio, other.transform.position); 	
				scriptHealth.curHp = 0;
			}
		}
		if (other.gameObject.tag == "enemigo") {
			size = other.gameObject.transform.localScale;
			enemigo = other.gameObject;
			reducirEnemigo = true;
		}
	}
	
	public void OnTriggerStay (Collider other){
		if (other.gameObject.tag == "player0"){
			if (gameObject.tag != "insideMercury" && gameObject.tag != "insideMoon" && gameObject.tag != "insideEuropa" && gameObject.tag != "insideEnceladus"){
				
				// The colour applied is the blend from the previous frame; it then eases toward
				// the day colour while the player is closer to the world origin than this volume's
				// distance plus 20, otherwise toward night.
				RenderSettings.fogColor = cFogColor;
                if (Vector3.Distance(other.transform.position, Vector3.zero) < Vector3.Distance(myTransform.position, Vector3.zero) +20)
                    cFogColor = Vector4.Lerp(cFogColor, cFogColorDia, 5*Time.deltaTime);
                else
                    cFogColor = Vector4.Lerp(cFogColor, cFogColorNoche, 5*Time.deltaTime);
                

                stars.SetActive(false);
			}
			scriptAtm.dentroAtm = true;
			
			scriptPlayer.hyperOn = false;
			// The gravity state is rechecked every frame inside the volume, so block2 can override
			// the enabling done on entry.
			if (!scriptPlayer.block2)
				gravedad.enabled = true; 
			else
				gravedad.enabled = false;
							
		}
	}
	
	public void OnTriggerExit (Collider other){
		if (other.gameObject.tag == "player0"){
			if (gameObject.tag != "insideMercury" && gameObject.tag != "insideMoon" && gameObject.tag != "insideEuropa" && gameObject.tag != "insideEnceladus"){
				llamarada.enabled = true;

				entro = false;
				salio = true;
				
				// Exit restarts density at nFogDensity so that Estado has fog to fade; with
				// scriptVistas.contador equal to 3, the current density is kept.
				if(scriptVistas.contador != 3)RenderSettings.fogDensity = nFogDensity;
		
				stars.SetActive(true);
			}
		}
		// These two lines run for every collider that exits, not only the player.
		scriptAtm.dentroAtm = false;
		gravedad.enabled = false; 

	}
	
}
