/*
 * Runs a beam weapon. Every frame it casts a ray forward up to range and tints the crosshair
 * material for the "right" laser. While gunLine is enabled, it drains health from what the ray
 * hits, chosen by collider tag and scaled by deltaTime, and spawns explosions at the hit point.
 * Only laser values "right" and "enemigo" raycast and play sounds. The once and once2 flags, set
 * by Explotar and Explotar2, pause raycasting while an explosion runs, and watchDog clears both
 * every two seconds. The line renderer's endpoints follow the transform every frame.
 */
using UnityEngine;
using System.Collections;

public class powerLaser : MonoBehaviour {

	/// <summary>
	/// Damage per second of continuous hit; at 15, a target with 30 health lasts about 2 seconds.
	/// </summary>
	public float restar = 15;
	public Material miraMat;
	public string laser;
	public GameObject explosion1;
	public GameObject explosionPlanet;
	public GameObject explosionSpace;
	private GameObject explosion;

	public LineRenderer gunLine;
	private Ray shootRay;

	public float range = 100f;
	private Transform myTransform;
	public AudioSource explosionAudio;

	public AudioSource laserSound2;
	private AudioSource laserSound;
	/// <summary>
	/// Seconds the beam has been on; it picks the sound and decides whether a hit gets the big or
	/// the small explosion.
	/// </summary>
	private float timer;

	private bool once = false;
	private bool once2 = false;
	private float timer2;
	public bool cambiaMat = false;


	void Awake ()
	{
		myTransform = transform;

		// The spawned explosion depends on the scene: level1 gets the space one, and any other
		// scene gets the planet one. Other laser values leave explosion unset.
		if(laser == "right" || laser == "enemigo")
		{
			if(Application.loadedLevelName == "level1")
				explosion = explosionSpace;
			else
				explosion = explosionPlanet;
		}				
	}
	
	void Start ()
	{
		gunLine.enabled = false;
		timer = 0 ;

		if(laser == "right" || laser == "enemigo")
			laserSound = GetComponent<AudioSource>();

		cambiaMat = true;
	}

	void LateUpdate ()
	{
		// Runs first so a stuck once or once2 flag is cleared before the raycast check.
		watchDog();

		if(laser == "right" || laser == "enemigo")
			if(gunLine.enabled)
			{
				timer += Time.deltaTime;

				// The first sound plays for the first 1.4 seconds of firing, then the second one
				// takes over.
				if(!laserSound.isPlaying && !(timer >= 1.4f))
					laserSound.Play();
				else if(timer >= 1.4f && !laserSound2.isPlaying)
					laserSound2.Play();
			}
			else
			{
				timer = 0;
				
				if(laserSound.isPlaying)
					laserSound.Stop();
				laserSound2.Stop();
			}


		RaycastHit mira = new RaycastHit();

		// No raycast happens while either explosion coroutine runs, so damage and crosshair color
		// pause; the trailing else turns the crosshair green on a miss.
		if(laser == "right" || laser == "enemigo")
			if(!once && !once2)
			if(Physics.Raycast(myTransform.position, myTransform.forward,out mira, range))
			{
				// Tags that count as targets turn the crosshair red; any other hit turns it green.
				if(mira.collider.tag == "enemigo" || mira.collider.tag == "battleship2" || mira.collider.tag == "nucleo" || mira.collider.tag == "pez" || mira.collider.tag == "crucero" || 
					mira.collider.tag == "asteroide" || mira.collider.tag == "playerX" || mira.collider.tag == "people" || mira.collider.tag == "people2" || mira.collider.tag == "casa" || mira.collider.tag == "robot")
				{
					if(cambiaMat && laser == "right")
						miraMat.color = Color.red;
				}
				else 
				{
					if(cambiaMat && laser == "right")
						miraMat.color = Color.green;
				}

				// Damage is applied only while the beam is visible.
				if(gunLine.enabled)
				{
					if(!once)
					{
						if(mira.collider.tag == "enemigo" || mira.collider.tag == "pez")
						{
							scriptEnemigo eScript = (scriptEnemigo) mira.transform.gameObject.GetComponent(typeof(scriptEnemigo));
							
							// Health drains by restar * deltaTime per frame. At or below zero,
							// each frame still on target starts an explosion unless one is
							// running: a big one after 0.25 seconds of firing, otherwise a small
							// one. Tag pez never explodes here.
							if( eScript.restaVida > 0 )
								eScript.restaVida = eScript.restaVida - restar * Time.deltaTime;
							else if(mira.collider.tag != "pez" && !once)
							{
								if(timer > 0.25f)
									StartCoroutine(Explotar(mira.point));
								else
									StartCoroutine(Explotar2(mira.point));
							}

							eScript.tocado = true;
							eScript.mirar = true;

							// Type 11 cross-fades to hit unless it is already playing it; type 16
							// plays damage on a child animation.
							if(eScript.enemigoTipo == 11)
							if(!mira.transform.gameObject.GetComponent<Animation>().IsPlaying("hit"))
								mira.transform.gameObject.GetComponent<Animation>().CrossFade("hit");

							if(eScript.enemigoTipo == 16)// el crab
								(mira.transform.gameObject.GetComponentInChildren(typeof(Animation)) as Animation).Play("damage");

						}
						else if(mira.collider.tag == "battleship2")
						{
							scriptBarco boatScript = (scriptBarco) mira.transform.gameObject.GetComponent(typeof(scriptBarco));
							
							if( boatScript.restaVida > 0 )
								boatScript.restaVida = boatScript.restaVida - restar * Time.deltaTime;
							else if(!once)
								StartCoroutine(Explotar(mira.point));

							boatScript.tocado = true;
						}
						else if(mira.collider.tag == "nucleo")
						{
							scriptNucleo nucleoScript = (scriptNucleo) mira.transform.gameObject.GetComponent(typeof(scriptNucleo));
							
							if( scriptNucleo.restaVida > 0 )
								scriptNucleo.restaVida -= restar * Time.deltaTime;
							else if(!once)
								StartCoroutine(Explotar(mira.point));
						}
						else if( mira.collider.tag == "crucero" )
						{
							scriptEnemigo eScript = (scriptEnemigo)mira.transform.gameObject.GetComponentInParent(typeof(scriptEnemigo));
							
							if( eScript.restaVida > 0 )
								eScript.restaVida = eScript.restaVida - restar * Time.deltaTime;
							else if(!once)
								StartCoroutine(Explotar(mira.point));

							eScript.tocado = true;
						}
						else if( mira.collider.tag == "casa" )
						{
							if(timer > 0.25f)
								StartCoroutine(Explotar(mira.point));
							else
								StartCoroutine(Explotar2(mira.point));

							StartCoroutine(((scriptCasas) mira.transform.gameObject.GetComponent(typeof(scriptCasas))).Explotar());
						}
						else if( mira.collider.tag == "disparo" )
						{
							StartCoroutine(Explotar2(mira.point));
							// Hit projectiles are destroyed with a small explosion.
							Destroy(mira.collider.gameObject);
						}
						else if( mira.collider.tag == "asteroide" )
						{
							StartCoroutine(Explotar2(mira.point));
							((scriptAsteroide)mira.transform.gameObject.GetComponent(typeof(scriptAsteroide))).reset();
						}
						else if( mira.collider.tag == "playerX" )
						{
							// Drains health down to 40, after which hits only trigger explosions
							// and deal no more damage.
							if(scriptHealth.curHp > 40)
								scriptHealth.curHp -= restar * Time.deltaTime;
							else
								StartCoroutine(Explotar(mira.point));
						}
						else if( mira.collider.tag == "people" || mira.collider.tag == "people2" )
						{
							if(timer > 0.25f)
								StartCoroutine(Explotar(mira.point));
							else
								StartCoroutine(Explotar2(mira.point));

							Destroy(mira.collider.gameObject);
						}
						else if( mira.collider.tag == "player0" )
						{
							// Same pattern as playerX with a threshold of 38; it also flags
							// damage, and at the threshold it sets scriptPlayer.explota.
							if(scriptHealth.curHp > 38)
							{
								scriptHealth.damage = true;
								scriptHealth.curHp -= restar * Time.deltaTime;
							}
							else
							{
								StartCoroutine(Explotar(mira.point));
								scriptPlayer.explota = true;
							}
						}
						else if( mira.collider.tag == "suelo" || mira.collider.tag == "base" || mira.collider.tag == "barras" )
						{
							if(!once)
							{
								if(timer > 0.25f)
									StartCoroutine(Explotar(mira.point));
								else
									StartCoroutine(Explotar2(mira.point));
							}
						}
					}
				}

			} 
			else if(cambiaMat && laser == "right")
				miraMat.color = Color.green;

		// The beam always ends range units ahead, not at the hit point.
		shootRay.origin = myTransform.position;
		shootRay.direction = myTransform.forward;

		gunLine.SetPosition(0, myTransform.position);
		gunLine.SetPosition(1, shootRay.origin + shootRay.direction * range);
	}

	/// <summary>
	/// Spawns a new explosion object; once blocks raycasts for one second.
	/// </summary>
	public IEnumerator Explotar( object posicion )
	{
		once = true;
		Instantiate(explosion, (Vector3)posicion, myTransform.rotation);
		explosionAudio.Play();
		yield return new WaitForSeconds(1);
		once = false;
	}

	/// <summary>
	/// Moves and shows the shared explosion1 object for 0.4 seconds, then plays the sound as it
	/// hides.
	/// </summary>
	public IEnumerator Explotar2( object posicion )
	{
		once2 = true;
		explosion1.transform.position = (Vector3)posicion;
		explosion1.SetActive(true);
		yield return new WaitForSeconds(0.4f);
		explosion1.SetActive(false);
		explosionAudio.Play();
		once2 = false;
	}

	//reinicia los bool once y once2 en caso de caida de fps
	public void watchDog ()
	{
		// Every 2 seconds both flags are forced false, even in the middle of a coroutine, so
		// raycasting resumes if a reset was missed.
		timer2 += Time.deltaTime;

		if(timer2 > 2)
		{
			once = false;
			once2 = false;
			timer2 = 0;
		}
	}
}
