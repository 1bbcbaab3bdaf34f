/*
 * Switches the scene between three planetary systems (Venus, Gliese 176b, Kepler 22b) by restyling
 * one shared planet object, tracking which is current in the static system index. Start applies
 * the current system's look and uses PlayerPrefs flags to decide whether this portal should exist.
 * OnTriggerEnter decides whether the player survives entry and snaps them to the centre, and
 * OnTriggerStay runs the transit, adding to cont until it passes tiempo. salir then applies the
 * next system and releases the player. A wormBlack of 0 toggles Venus and Gliese; any other value
 * goes Gliese to Kepler to Venus and then disables itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class wormhole : MonoBehaviour {
	public int wormBlack;
	public GameObject planeta;
	public Material[] planetaMaterial;
	public MeshRenderer venusSphere;
	public Material[] venusSphereMaterial;
	public GUIText nombrePlaneta;
	public GameObject[] desactivar;
	public GameObject flota;
	[System.NonSerialized]
	public static int system;
	public scriptSun scriptSun;
	public scriptNiveles scriptNiveles;
	[System.NonSerialized]
	public static bool stay;
	private bool simulator;
	public GameObject inside;
	/// <summary>
	/// Spin rate in degrees per frame. It ramps from 0 by 0.2 per second and stops growing once
	/// past 0.4, about 2 seconds in.
	/// </summary>
	private float acelerar;
	private float cont;
	/// <summary>
	/// Seconds spent inside before exit. Once cont exceeds it, OnTriggerStay stops working and
	/// salir runs.
	/// </summary>
	public float tiempo = 21.0f;
	public GameObject mira;
	private Transform myTransform;
	public GameObject blackHole;
	private bool once;
	public GameObject wormHolePrefab;
	/// <summary>
	/// Read only in Start, so an sSystem1 change made later only affects the black hole after the
	/// next Start.
	/// </summary>
	private int soldBH;
	
	public virtual void Awake() { //script que activara el wormHole superior (spawn en tierra)
		myTransform = transform;
	}
	
	public virtual void Start() {
		soldBH = PlayerPrefs.GetInt("sSystem1");
		once = false;
		stay = false;
		simulator = mainMenu.simulator;
		acelerar = 0;
		cont = 0;
		// Each branch applies one system's fog colours, planet material, name and sphere material.
		// Only system 0 calls scriptNiveles and shows desactivar[0].
		if (system == 0) {
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorDia = new Color(0.969f,0.882f,0.557f,1);
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorNoche = new Color(0.349f,0.318f,0.2f,1);
			((MeshRenderer)planeta.GetComponent(typeof(MeshRenderer))).material = planetaMaterial[0];
			nombrePlaneta.text = "Venus";
			venusSphere.material = venusSphereMaterial[0];
			desactivar[0].SetActive(true);
			scriptNiveles.system(0);
			scriptSun.system(0);
			flota.SetActive(false);
		} else if (system == 1) {
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorDia = new Color(0.765f,0.522f,0.969f,1);
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorNoche = new Color(0.302f,0.204f,0.384f,1);
			((MeshRenderer)planeta.GetComponent(typeof(MeshRenderer))).material = planetaMaterial[1];
			nombrePlaneta.text = "Gliese 176b";
			venusSphere.material = venusSphereMaterial[1];
			desactivar[0].SetActive(false);
			scriptSun.system(1);
			if (!simulator && PlayerPrefs.GetInt("insideGliese") == 0) flota.SetActive(true);
		} else if (system == 2) {
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorDia = new Color(0.54f,0.84f,0.97f,1);
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorNoche = new Color(0.055f,0.086f,0.098f,1);
			((MeshRenderer)planeta.GetComponent(typeof(MeshRenderer))).material = planetaMaterial[2];
			nombrePlaneta.text = "Kepler 22b";
			venusSphere.material = venusSphereMaterial[1];
			desactivar[0].SetActive(false);
			scriptSun.system(2);
			if (!simulator) flota.SetActive(false);
		}
		// Overrides the branches above, so flota stays visible only in system 1, outside the
		// simulator, while insideGliese is 0.
		if (simulator || PlayerPrefs.GetInt("insideGliese") == 1) flota.SetActive(false);
		// A wormBlack 0 portal moves flota to its own position and hides itself in Kepler 22b. A
		// nonzero portal hides itself in Venus or while sSystem1 is 0. Both kinds hide while
		// insideEarth is 0 outside the simulator.
		if (wormBlack == 0) {
			flota.transform.position = myTransform.position;
			if ((PlayerPrefs.GetInt("insideEarth") == 0 && !simulator) || system == 2) gameObject.SetActive(false); //peta al inicio (solo el primer día en jugar) just in case
		} else if ((PlayerPrefs.GetInt("insideEarth") == 0 && !simulator) || (system == 0 || PlayerPrefs.GetInt("sSystem1") == 0)) gameObject.SetActive(false); //da error al reactivar activo
	}
	
	public virtual void Update() {
		// After the transit time, the tunnel spins at 100 degrees per second about Y and its
		// texture scrolling stays off until OnTriggerEnter re-enables it.
		if (cont > tiempo) {
			inside.transform.Rotate(new Vector3(0,-100*Time.deltaTime,0));
			((OceanTexMovement)inside.GetComponent(typeof(OceanTexMovement))).enabled = false;
		}
		// Handles system becoming 2 after Start has run; once limits this to a single call.
		if (system == 2 && wormBlack == 0 && !once) {
			gameObject.SetActive(false);
			once = true;
		}
	}
	
	//wormHoleNegro
	public virtual void OnTriggerExit(Collider other) {
		// Restores the two objects OnTriggerEnter hid, when the player leaves a nonzero portal.
		if (other.gameObject.tag == "player0" && wormBlack != 0) {
			desactivar[2].SetActive(true);
			desactivar[1].SetActive(true);
		}
	}

	public virtual void OnTriggerStay(Collider other) {
		// Gating on cont < tiempo means salir starts only from the frame where cont first passes
		// tiempo. Later frames skip the body until cont is reset.
		if (other.gameObject.tag == "player0" && cont < tiempo) {
			stay = true;
			if (scriptHealth.curHp > 0) {
				scriptSun.sunColor.enabled = false;
				cont += Time.deltaTime;
				// Adds only while at most 0.4, so the final value can sit slightly above it, e.g.
				// 0.4 + 0.2 × one frame's deltaTime.
				if (acelerar <= 0.4f) acelerar += 0.2f*Time.deltaTime;
				((Renderer)GetComponent(typeof(Renderer))).enabled = false;
				scriptPlayer.block2 = true;
				scriptPlayer.factor = 0;
				inside.SetActive(true);
				// Fades the tunnel in at 1 alpha per second. salir sets alpha back to 0, so the
				// next transit fades in from transparent.
				if (inside.transform.gameObject.GetComponent<Renderer>().material.color.a < 1) {
					float alpha = inside.transform.gameObject.GetComponent<Renderer>().material.color.a + Time.deltaTime;
					Color auxColor = inside.transform.gameObject.GetComponent<Renderer>().material.color;
					auxColor.a = alpha;
					inside.transform.gameObject.GetComponent<Renderer>().material.color = auxColor;
				}
				// Turns acelerar degrees per frame about Z, not scaled by deltaTime.
				myTransform.Rotate(new Vector3(0,0,1*acelerar));
				mira.SetActive(false);
				if (!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
				if (cont > tiempo) StartCoroutine(salir());
			} else GetComponent<AudioSource>().Stop();
		}
	}
	
	/// <summary>
	/// A wormBlack 0 portal toggles system 0 and 1, turning the black hole off in Venus and on in
	/// Gliese when soldBH is 1. A nonzero portal moves 2 to 0 and 1 to 2, and leaves system 0
	/// unchanged.
	/// </summary>
	public virtual IEnumerator salir() {
		if (wormBlack == 0) {
			if (system == 1) {
				((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorDia = new Color(0.969f,0.882f,0.557f,1);
				((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorNoche = new Color(0.349f,0.318f,0.2f,1);
				((MeshRenderer)planeta.GetComponent(typeof(MeshRenderer))).material = planetaMaterial[0];
				nombrePlaneta.text = "Venus";
				venusSphere.material = venusSphereMaterial[0];
				desactivar[0].SetActive(true);
				scriptNiveles.system(0);
				scriptSun.system(0);
				system = 0;
				flota.SetActive(false);
				blackHole.SetActive(false);
			} else if (system == 0) {
				((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorDia = new Color(0.765f,0.522f,0.969f,1);
				((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorNoche = new Color(0.302f,0.204f,0.384f,1);
				((MeshRenderer)planeta.GetComponent(typeof(MeshRenderer))).material = planetaMaterial[1];
				nombrePlaneta.text = "Gliese 176b";
				venusSphere.material = venusSphereMaterial[1];
				scriptSun.system(1);
				system = 1;
				if (!simulator && PlayerPrefs.GetInt("insideGliese") == 0) flota.SetActive(true);
				if (soldBH == 1) blackHole.SetActive(true);
			}
		} else if (system == 2) {
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorDia = new Color(0.969f,0.882f,0.557f,1);
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorNoche = new Color(0.349f,0.318f,0.2f,1);
			((MeshRenderer)planeta.GetComponent(typeof(MeshRenderer))).material = planetaMaterial[0];
			nombrePlaneta.text = "Venus";
			venusSphere.material = venusSphereMaterial[0];
			desactivar[0].SetActive(true);
			scriptNiveles.system(0);
			scriptSun.system(0);
			system = 0;
			flota.SetActive(false);
		} else if (system == 1) {
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorDia = new Color(0.54f,0.84f,0.97f,1);
			((scriptAtm2)planeta.GetComponentInChildren(typeof(scriptAtm2))).cFogColorNoche = new Color(0.055f,0.086f,0.098f,1);
			((MeshRenderer)planeta.GetComponent(typeof(MeshRenderer))).material = planetaMaterial[2];
			nombrePlaneta.text = "Kepler 22b";
			venusSphere.material = venusSphereMaterial[1];
			scriptSun.system(2);
			system = 2;
			if (!simulator) flota.SetActive(false);
		}
		Radar.llamada = true;
		if (scriptVistas.contador != 2) scriptVistas.contador = 0;
		// Only a wormBlack 0 portal waits a second before the player is released.
		if (wormBlack == 0) yield return new WaitForSeconds(1);
		stay = false;
		scriptSun.sunColor.enabled = true;
		Color auxColor = inside.transform.gameObject.GetComponent<Renderer>().material.color;
		auxColor.a = 0;
		inside.transform.gameObject.GetComponent<Renderer>().material.color = auxColor;
		if (wormBlack == 0) inside.SetActive(false);
		scriptPlayer.block2 = false;
		if (!simulator) mira.SetActive(true);
		scriptPlayer.factor = 1.5f;
		// cont stays above tiempo for these 3 seconds, so OnTriggerStay ignores the player until
		// the reset below or a new OnTriggerEnter.
		if (wormBlack == 0) {
			yield return new WaitForSeconds(2);
			((Renderer)GetComponent(typeof(Renderer))).enabled = true;
			yield return new WaitForSeconds(1);
			GetComponent<AudioSource>().Stop();
			cont = 0;
			acelerar = 0;
			inside.transform.rotation = myTransform.rotation;
		} else {
			// A nonzero portal is single-use. On reaching Venus with insideEarth at 1 it activates
			// wormHolePrefab, then restores the objects hidden on entry and deactivates itself.
			yield return new WaitForSeconds(2);
			if ((PlayerPrefs.GetInt("insideEarth") == 1 && system == 0) || (simulator && PlayerPrefs.GetInt("insideEarth") == 1 && system == 0)) wormHolePrefab.SetActive(true);
			((Renderer)GetComponent(typeof(Renderer))).enabled = true;
			cont = 0;
			acelerar = 0;
			inside.transform.rotation = myTransform.rotation;
			desactivar[2].SetActive(true);
			desactivar[1].SetActive(true);
			gameObject.SetActive(false);
		}
	}
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "player0") {
			cont = 0;
			acelerar = 0;
			if (wormBlack == 0) {
				// Entering at a factor above 2 kills the player.
				if (scriptPlayer.factor > 2) scriptHealth.curHp = 0;
			} else {
				desactivar[2].SetActive(false);
				// A nonzero portal needs hyperOn. Without it, the player is sent back to
				// lastPosition and killed; with it, the flag is consumed.
				if (!scriptPlayer.hyperOn) {
					other.gameObject.transform.position = scriptPlayer.lastPosition;
					scriptHealth.curHp = 0;
				} else {
					desactivar[1].SetActive(false);
					scriptPlayer.hyperOn = false;
				}
			}
			// Hides the fleet in Gliese 176b, otherwise desactivar[0].
			if (system == 1) flota.SetActive(false);
			else desactivar[0].SetActive(false);
			((OceanTexMovement)inside.GetComponent(typeof(OceanTexMovement))).enabled = true;
			// Snaps the player to the wormhole's centre and orientation for the transit; a player
			// killed for want of hyperdrive stays at lastPosition.
			if (wormBlack == 0 || scriptHealth.curHp > 0) {
				other.transform.position = myTransform.position;
				other.transform.rotation = myTransform.rotation;
			}
			if (scriptVistas.contador == 4) scriptVistas.contador = 0;
		} else if (other.gameObject.tag == "enemigo" && wormBlack == 0) other.gameObject.transform.position = myTransform.position + 50*Vector3.up;
	}
}
