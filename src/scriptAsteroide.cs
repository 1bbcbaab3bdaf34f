/*
 * Flies a rock toward a point near objetivo while spinning it. When the rock arrives or seven
 * seconds pass, it respawns at a random offset around referencia. All movement pauses while
 * scriptPlayer.factor is negative.
 */
using UnityEngine;

[System.Serializable]
public class scriptAsteroide : MonoBehaviour {
	
	public GameObject objetivo;
	private Vector3 objetivoB;
	private float rockVel;
	public Transform referencia;
	private float timer;
	
	private Transform myTransform;
	public void Awake (){
		myTransform=transform;
	}
	
	public void Start() {
		rockVel=40;
		reset();
	}

	public void Update () {
		if(scriptPlayer.factor>=0){
			myTransform.position = Vector3.MoveTowards(myTransform.position, objetivoB, Time.deltaTime*rockVel);
			myTransform.RotateAround(myTransform.position,myTransform.forward,10*Time.deltaTime);
			// The timer resets on arrival or timeout even when scriptSun.meteoritos is false, and
			// the rock then stays put because MoveTowards never overshoots objetivoB.
			if (Vector3.Distance(myTransform.position, objetivoB) <= 1 || timer >= 7){
				if (scriptSun.meteoritos)
				reset ();
				timer=0;
			}
			
			timer+=Time.deltaTime;
        }

    }
	
	public void reset (){
		// These are integer Range calls, so the upper bound is excluded: offsets run from -20 to
		// 19 on X and Z and from -5 to 4 on Y.
		myTransform.position = referencia.position + new Vector3(	Random.Range(-20,20), Random.Range(-5,5), Random.Range(-20,20));
		objetivoB = objetivo.transform.position + new Vector3(Random.Range(-20,20),0,0);
	}

}
