/*
 * Runs one enemy each frame, with the integer enemigoTipo choosing which branch of movement,
 * attack and death code applies. Update starts vista every frame. vista shows or hides the
 * renderers by distance to the object tagged "player0", and while the enemy is visible it starts
 * alcance (movement and attacks) and vida (death). Attacks pass through ataque1, which spawns a
 * projectile and is gated by creado. Deaths end in Explotar or Destruir, and Destruir sets
 * Radar.llamada before destroying the object. Trigger callbacks feed the shared flags mirar and
 * dispara, and touching "ATM2" starts a shrink-and-lift that Update performs.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class scriptEnemigo : MonoBehaviour
{
	/// <summary>
	/// Only type 44 uses its gunLine, switching it on and off in alcance, vista and vida.
	/// </summary>
	public powerLaser powerLaser;
	/// <summary>
	/// Prefab spawned 5 units above the enemy by Explotar when scriptPlayer.averia1 is nonzero,
	/// outside level1.
	/// </summary>
	public GameObject gema;
	/// <summary>
	/// Spawn positions. Start and the type 12 respawn read only index 0 or 1, so the array needs at
	/// least two entries.
	/// </summary>
	public Vector3[] posicion;
	/// <summary>
	/// Static, so every enemy shares it. Each enemy's Start resets it to false. While it is true,
	/// vista skips alcance.
	/// </summary>
	[NonSerialized]
	public static bool pause;
	public Animator animator;
	/// <summary>
	/// Type code that selects the branches in alcance, vida and the trigger handlers. Values the
	/// code tests are 1 to 12, 14 to 17, 20 and 44.
	/// </summary>
	public int enemigoTipo;
	public Material matProbe;
	public Material powerLaserTexture;
	/// <summary>
	/// For type 44, Start reads indices 0 to 3 for the body texture and 5 to 7 for the laser
	/// texture, so the array must reach index 7.
	/// </summary>
	public Texture[] probeTextures;
	/// <summary>
	/// Centre of the fire cooldown. ataque1 waits a random float between velDisparo - 1 and
	/// velDisparo + 1, so 3 gives 2 to 4 seconds.
	/// </summary>
	public float velDisparo;
	/// <summary>
	/// Units per second for MoveTowards and Translate. Divided by 10 it becomes the degrees per
	/// second of every RotateAround orbit, so 30 gives 3.
	/// </summary>
	public float enemyVel;
	public GameObject explosion;
	public AudioClip explosionAudio;
	/// <summary>
	/// Slerp factor per second for every turn.
	/// </summary>
	public float velocidadGiro;
	/// <summary>
	/// Turret transform. alcance measures its distance before checking the type, so every type
	/// needs it assigned.
	/// </summary>
	public Transform torreta;
	/// <summary>
	/// True while a shot's cooldown runs in ataque1, so the one coroutine started per frame spawns
	/// only one projectile per cooldown.
	/// </summary>
	public bool creado;
	/// <summary>
	/// ataque2 sets and clears this within the same call.
	/// </summary>
	public bool creado2;
	public Transform disparo;
	public Transform mordida;
	/// <summary>
	/// Spawn point of every projectile. lanzador2 is used only by type 9 for a second shot.
	/// </summary>
	public Transform lanzador1;
	public Transform lanzador2;
	/// <summary>
	/// Centre that type 1 approaches and circles in level1. alcance takes its distance for every
	/// type, so it must be assigned.
	/// </summary>
	public Transform planeta;
	/// <summary>
	/// Detection range. Most branches act only when the target is closer than this or mirar is set.
	/// </summary>
	public float distanciaUmbral;
	/// <summary>
	/// Health. vida starts the death handling once it is 0 or below, and type 12 respawns with it
	/// set to 1.
	/// </summary>
	public float restaVida;
	/// <summary>
	/// Delay in seconds before type 7 starts its attack1 animation.
	/// </summary>
	public float lentitud;
	public AudioSource rugido;
	public AudioSource steps;
	public AudioSource monsterDying;
	/// <summary>
	/// Shared timer. Types 5, 16 and 44 use it as a roar clock, reset to a negative random value
	/// after it passes 5. Type 14 uses it as the 0.5 second damage tick.
	/// </summary>
	private float cont;
	/// <summary>
	/// Seconds that mirar has been held. alcance clears mirar once this exceeds 15.
	/// </summary>
	private float cont2;
	/// <summary>
	/// Type 44 laser cycle. It counts 0 to 4 seconds, and the beam is on for the first 2.
	/// </summary>
	private float cont3;
	public bool tocado;
	public GameObject humo;
	/// <summary>
	/// Whether a dying type 4 or type 44 falls physically before exploding.
	/// </summary>
	private bool cae;
	/// <summary>
	/// Type 17 uses it to mean the walk animation has started. Type 14 uses it to mean the rising
	/// phase is over.
	/// </summary>
	private bool unaVez;
	/// <summary>
	/// Set once type 17 or type 44 has approached, which lets type 17 skip its 1.5 second wait
	/// before firing in close range.
	/// </summary>
	private bool otraVez;
	/// <summary>
	/// Whether the renderers are currently shown. vista toggles them only when this differs from
	/// the range test.
	/// </summary>
	private bool unaVez2;
	/// <summary>
	/// Found by tag in Start. vista and alcance measure every distance and line of sight to it.
	/// </summary>
	private GameObject objetivo;
	/// <summary>
	/// Stopping distance. Inside it, most types turn in place instead of moving.
	/// </summary>
	public float distFrena;
	/// <summary>
	/// Written by vista each frame before alcance reads it.
	/// </summary>
	private float distancia;
	/// <summary>
	/// Height threshold. Types 9 and 12 are pulled down to it, and types 11 and 15 only attack
	/// while the target is above it.
	/// </summary>
	public float superficie;
	/// <summary>
	/// Attack cooldown. It accumulates delta time and fires after more than 3 seconds for type 5, 4
	/// for type 11 and 2 for type 16.
	/// </summary>
	public float timer;
	/// <summary>
	/// Type 11 casts its ground ray from here. Type 14 activates it when it dies.
	/// </summary>
	public GameObject referencia;
	/// <summary>
	/// Set by a trigger with a "disparo" tagged object. It makes most types engage regardless of
	/// distanciaUmbral, until alcance clears it after 15 seconds.
	/// </summary>
	public bool mirar;
	/// <summary>
	/// Type 14 acts only while this is null.
	/// </summary>
	public GameObject tapa;
	private Transform myTransform;
	/// <summary>
	/// Target rotation used by GiraYmueve. alcance declares a local of the same name that hides
	/// this field there.
	/// </summary>
	private Quaternion rotacionEnemigo;
	public GameObject mineral;
	/// <summary>
	/// Whether Explotar plays the explosion clip.
	/// </summary>
	private bool retardo;
	/// <summary>
	/// Guards the type 12 respawn so overlapping vida calls run it once.
	/// </summary>
	private bool reviviendo;
	/// <summary>
	/// Renderers are shown only while the target is closer than this.
	/// </summary>
	public float distVista;
	/// <summary>
	/// Type 1 state: set while retreating, cleared 3 to 4 seconds after it turns back.
	/// </summary>
	private bool girando;
	/// <summary>
	/// Random point from Start. x is 0, y lies within 60 above the spawn height, and z is an
	/// integer from -60 to 59. Type 1 uses it as its approach offset and retreat point.
	/// </summary>
	private Vector3 aleatorio;
	/// <summary>
	/// Type 1 retreats while closer than this. It is an integer from 60 to 98 in level1 and from
	/// 200 to 249 elsewhere.
	/// </summary>
	private float aleatorio2;
	/// <summary>
	/// Stored as a float, so dificultad / 10 in Start is a fractional step.
	/// </summary>
	private float dificultad;
	/// <summary>
	/// Cleared while inside a trigger not tagged "expNuclear". Type 1 in level1 fires only while it
	/// is true.
	/// </summary>
	private bool dispara;
	/// <summary>
	/// Scale saved before the shrink, restored after the lift.
	/// </summary>
	private Vector3 size;
	private bool reducirEnemigo;

	/// <summary>
	/// Defaults only. Values serialized in the Inspector replace them when the component is loaded.
	/// </summary>
	public scriptEnemigo()
	{
		velDisparo = 3;
		enemyVel = 30;
		velocidadGiro = 2f;
		restaVida = 4;
		lentitud = 1.5f;
		distFrena = 20;
		distVista = 1000;
	}

	public virtual void Awake()
	{
		myTransform = transform;
	}

	/// <summary>
	/// The part before the first yield runs before the first Update, so objetivo and the hidden
	/// renderers are ready when vista first runs.
	/// </summary>
	public virtual IEnumerator Start()
	{
		dispara = true;
		dificultad = PlayerPrefs.GetInt("dificultad");
		// Difficulty scaling applies only to system 1 in insideGliese, and never to type 20.
		// Example: dificultad 3 adds 30 to enemyVel and 0.3 to velocidadGiro, and takes 0.3 from
		// velDisparo when it is above 1.
		if (wormhole.system == 1 && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideGliese" && enemigoTipo != 20)
		{
			enemyVel += 10 * dificultad;
			velocidadGiro += dificultad / 10;
			if (velDisparo > 1)
			{
				velDisparo -= dificultad / 10;
			}
			else
			{
				velDisparo = 1;
			}
		}
		// The integer overload of Random.Range excludes its upper bound, so z lies from -60 to 59.
		// The y range uses floats.
		aleatorio = new Vector3(0, UnityEngine.Random.Range(myTransform.position.y, myTransform.position.y + 60), UnityEngine.Random.Range(-60, 60));
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "level1")
		{
			aleatorio2 = UnityEngine.Random.Range(60, 99);
		}
		else
		{
			aleatorio2 = UnityEngine.Random.Range(200, 250);
		}
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "level1")
		{
			// scriptHealth.aleatorio 1 or 2 picks posicion[0] or posicion[1]. Any other value
			// picks one of the two at random, because Range(0, 2) returns 0 or 1.
			if (scriptHealth.aleatorio == 1)
			{
				myTransform.localPosition = posicion[0];
			}
			else if (scriptHealth.aleatorio == 2)
			{
				myTransform.localPosition = posicion[1];
			}
			else
			{
				myTransform.localPosition = posicion[UnityEngine.Random.Range(0, 2)];
			}
		}
		scriptAtm.dentroAtm = false;
		girando = false;
		mirar = false;
		pause = false;
		objetivo = GameObject.FindWithTag("player0");
		cae = false;
		unaVez = false;
		otraVez = false;
		tocado = false;
		cont = 0;
		cont2 = 0;
		cont3 = 0;
		int i = 0;
		// All renderers start hidden until vista finds the target within distVista.
		UnityEngine.Component[] renderers = GetComponentsInChildren(typeof(UnityEngine.Renderer));
		int length = renderers.Length;
		for (; i < length; i++)
		{
			((Renderer) renderers[i]).enabled = false;
		}
		if (enemigoTipo == 3)
		{
			// Type 3 keeps its rigidbody constraints for one second, then releases all of them.
			yield return new WaitForSeconds(1);
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}
		if (enemigoTipo == 44)
		{
			// Range(0, 4) returns 0 to 3. Bodies 0 and 2 pair with laser texture 5, body 1 with 6
			// and body 3 with 7.
			int probeRandom = UnityEngine.Random.Range(0, 4);
			matProbe.mainTexture = probeTextures[probeRandom];
			if (probeRandom == 0 || probeRandom == 2)
			{
				powerLaserTexture.mainTexture = probeTextures[5];
			}
			else if (probeRandom == 1)
			{
				powerLaserTexture.mainTexture = probeTextures[6];
			}
			else if (probeRandom == 3)
			{
				powerLaserTexture.mainTexture = probeTextures[7];
			}
			else
			{
				powerLaserTexture.mainTexture = probeTextures[8];
			}
		}
	}

	public virtual void Update()
	{
		// A new vista coroutine starts every frame. It runs up to its first yield within the
		// frame, so most of its work is done immediately.
		StartCoroutine(vista());
		if (reducirEnemigo)
		{
			if (myTransform.localScale.x > 0.0)
			{
				// Shrinks by 0.2 per axis per second. A scale of 1 reaches zero after about 5
				// seconds, after which the enemy is lifted 200 units and its saved scale is
				// restored.
				myTransform.localScale = myTransform.localScale - Vector3.one * 0.2f * Time.deltaTime;
				return;
			}
			Vector3 posicionElevada = myTransform.position;
			posicionElevada.y = myTransform.position.y + 200;
			myTransform.position = posicionElevada;
			myTransform.localScale = size;
			reducirEnemigo = false;
		}
	}

	public virtual IEnumerator vista()
	{
		distancia = Vector3.Distance(myTransform.position, objetivo.transform.position);
		// Shows the renderers once when the target comes within range. unaVez2 keeps this from
		// repeating each frame.
		if (!(distancia >= distVista) && !unaVez2)
		{
			int i = 0;
			UnityEngine.Component[] renderers = GetComponentsInChildren(typeof(UnityEngine.Renderer));
			int length = renderers.Length;
			for (; i < length; i++)
			{
				((Renderer) renderers[i]).enabled = true;
			}
			unaVez2 = true;
		}
		// Hides them again when the target leaves range. Type 14 is excluded, so it stays visible
		// once seen.
		if (!(distancia < distVista) && unaVez2 && enemigoTipo != 14)
		{
			int i = 0;
			UnityEngine.Component[] renderers = GetComponentsInChildren(typeof(UnityEngine.Renderer));
			int length = renderers.Length;
			for (; i < length; i++)
			{
				((Renderer) renderers[i]).enabled = false;
			}
			unaVez2 = false;
		}
		if (unaVez2)
		{
			// Movement and attacks run only while a "player0" object exists and the game is not
			// paused. Otherwise type 44 switches its laser off one second later.
			if (GameObject.FindWithTag("player0") && !pause)
			{
				StartCoroutine(alcance());
			}
			else if (enemigoTipo == 44)
			{
				yield return new WaitForSeconds(1);
				powerLaser.gunLine.enabled = false;
			}
			// The death check runs every visible frame, so the waits inside vida overlap across
			// frames.
			StartCoroutine(vida());
			if (enemigoTipo != 1 && enemigoTipo != 5 && enemigoTipo != 7 && enemigoTipo != 16 && tocado && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "level1")
			{
				humo.SetActive(true);
			}
		}
		else if (enemigoTipo == 10)
		{
			// Type 10 keeps orbiting the world origin while out of sight. alcance gives it the
			// same orbit while it is visible.
			myTransform.RotateAround(Vector3.zero, Vector3.up, (-enemyVel / 10) * Time.deltaTime);
		}
	}

	/// <summary>
	/// Moves toward obj1 at enemyVel per second and turns toward the direction obj3 - obj2. Callers
	/// passing (target, target, self) get a forward axis pointing away from the target. Callers
	/// passing (target, self, target) get one pointing toward it.
	/// </summary>
	public virtual void GiraYmueve(Vector3 obj1, Vector3 obj2, Vector3 obj3)
	{
		myTransform.position = Vector3.MoveTowards(myTransform.position, obj1, Time.deltaTime * enemyVel);
		rotacionEnemigo = Quaternion.LookRotation(obj3 - obj2, Vector3.up);
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// The chain is exclusive. A "disparo" hit or a ground impact of type 1 or 8 does not clear
		// dispara, but any other tag except "expNuclear" does, including "enemigo".
		if (other.gameObject.tag == "disparo")
		{
			mirar = true;
		}
		else if (other.gameObject.tag == "suelo" && (enemigoTipo == 1 || enemigoTipo == 8))
		{
			retardo = true;
			StartCoroutine(Explotar());
		}
		else if (other.gameObject.tag != "expNuclear")
		{
			dispara = false;
		}
		// Type 1 also explodes, with sound, on touching another enemy.
		if (other.gameObject.tag == "enemigo" && enemigoTipo == 1)
		{
			retardo = true;
			StartCoroutine(Explotar());
		}
		// Only the first ATM2 contact saves the scale. Later contacts are ignored until the lift
		// finishes.
		if (other.gameObject.name == "ATM2" && !reducirEnemigo)
		{
			size = myTransform.localScale;
			reducirEnemigo = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		// Any exit restores dispara, even if another trigger is still overlapping.
		if (other.gameObject.tag != "expNuclear")
		{
			dispara = true;
		}
	}

	/// <summary>
	/// Performs one frame of behaviour for the current type. It is started from vista every visible
	/// frame, so waits inside it leave earlier calls suspended while new ones run.
	/// </summary>
	public virtual IEnumerator alcance()
	{
		if (mirar && !(cont2 <= 15))
		{
			cont2 = 0;
			mirar = false;
		}
		if (mirar)
		{
			cont2 += Time.deltaTime;
		}
		// Both distances are taken before the type test, so torreta and planeta must be assigned
		// on every enemy.
		float distanciaTorreta = Vector3.Distance(torreta.position, objetivo.transform.position);
		float distanciaP = Vector3.Distance(myTransform.position, planeta.position);
		RaycastHit vision = new RaycastHit();
		Quaternion rotacionEnemigo = default(Quaternion);
		if (enemigoTipo == 1)
		{
			// In level1, an undisturbed type 1 beyond range heads to the planet offset by
			// aleatorio. Within 250 units of the planet it circles it at 5 degrees per second.
			if (!mirar && !(distancia <= distanciaUmbral) && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "level1")
			{
				if (!(distanciaP <= 250))
				{
					GiraYmueve(planeta.position - aleatorio, planeta.position, myTransform.position);
				}
				else
				{
					myTransform.RotateAround(planeta.position, Vector3.up, -5 * Time.deltaTime);
				}
			}
			else if (Physics.Linecast(myTransform.position, objetivo.transform.position, out vision))
			{
				// Acts only when the first collider on the line to the target carries one of these
				// tags. Any other blocker sends the enemy straight ahead.
				if (vision.collider.gameObject.tag == "expNuclear" || vision.collider.gameObject.tag == "player0" || vision.collider.gameObject.tag == "player" || vision.collider.gameObject.tag == "disparo")
				{
					// Too close: it backs away, or flies to aleatorio when hit, and marks girando.
					// Once it is beyond aleatorio2 again, it turns toward the target and stays in
					// that state for 3 or 4 seconds, since the integer Range(3, 5) returns 3 or 4,
					// before attacking again.
					if (!(distancia >= aleatorio2))
					{
						if (!mirar)
						{
							myTransform.Translate(-Vector3.forward * enemyVel * Time.deltaTime);
						}
						else
						{
							GiraYmueve(aleatorio, aleatorio, myTransform.position);
						}
						girando = true;
					}
					else if (girando)
					{
						mirar = false;
						GiraYmueve(myTransform.position, objetivo.transform.position, myTransform.position);
						yield return new WaitForSeconds(UnityEngine.Random.Range(3, 5));
						girando = false;
					}
					else
					{
						// Outside level1 it always fires. In level1 it fires only when not inside
						// a blocking trigger and not inside the atmosphere flagged by scriptAtm.
						if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "level1")
						{
							StartCoroutine(ataque1());
						}
						else if (dispara && !scriptAtm.dentroAtm)
						{
							StartCoroutine(ataque1());
						}
						GiraYmueve(objetivo.transform.position, objetivo.transform.position, myTransform.position);
					}
				}
				else
				{
					myTransform.Translate(Vector3.forward * enemyVel * Time.deltaTime);
				}
			}
		}
		else if (enemigoTipo == 2)
		{
			// Type 2 never moves. It aims the turret along turret minus target and fires when the
			// turret has a clear line to a tagged target.
			if (mirar || !(distanciaTorreta >= distanciaUmbral))
			{
				if (Physics.Linecast(torreta.position, objetivo.transform.position, out vision) && (vision.collider.gameObject.tag == "player0" || vision.collider.gameObject.tag == "player" || vision.collider.gameObject.tag == "disparo"))
				{
					rotacionEnemigo = Quaternion.LookRotation(torreta.position - objetivo.transform.position, Vector3.up);
					torreta.rotation = Quaternion.Slerp(torreta.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
					StartCoroutine(ataque1());
				}
			}
		}
		else if (enemigoTipo == 3 || enemigoTipo == 20)
		{
			if (enemigoTipo == 20)
			{
				// Type 20 fetches its Animator and resets "run" on every call. The branch below
				// sets it again while chasing.
				animator = (Animator) GetComponent("Animator");
				animator.SetBool("run", false);
			}
			if (mirar || !(distancia >= distanciaUmbral))
			{
				rotacionEnemigo = Quaternion.LookRotation(torreta.position - objetivo.transform.position, Vector3.up);
				Quaternion rotacionTorreta = Quaternion.LookRotation(myTransform.position - objetivo.transform.position + new Vector3(0, 2, 0), Vector3.up);
				// With no hit, or a first hit outside the listed tags, the body sleeps. Type 20
				// then only turns in place. Otherwise the enemy fires and chases the target's x
				// and z at its own height.
				if (!Physics.Linecast(myTransform.position, objetivo.transform.position, out vision) || (vision.collider.gameObject.tag != "enemigo" && vision.collider.gameObject.tag != "player0" && vision.collider.gameObject.tag != "player" && vision.collider.gameObject.tag != "disparo"))
				{
					GetComponent<Rigidbody>().Sleep();
					if (enemigoTipo == 20)
					{
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
						torreta.rotation = Quaternion.Slerp(torreta.rotation, rotacionTorreta, Time.deltaTime * velocidadGiro);
					}
				}
				else
				{
					StartCoroutine(ataque1());
					if (enemigoTipo == 20)
					{
						animator.SetBool("run", true);
					}
					Vector3 newObjetivPosition = new Vector3(objetivo.transform.position.x, myTransform.position.y, objetivo.transform.position.z);
					GiraYmueve(newObjetivPosition, newObjetivPosition, myTransform.position);
					torreta.rotation = Quaternion.Slerp(torreta.rotation, rotacionTorreta, Time.deltaTime * velocidadGiro);
				}
			}
			else
			{
				GetComponent<Rigidbody>().Sleep();
			}
		}
		else if (enemigoTipo == 4 || enemigoTipo == 9 || enemigoTipo == 17 || enemigoTipo == 12 && !(restaVida <= 0))
		{
			if ((mirar || !(distancia >= distanciaUmbral)) && !(restaVida <= 0) && Physics.Linecast(myTransform.position, objetivo.transform.position, out vision) && (vision.collider.gameObject.tag == "player0" || vision.collider.gameObject.tag == "player" || vision.collider.gameObject.tag == "disparo" || vision.collider.gameObject.tag == "expNuclear"))
			{
				// Types 4 and 9 fire as soon as they engage. Type 17 fires only at close range
				// after its animation has started, and type 12 never fires here.
				if (enemigoTipo != 12 && enemigoTipo != 17)
				{
					StartCoroutine(ataque1());
				}
				if (!(distancia >= distFrena) && enemigoTipo != 9)
				{
					if (enemigoTipo == 17 && unaVez)
					{
						if (!otraVez)
						{
							// Only the first close approach of type 17 waits 1.5 seconds. After it
							// has chased once, otraVez skips the wait.
							yield return new WaitForSeconds(1.5f);
						}
						StartCoroutine(ataque1());
					}
					rotacionEnemigo = Quaternion.LookRotation(myTransform.position - objetivo.transform.position, Vector3.up);
					myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
				}
				else
				{
					if (enemigoTipo == 4 || enemigoTipo == 17)
					{
						otraVez = true;
						GiraYmueve(objetivo.transform.position, objetivo.transform.position, myTransform.position);
					}
					if (enemigoTipo == 9 || enemigoTipo == 12)
					{
						// Types 9 and 12 are pulled down to superficie whenever they are at or
						// above it, then chase.
						if (!(myTransform.position.y < superficie))
						{
							Vector3 posicionSuperficie = myTransform.position;
							posicionSuperficie.y = superficie;
							myTransform.position = posicionSuperficie;
						}
						Vector3 new2ObjetivPosition = new Vector3(objetivo.transform.position.x, myTransform.position.y, objetivo.transform.position.z);
						GiraYmueve(objetivo.transform.position, new2ObjetivPosition, myTransform.position);
					}
				}
				if (enemigoTipo == 17)
				{
					// Type 17's animation starts once within distFrena + 200 units, and its steps
					// start one second later. Leaving that range rewinds the animation and stops the
					// steps.
					if (!((double) distancia > ((double) distFrena + 200)))
					{
						if (!unaVez)
						{
							// Set before the wait, so the alcance calls started in the following
							// frames do not replay the animation.
							unaVez = true;
							((Animation) GetComponentInChildren(typeof(Animation))).Play("Take 001");
							yield return new WaitForSeconds(1);
							if (!steps.isPlaying)
							{
								steps.Play();
							}
						}
					}
					else
					{
						((Animation) GetComponentInChildren(typeof(Animation))).Rewind("Take 001");
						if (unaVez)
						{
							unaVez = false;
							if (steps.isPlaying)
							{
								steps.Stop();
							}
						}
					}
				}
			}
		}
		else if (enemigoTipo == 44 && !(restaVida <= 0))
		{
			// Roars whenever cont is positive. After cont passes 5 it drops to a random -20 to
			// -11, giving 10 to 20 quiet seconds before the next roar.
			if (!rugido.isPlaying && !(cont <= 0))
			{
				rugido.Play();
			}
			cont += Time.deltaTime;
			if (!(cont <= 5))
			{
				cont = UnityEngine.Random.Range(-20, -10);
			}
			if ((mirar || !(distancia >= distanciaUmbral)) && !(restaVida <= 0) && Physics.Linecast(myTransform.position, objetivo.transform.position, out vision))
			{
				if (vision.collider.gameObject.tag == "player0" || vision.collider.gameObject.tag == "player" || vision.collider.gameObject.tag == "disparo" || vision.collider.gameObject.tag == "expNuclear")
				{
					// With a clear line the laser follows a 4 second cycle. It is on while cont3
					// is below 2 and off from 2 to 4, then cont3 resets.
					if (!(cont3 >= 2))
					{
						powerLaser.gunLine.enabled = true;
					}
					else
					{
						powerLaser.gunLine.enabled = false;
					}
					cont3 += Time.deltaTime;
					if (!(cont3 <= 4))
					{
						cont3 = 0;
					}
					// Inside distFrena it only turns, with its forward axis pointing away from the
					// target. Beyond it, it chases the same way.
					if (!(distancia >= distFrena))
					{
						rotacionEnemigo = Quaternion.LookRotation(myTransform.position - objetivo.transform.position, Vector3.up);
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
					}
					else
					{
						otraVez = true;
						GiraYmueve(objetivo.transform.position, objetivo.transform.position, myTransform.position);
					}
				}
				else
				{
					powerLaser.gunLine.enabled = false;
				}
			}
		}
		else if (enemigoTipo == 5)
		{
			Vector3 newObjetivPosition3 = default(Vector3);
			// The roar skips while the dying sound plays. The reset range of -40 to -21 gives 20
			// to 40 quiet seconds.
			if (!rugido.isPlaying && !monsterDying.isPlaying && !(cont <= 0))
			{
				rugido.Play();
			}
			cont += Time.deltaTime;
			if (!(cont <= 5))
			{
				cont = UnityEngine.Random.Range(-40, -20);
			}
			if (mirar || !(distancia >= distanciaUmbral))
			{
				if (!GetComponent<Animation>().IsPlaying("die"))
				{
					if (!(distancia >= 200))
					{
						// Within 200 units it attacks at most once every 3 seconds. It starts the
						// animation, fires half a second later and restarts the timer. The timer
						// only advances while within 200.
						if (!GetComponent<Animation>().IsPlaying("attack") && !(timer <= 3))
						{
							GetComponent<Animation>().CrossFade("attack");
							yield return new WaitForSeconds(0.5f);
							StartCoroutine(ataque1());
							timer = 0;
						}
						timer += Time.deltaTime;
					}
					if (!monsterDying.isPlaying && !GetComponent<Animation>().IsPlaying("attack"))
					{
						GetComponent<Animation>().Play("walk");
						if (!steps.isPlaying && !monsterDying.isPlaying)
						{
							steps.Play();
							yield return new WaitForSeconds(0.5f);
						}
						newObjetivPosition3 = new Vector3(objetivo.transform.position.x, myTransform.position.y, objetivo.transform.position.z);
						// The walk passes self then target, so the enemy faces the target while
						// moving toward its x and z at its own height.
						GiraYmueve(newObjetivPosition3, myTransform.position, newObjetivPosition3);
					}
				}
			}
			else if (!monsterDying.isPlaying)
			{
				GetComponent<Animation>().Play("idle");
			}
		}
		else if (enemigoTipo == 6)
		{
			// Falling below -2500 zeroes health, so vida removes the enemy.
			if (!(myTransform.position.y >= -2500))
			{
				restaVida = 0;
			}
			if (mirar || !(distancia >= distanciaUmbral))
			{
				if (!GetComponent<Animation>().IsPlaying("Death") && Physics.Linecast(myTransform.position, objetivo.transform.position, out vision) && (mirar || vision.collider.gameObject.tag == "player0" || vision.collider.gameObject.tag == "player" || vision.collider.gameObject.tag == "disparo"))
				{
					Vector3 newObjetivPosition4 = new Vector3(objetivo.transform.position.x, myTransform.position.y, objetivo.transform.position.z);
					// Within 300 units it stands and shoots while turning toward the target.
					// Beyond that it walks toward it.
					if (!(distancia > 300))
					{
						StartCoroutine(ataque1());
						if (!GetComponent<Animation>().IsPlaying("Shoot"))
						{
							GetComponent<Animation>().CrossFade("Shoot");
						}
						rotacionEnemigo = Quaternion.LookRotation(newObjetivPosition4 - myTransform.position, Vector3.up);
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
					}
					else if (!GetComponent<Animation>().IsPlaying("Death"))
					{
						GetComponent<Animation>().CrossFade("Walk");
						GiraYmueve(newObjetivPosition4, myTransform.position, newObjetivPosition4);
					}
				}
			}
			else
			{
				GetComponent<Animation>().CrossFade("Idle");
			}
		}
		else if (enemigoTipo == 7)
		{
			Vector3 newObjetivPosition5 = default(Vector3);
			if (mirar || !(distancia >= distanciaUmbral))
			{
				if (!GetComponent<Animation>().IsPlaying("death1"))
				{
					// Inside 65 units it turns and plays its melee animation through ataque3.
					// Beyond that it walks. Within 200 it also fires projectiles.
					if (!(distancia >= 65))
					{
						newObjetivPosition5 = new Vector3(objetivo.transform.position.x, myTransform.position.y, objetivo.transform.position.z);
						rotacionEnemigo = Quaternion.LookRotation(newObjetivPosition5 - myTransform.position, Vector3.up);
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
						StartCoroutine(ataque3());
					}
					else
					{
						if (!GetComponent<Animation>().IsPlaying("walk"))
						{
							GetComponent<Animation>().Play("walk");
						}
						newObjetivPosition5 = new Vector3(objetivo.transform.position.x, myTransform.position.y, objetivo.transform.position.z);
						GiraYmueve(newObjetivPosition5, myTransform.position, newObjetivPosition5);
					}
					if (!(distancia >= 200))
					{
						StartCoroutine(ataque1());
					}
				}
			}
			else if (!GetComponent<Animation>().IsPlaying("idle"))
			{
				GetComponent<Animation>().CrossFade("idle");
			}
		}
		else if (enemigoTipo == 8)
		{
			if (mirar || !(distancia >= distanciaUmbral))
			{
				if (Physics.Linecast(myTransform.position, objetivo.transform.position, out vision) && (vision.collider.gameObject.tag == "player0" || vision.collider.gameObject.tag == "player" || vision.collider.gameObject.tag == "disparo"))
				{
					StartCoroutine(ataque1());
					// Inside distFrena it circles the target at enemyVel / 10 degrees per second.
					// Beyond that it flies at the target.
					if (!(distancia >= distFrena))
					{
						myTransform.RotateAround(objetivo.transform.position, Vector3.up, ((-enemyVel / 10) * Time.deltaTime));
						rotacionEnemigo = Quaternion.LookRotation(myTransform.position - objetivo.transform.position, Vector3.up);
						myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
					}
					else
					{
						GiraYmueve(objetivo.transform.position, objetivo.transform.position, myTransform.position);
					}
				}
			}
		}
		else if (enemigoTipo == 10)
		{
			myTransform.RotateAround(Vector3.zero, Vector3.up, (-enemyVel / 10) * Time.deltaTime);
		}
		else if (enemigoTipo == 11)
		{
			Vector3 newObjetivPosition6 = new Vector3(objetivo.transform.position.x, myTransform.position.y, objetivo.transform.position.z);
			if (mirar || !(distancia >= distanciaUmbral))
			{
				if (!GetComponent<Animation>().IsPlaying("death"))
				{
					// Punches only within 350 units while the target is above superficie, at most
					// once every 4 seconds, firing half a second after the animation starts.
					if (!(distancia > 350) && !GetComponent<Animation>().IsPlaying("death") && !(objetivo.transform.position.y <= superficie))
					{
						if (!GetComponent<Animation>().IsPlaying("hpunch") && !(timer <= 4))
						{
							GetComponent<Animation>().CrossFade("hpunch");
							yield return new WaitForSeconds(0.5f);
							StartCoroutine(ataque1());
							timer = 0;
						}
						timer += Time.deltaTime;
					}
					RaycastHit hit2 = new RaycastHit();
					// A downward ray from referencia decides motion. Ground within 80 units makes
					// the body dynamic and walks it. A longer drop makes it kinematic, so it holds
					// its place and only turns. If the ray hits nothing, nothing changes.
					if (Physics.Raycast(referencia.transform.position, -Vector3.up, out hit2))
					{
						if (!(hit2.distance >= 80))
						{
							((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
							if (!GetComponent<Animation>().IsPlaying("walk"))
							{
								GetComponent<Animation>().CrossFade("walk");
							}
							GiraYmueve(newObjetivPosition6, myTransform.position, newObjetivPosition6);
						}
						else
						{
							if (!GetComponent<Animation>().IsPlaying("idle"))
							{
								GetComponent<Animation>().CrossFade("idle");
							}
							rotacionEnemigo = Quaternion.LookRotation(newObjetivPosition6 - myTransform.position, Vector3.up);
							myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
							((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = true;
						}
					}
				}
			}
		}
		else if (enemigoTipo == 14 && !(restaVida <= 0) && tapa == null)
		{
			if (!unaVez)
			{
				// Rising phase, outside level1 only. It climbs 10 units per second until above
				// 1137, then unaVez ends the phase. In level1 it ends at once.
				if (!(myTransform.position.y > 1137) && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "level1")
				{
					Vector3 posicionSubida = myTransform.position;
					posicionSubida.y = myTransform.position.y + 10 * Time.deltaTime;
					myTransform.position = posicionSubida;
					if (!(distancia >= distanciaUmbral))
					{
						StartCoroutine(ataque1());
					}
					if (!(distancia >= distFrena))
					{
						// Within distFrena it drains scriptHealth.curHp by 1 per second and raises
						// scriptHealth.damage every half second of contact.
						scriptHealth.curHp -= Time.deltaTime;
						scriptWarning.start = true;
						if (!(cont <= 0.5f))
						{
							scriptHealth.damage = true;
							cont = 0;
						}
						cont += Time.deltaTime;
					}
					else
					{
						scriptWarning.start = false;
					}
				}
				else
				{
					unaVez = true;
				}
			}
			// Parsed as mirar || (in range && unaVez), so a hit engages type 14 even while it is
			// still rising.
			if (mirar || !(distancia >= distanciaUmbral) && unaVez)
			{
				StartCoroutine(ataque1());
				if (!(distancia >= distFrena))
				{
					if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "level1")
					{
						scriptHealth.curHp -= Time.deltaTime;
						scriptWarning.start = true;
						if (!(cont <= 0.5f))
						{
							scriptHealth.damage = true;
							cont = 0;
						}
						cont += Time.deltaTime;
					}
				}
				else
				{
					scriptWarning.start = false;
					GiraYmueve(objetivo.transform.position, objetivo.transform.position, myTransform.position);
				}
			}
		}
		else if (enemigoTipo == 15)
		{
			Vector3 newObjetivPosition7 = new Vector3(objetivo.transform.position.x, myTransform.position.y, objetivo.transform.position.z);
			if (!(cont <= 5))
			{
				cont = UnityEngine.Random.Range(-80, -60);
			}
			if (mirar || !(distancia >= distanciaUmbral))
			{
				if (!(objetivo.transform.position.y <= superficie) && !(restaVida <= 0))
				{
					// Fires within 400 units. Each step sound plays for 1.5 seconds before it is
					// stopped, and the enemy walks toward the target's x and z facing it.
					if (!(distancia >= 400))
					{
						StartCoroutine(ataque1());
					}
					GetComponent<Animation>().Play("Default Take");
					if (!steps.isPlaying)
					{
						steps.Play();
						yield return new WaitForSeconds(1.5f);
						steps.Stop();
					}
					GiraYmueve(newObjetivPosition7, myTransform.position, newObjetivPosition7);
				}
				else
				{
					GetComponent<Animation>().Stop("Default Take");
				}
			}
		}
		else
		{
			// Any type without a branch above ends here with no behaviour.
			if (enemigoTipo != 16)
			{
				yield break;
			}
			Vector3 objetivPosition = new Vector3(objetivo.transform.position.x, myTransform.position.y, objetivo.transform.position.z);
			if (!rugido.isPlaying && !monsterDying.isPlaying && !(cont <= 0))
			{
				rugido.Play();
			}
			cont += Time.deltaTime;
			if (!(cont <= 5))
			{
				cont = UnityEngine.Random.Range(-80, -60);
			}
			if (mirar || !(distancia >= distanciaUmbral))
			{
				if (Physics.Linecast(myTransform.position, objetivo.transform.position, out vision))
				{
					if (vision.collider.gameObject.tag == "player0" || vision.collider.gameObject.tag == "player" || vision.collider.gameObject.tag == "disparo")
					{
						// Fires whenever within distFrena + 200 and not dying.
						if (!((double) distancia >= ((double) distFrena + 200)) && !((Animation) GetComponentInChildren(typeof(Animation))).IsPlaying("death1"))
						{
							StartCoroutine(ataque1());
						}
						if (mirar || !(distancia >= distanciaUmbral))
						{
							if (!((Animation) GetComponentInChildren(typeof(Animation))).IsPlaying("death1"))
							{
								if (!(distancia >= distFrena))
								{
									rotacionEnemigo = Quaternion.LookRotation(objetivPosition - myTransform.position, Vector3.up);
									myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * velocidadGiro);
									// In close range it plays "hit" at most every 2 seconds and
									// bites half a second later through ataque2. The bite happens
									// only if the line test at the start of the call hit the
									// player itself.
									if (!((Animation) GetComponentInChildren(typeof(Animation))).IsPlaying("hit") && !(timer <= 2))
									{
										((Animation) GetComponentInChildren(typeof(Animation))).Play("hit");
										yield return new WaitForSeconds(0.3f);
										if (vision.collider.gameObject.tag == "player0" || vision.collider.gameObject.tag == "player")
										{
											ataque2();
										}
										timer = 0;
									}
									timer += Time.deltaTime;
								}
								else if (!((Animation) GetComponentInChildren(typeof(Animation))).IsPlaying("damage") && ((double) objetivo.transform.position.x - myTransform.position.x > 1 || !((double) objetivo.transform.position.x - myTransform.position.x >= -1)))
								{
									((Animation) GetComponentInChildren(typeof(Animation))).Play("walk");
									GiraYmueve(objetivPosition, myTransform.position, objetivPosition);
									if (!steps.isPlaying && !monsterDying.isPlaying)
									{
										steps.Play();
										yield return new WaitForSeconds(0.5f);
									}
								}
							}
						}
						else if (!monsterDying.isPlaying)
						{
							((Animation) GetComponentInChildren(typeof(Animation))).Play("idle");
						}
					}
					else if (!monsterDying.isPlaying)
					{
						((Animation) GetComponentInChildren(typeof(Animation))).Play("idle");
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears the shot gate when the object is disabled, since deactivating the object stops the
	/// coroutine that would clear it.
	/// </summary>
	public virtual void OnDisable()
	{
		creado = false;
	}

	public virtual IEnumerator ataque1()
	{
		if (!creado)
		{
			// Every projectile is renamed "disparoE".
			Transform bala1 = (Transform) UnityEngine.Object.Instantiate(disparo, lanzador1.position, lanzador1.rotation);
			bala1.name = "disparoE";
			if (enemigoTipo == 9)
			{
				Transform bala2 = (Transform) UnityEngine.Object.Instantiate(disparo, lanzador2.position, lanzador2.rotation);
				bala2.name = "disparoE";
			}
			creado = true;
			if (enemigoTipo != 11 && enemigoTipo != 7)
			{
				GetComponent<AudioSource>().Play();
			}
			yield return new WaitForSeconds(UnityEngine.Random.Range(velDisparo - 1, velDisparo + 1));
			creado = false;
		}
		// This roar check for type 5 runs on every call, including calls made during the cooldown.
		if (enemigoTipo == 5 && !GetComponent<Animation>().IsPlaying("die") && !GetComponent<Animation>().IsPlaying("attack") && !rugido.isPlaying && !monsterDying.isPlaying)
		{
			rugido.Play();
		}
	}

	public virtual void ataque2()
	{
		if (!creado2)
		{
			// Rate is limited by the type 16 caller's 2 second timer, not by creado2.
			Transform bala = (Transform) UnityEngine.Object.Instantiate(mordida, lanzador1.position, lanzador1.rotation);
			bala.name = "disparoE";
			creado2 = true;
			creado2 = false;
		}
		if (enemigoTipo == 5 && !GetComponent<Animation>().IsPlaying("die") && !GetComponent<Animation>().IsPlaying("attack") && !rugido.isPlaying && !monsterDying.isPlaying)
		{
			rugido.Play();
		}
	}

	public virtual IEnumerator ataque3()
	{
		// Waits lentitud seconds before the attack animation starts. Calls made while attack1 or
		// death1 plays do nothing.
		if (!GetComponent<Animation>().IsPlaying("death1") && !GetComponent<Animation>().IsPlaying("attack1"))
		{
			yield return new WaitForSeconds(lentitud);
			GetComponent<Animation>().CrossFade("attack1");
			yield return new WaitForSeconds(UnityEngine.Random.Range(velDisparo - 1, velDisparo + 1));
		}
	}

	public virtual IEnumerator vida()
	{
		// Acts only at zero or negative health. It is started every visible frame, so waits inside
		// it overlap across frames.
		if (!(restaVida > 0))
		{
			if (enemigoTipo == 5)
			{
				GetComponent<Collider>().enabled = false;
				GetComponent<Animation>().CrossFade("die");
				// Only the call that starts the dying sound goes on to wait and destroy. Later
				// calls see it playing and skip.
				if (!monsterDying.isPlaying)
				{
					monsterDying.Play();
					yield return new WaitForSeconds(5);
					Destruir();
				}
			}
			else if (enemigoTipo == 1 || enemigoTipo == 2 || enemigoTipo == 3 || enemigoTipo == 4 || enemigoTipo == 17 || enemigoTipo == 8 || enemigoTipo == 15 || enemigoTipo == 44)
			{
				// Parsed as (!cae && roll && type 4) || type 44. Random.Range(1, 10) returns 1 to
				// 9, so a type 4 falls with a chance of 4 in 9. The roll repeats on each call
				// until it succeeds or the object is gone.
				if (!cae && UnityEngine.Random.Range(1, 10) < 5 && enemigoTipo == 4 || enemigoTipo == 44)
				{
					cae = true;
				}
				// Falling applies to (cae or type 8) while health is above -5 outside level1, and
				// always to types 15 and 44. The body turns solid and dynamic, then explodes with
				// sound after 5 seconds. Otherwise it explodes silently at once.
				if ((cae || enemigoTipo == 8) && !(restaVida <= -5) && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "level1" || enemigoTipo == 15 || enemigoTipo == 44)
				{
					if (enemigoTipo == 44)
					{
						powerLaser.gunLine.enabled = false;
					}
					((Collider) gameObject.GetComponent(typeof(Collider))).isTrigger = false;
					((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
					yield return new WaitForSeconds(5);
					retardo = true;
					StartCoroutine(Explotar());
				}
				else
				{
					retardo = false;
					StartCoroutine(Explotar());
				}
			}
			else if (enemigoTipo == 9)
			{
				// Type 9 drops as a dynamic body and is removed after 20 seconds.
				GetComponent<Rigidbody>().WakeUp();
				GetComponent<Rigidbody>().isKinematic = false;
				yield return new WaitForSeconds(20);
				Destruir();
			}
			else if (enemigoTipo == 12)
			{
				GetComponent<Rigidbody>().WakeUp();
				GetComponent<Rigidbody>().isKinematic = false;
				// Type 12 fish in insideKepler22b respawn rather than die. After 5 seconds they
				// move back to a spawn point with 1 health; the calls of the frames in between wait
				// for that one respawn.
				if (gameObject.tag == "pez" && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideKepler22b")
				{
					if (reviviendo) yield break;
					reviviendo = true;
					GetComponentInChildren<Animation>().Stop("idle");
					yield return new WaitForSeconds(5);
					if (scriptHealth.aleatorio == 1)
					{
						myTransform.localPosition = posicion[0];
					}
					else if (scriptHealth.aleatorio == 2)
					{
						myTransform.localPosition = posicion[1];
					}
					else
					{
						myTransform.localPosition = posicion[UnityEngine.Random.Range(0, 2)];
					}
					restaVida = 1;
					reviviendo = false;
					GetComponentInChildren<Animation>().Play("idle");
					GetComponent<Rigidbody>().isKinematic = true;
				}
				else
				{
					GetComponent<Animation>().CrossFade("death");
					yield return new WaitForSeconds(5);
					Destruir();
				}
			}
			else if (enemigoTipo == 6)
			{
				GetComponent<Collider>().enabled = false;
				GetComponent<Animation>().CrossFade("Death");
				yield return new WaitForSeconds(4);
				Destruir();
			}
			else if (enemigoTipo == 7)
			{
				GetComponent<Animation>().CrossFade("death1");
				yield return new WaitForSeconds(5);
				Destruir();
			}
			else if (enemigoTipo == 11)
			{
				GetComponent<Collider>().enabled = false;
				GetComponent<Animation>().CrossFade("death");
				((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).isKinematic = false;
				yield return new WaitForSeconds(4);
				Destruir();
			}
			else if (enemigoTipo == 14)
			{
				// Type 14 activates referencia, stops the warning, drops its child body outside
				// level1 and is removed after 30 seconds.
				referencia.SetActive(true);
				scriptWarning.start = false;
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "level1")
				{
					((Rigidbody) gameObject.GetComponentInChildren(typeof(Rigidbody))).WakeUp();
					((Rigidbody) gameObject.GetComponentInChildren(typeof(Rigidbody))).isKinematic = false;
				}
				yield return new WaitForSeconds(30);
				Destruir();
			}
			else if (enemigoTipo == 16)
			{
				GetComponent<Collider>().enabled = false;
				// "death1" starts once. Only the call that starts the dying sound destroys the
				// object, 2 seconds later.
				if (!((Animation) GetComponentInChildren(typeof(Animation))).IsPlaying("death1"))
				{
					((Animation) GetComponentInChildren(typeof(Animation))).Play("death1");
				}
				if (!monsterDying.isPlaying)
				{
					monsterDying.Play();
					yield return new WaitForSeconds(2);
					Destruir();
				}
			}
			else
			{
				// Any other type is removed at once.
				Destruir();
			}
		}
	}

	public virtual IEnumerator Explotar()
	{
		// Shows the explosion object for 0.2 seconds before the drops and removal.
		explosion.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		explosion.SetActive(false);
		// Random.Range(0, 20) returns 0 to 19, so a type 2 drops mineral only on 19, a chance of 1
		// in 20.
		if (enemigoTipo == 2 && UnityEngine.Random.Range(0, 20) > 18)
		{
			UnityEngine.Object.Instantiate(mineral, myTransform.position, myTransform.rotation);
		}
		if (scriptPlayer.averia1 != 0)
		{
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "level1")
			{
				UnityEngine.Object.Instantiate(gema, myTransform.position + new Vector3(0, 5, 0), Quaternion.identity);
			}
		}
		if (retardo)
		{
			// The clip is played at the target's position rather than at the enemy's.
			AudioSource.PlayClipAtPoint(explosionAudio, objetivo.transform.position);
		}
		Destruir();
	}

	public virtual void Destruir()
	{
		// Sets Radar.llamada before the object is removed. Unity performs the removal at the end
		// of the frame.
		Radar.llamada = true;
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
