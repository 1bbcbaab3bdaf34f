/*
 * While the player stays inside this trigger and is outside the atmosphere, it applies a custom
 * fog, shows the warning and reference object, and turns off hyper mode. If the player is inside
 * the atmosphere, it hides them instead. Leaving the trigger restores the fog values cached at
 * start.
 */
using UnityEngine;

[System.Serializable]  
public class scriptRing : MonoBehaviour {
	public AudioClip explosionAudio;
	public Transform explosion;
	private GameObject target;
	
	public Color cFogColor = new Color(0,0.4F,0.7F,1);
	public float nFogDensity = 0.04F;
	public GameObject referencia;
	
	private bool defaultFog;
	private Color defaultFogColor;
	private float defaultFogDensity;
	
	private Transform myTransform;

	public void Awake () {
		myTransform = transform;
	}
	
	public void Start () {
		target = GameObject.FindWithTag ("player0");
		
		// These values are stored so that OnTriggerExit can put back the scene's own fog.
		defaultFog = RenderSettings.fog;
		defaultFogColor = RenderSettings.fogColor;
		defaultFogDensity = RenderSettings.fogDensity;
	}
	
	/// <summary>
	/// Called every physics step while overlapping, so these settings are reapplied continually
	/// rather than once.
	/// </summary>
	public void OnTriggerStay (Collider other) {
		if (other.gameObject.tag == "player0" && scriptAtm.dentroAtm == false) {
			scriptWarning.start = true;
			referencia.SetActive(true);
			scriptPlayer.hyperOn = false;
			RenderSettings.fog = true;
			RenderSettings.fogColor = cFogColor;
			RenderSettings.fogDensity = nFogDensity;
			scriptAtm2.anillo = true;
		} else {
			if (other.gameObject.tag == "player0" && scriptAtm.dentroAtm == true) {
				referencia.SetActive(false);
				scriptWarning.start = false;
				scriptAtm2.anillo = false;
			}
		}
	}
	
	public void OnTriggerExit (Collider other) {
		if (other.gameObject.tag == "player0" && scriptAtm.dentroAtm == false) {
			scriptWarning.start = false;
			referencia.SetActive(false);
			RenderSettings.fog = defaultFog;
			RenderSettings.fogColor = defaultFogColor;
			RenderSettings.fogDensity = defaultFogDensity;
			RenderSettings.fog = false;
		}
	}

}
