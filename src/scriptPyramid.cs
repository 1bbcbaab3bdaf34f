/*
 * Rotates the object back and forth around a fixed point on a timed cycle. Once it has lost a
 * child or touched the ground, it hands the object to physics and repeats an explosion with sound.
 * Player contact pauses the cycle for two seconds, flips the turn direction and takes five health;
 * ground contact lowers a value on each listed enemy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]  
public class scriptPyramid : MonoBehaviour {

	public GameObject[] enemigos;
	public Vector3 posicion;
	public GameObject explosion;
	public AudioClip explosionAudio;
	public Transform target;
	public Vector3 referencia = new Vector3(0,0,0);
	
	private float cont;
	private float cont2;
	private bool parar;
	private Transform myTransform;
	
	private float vel;
	private bool caer;
	
	public void Awake () {
		myTransform = transform;
	}

	public void Start () {
		caer = false;
		vel = 2;
		explosion.SetActive(false);
		cont = 0;
		cont2 = 0;

	}
	
	public void Update () {
		// Fewer than four children, or the ground having been touched, switches the object to a
		// non-kinematic rigidbody.
		if (myTransform.childCount < 4 || caer) {
			GetComponent<Rigidbody>().WakeUp();
			GetComponent<Rigidbody>().isKinematic = false;
			// cont adds real seconds each frame, so the explosion is re-shown every six seconds
			// while falling.
			if (cont >= 6) {
				explosion.SetActive(true);
				AudioSource.PlayClipAtPoint(explosionAudio, target.position);
				cont = 0;
			}
			cont = cont + Time.deltaTime;
		}
		else {
			if(parar == false) {
				// cont2 grows at half speed, so each span takes twice as long: 20 seconds turning,
				// 10 still, 20 turning back, 10 still, then reset.
				cont2 = cont2 + 0.5F * Time.deltaTime;
				if (cont2 < 10) {
					myTransform.RotateAround(referencia, Vector3.up, vel * Time.deltaTime);
				}
				else {
					if (cont2 < 15) { 
						return;
					} else {
						if (cont2 < 25) {
							myTransform.RotateAround(referencia, Vector3.up, -vel * Time.deltaTime);
						} else {
							if (cont2 < 30) {
								return;
							} else {
								cont2 = 0;
							}
						}
					}
				}
			}
		}
	}

	public void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "player0") {
			StartCoroutine(pararse());
			StartCoroutine((other.gameObject.GetComponent ("scriptPlayer") as scriptPlayer).Explotar());
			scriptHealth.curHp -= 5;
			// Swapping between 2 and -2 reverses whichever turn phase is running.
			if (vel == 2) {
				vel = -2;
			} else {
				vel = 2;
			}
		} else{
			if (other.gameObject.tag == "suelo") {
				caer = true;
				// Indexes 0 through 7, so enemigos needs at least eight entries.
				for (int i = 0; i <= 7; i++) {
					if (enemigos[i]) {
						(enemigos[i].GetComponent ("scriptEnemigo") as scriptEnemigo).restaVida = (enemigos[i].GetComponent ("scriptEnemigo") as scriptEnemigo).restaVida - 3;
					}
				}
			}
		}
	}

	public IEnumerator pararse () {
		parar = true;
		yield return new WaitForSeconds(2);
		parar = false;
	}
}
