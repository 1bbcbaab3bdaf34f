/*
 * Moves a player projectile and resolves its hits. Awake picks lifetime and explosion by scene,
 * and the Start coroutine reveals the renderer, schedules destruction and, half a second later,
 * copies the static target with a height offset for it. Objects named torpedo1 home on that copy
 * and explode when a forward raycast meets a tag outside the list. Every other instance flies
 * straight and is resolved in OnTriggerEnter, which damages the touched object by tag. Both paths
 * end in Explotar.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class scriptDisparo : MonoBehaviour
{
	private float velDisparo;

	public GameObject explosionPlanet;

	public GameObject explosionSpace;

	private GameObject explosion;

	private GameObject player;

	private Transform myTransform;

	private float timeDestruct;

	public ParticleSystem estela;

	[NonSerialized]
	public static GameObject target;

	private GameObject target2;

	private float altura;

	public Renderer misil;

	public virtual void Awake()
	{
		// The scene named level1 gets a 3-second lifetime and the space explosion; every other
		// scene gets 5 seconds and the planet explosion.
		if (SceneManager.GetActiveScene().name == "level1")
		{
			this.timeDestruct = 3;
			this.explosion = this.explosionSpace;
		}
		else
		{
			this.timeDestruct = 5;
			this.explosion = this.explosionPlanet;
		}
		this.myTransform = this.transform;
	}

	public virtual IEnumerator Start()
	{
		// torpedo1 shows its renderer after 0.1 s; other instances show it after 0.02 s only while
		// scriptPlayer.salNave is true, and otherwise leave the renderer as it is.
		if (this.gameObject.name == "torpedo1")
		{
			yield return new WaitForSeconds(0.1f);
			this.misil.enabled = true;
		}
		else
		{
			if (scriptPlayer.salNave)
			{
				yield return new WaitForSeconds(0.02f);
				this.misil.enabled = true;
			}
		}
		this.player = GameObject.FindWithTag("player0");
		// torpedo1 lives 10 seconds in any scene; other instances use the scene-based
		// timeDestruct.
		if (this.gameObject.name == "torpedo1")
		{
			UnityEngine.Object.Destroy(this.gameObject, 10);
		}
		else
		{
			UnityEngine.Object.Destroy(this.gameObject, this.timeDestruct);
		}
		// The target is copied once, after this wait; until then target2 is null so Update flies
		// straight, and later changes to the static target do not reach this instance.
		yield return new WaitForSeconds(0.5f);
		this.target2 = scriptDisparo.target;
		if (scriptDisparo.target != null)
		{
			// Offsets by name: preEnemigo15 100, preIceMan 40, preRobot, preCreature1 and
			// preEnemigo13 20, preInsect 10, any other name 0; with no target altura keeps its
			// current value.
			if (this.target2.name == "preEnemigo13" || this.target2.name == "preEnemigo15" || this.target2.name == "preIceMan" || this.target2.name == "preRobot" || this.target2.name == "preInsect" || this.target2.name == "preCreature1")
			{
				if (this.target2.name == "preEnemigo15")
				{
					this.altura = 100;
				}
				else
				{
					if (this.target2.name == "preIceMan")
					{
						this.altura = 40;
					}
					else
					{
						if (this.target2.name == "preRobot" || this.target2.name == "preCreature1" || this.target2.name == "preEnemigo13")
						{
							this.altura = 20;
						}
					}
				}
				if (this.target2.name == "preInsect")
				{
					this.altura = 10;
				}
			}
			else
			{
				this.altura = 0;
			}
		}
	}

	public virtual void Update()
	{
		// Speed follows scriptPlayer.factor every frame: factor 0 gives 50 and factor 1 gives 90.
		this.velDisparo = 50 + (40 * scriptPlayer.factor);
		if (this.gameObject.name == "torpedo1")
		{
			if (this.target2 != null)
			{
				// A nonzero altura aims at a point above the target; with altura 20 and the target
				// at (0,0,0) the missile heads for (0,20,0) while still looking at the target
				// itself.
				if (this.altura == 0)
				{
					this.GiraYmueve(this.target2.transform.position, this.myTransform.position, this.target2.transform.position);
				}
				else
				{
					this.GiraYmueve(this.target2.transform.position + (this.altura * Vector3.up), this.myTransform.position, this.target2.transform.position);
				}
			}
			else
			{
				this.myTransform.Translate(Vector3.fwd * this.velDisparo * Time.deltaTime);
			}
			var hit = new RaycastHit();
			// The 15-unit ray follows the facing direction, not the direction of travel; objects
			// with any listed tag are passed through without exploding.
			if (Physics.Raycast(this.myTransform.position, this.myTransform.TransformDirection(new Vector3(0, 0, 1)), out hit, 15))
			{
				if (hit.transform.gameObject.tag != "disparo" && hit.transform.gameObject.tag != "expNuclear" && hit.transform.gameObject.tag != "player0" && hit.transform.gameObject.tag != "agua" && hit.transform.gameObject.tag != "sun" && hit.transform.gameObject.tag != "insideMercury" && hit.transform.gameObject.tag != "insideVenus" && hit.transform.gameObject.tag != "insideEarth" && hit.transform.gameObject.tag != "insideMoon" && hit.transform.gameObject.tag != "insideMars" && hit.transform.gameObject.tag != "insideJupiter" && hit.transform.gameObject.tag != "insideSaturn" && hit.transform.gameObject.tag != "insideTitan" && hit.transform.gameObject.tag != "insideEnceladus" && hit.transform.gameObject.tag != "insideUranus" && hit.transform.gameObject.tag != "insideNeptune" && hit.transform.gameObject.tag != "insideEuropa" && hit.transform.gameObject.tag != "aguijon" && hit.transform.gameObject.tag != "wormhole" && hit.transform.gameObject.tag != "blackhole")
				{
					this.Explotar();
				}
			}
		}
		else
		{
			this.myTransform.Translate(Vector3.fwd * this.velDisparo * Time.deltaTime);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only non-torpedo1 instances react here, and colliders with any listed tag are ignored;
		// every other tag, whether handled below or not, ends in Explotar.
		if (this.gameObject.name != "torpedo1" && other.gameObject.tag != "sun" && other.gameObject.tag != "insideMercury" && other.gameObject.tag != "insideVenus" && other.gameObject.tag != "insideEarth" && other.gameObject.tag != "insideMoon" && other.gameObject.tag != "insideMars" && other.gameObject.tag != "insideJupiter" && other.gameObject.tag != "insideSaturn" && other.gameObject.tag != "insideEnceladus" && other.gameObject.tag != "insideTitan" && other.gameObject.tag != "insideUranus" && other.gameObject.tag != "insideNeptune" && other.gameObject.tag != "insideEuropa" && other.gameObject.tag != "agua" && other.gameObject.tag != "player0" && other.gameObject.tag != "expNuclear" && other.gameObject.tag != "aguijon" && other.gameObject.tag != "wormhole" && other.gameObject.tag != "blackhole")
		{
			// enemigo and pez lose one restaVida and are marked tocado; enemigoTipo 11 cross-fades
			// to hit unless it is already playing, and enemigoTipo 16 plays damage on a child
			// Animation.
			if (other.gameObject.tag == "enemigo" || other.gameObject.tag == "pez")
			{
				((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).restaVida = ((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).restaVida - 1;
				((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).tocado = true;
				if (((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).enemigoTipo == 11 && other.GetComponent<Animation>().IsPlaying("hit") != true)
				{
					other.GetComponent<Animation>().CrossFade("hit");
				}
				if (((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).enemigoTipo == 16)
				{
					((Animation)other.GetComponentInChildren(typeof(Animation))).Play("damage");
				}
			}
			else
			{
				if (other.gameObject.tag == "battleship2")
				{
					((scriptBarco)other.GetComponent(typeof(scriptBarco))).restaVida = ((scriptBarco)other.GetComponent(typeof(scriptBarco))).restaVida - 1;
					((scriptBarco)other.GetComponent(typeof(scriptBarco))).tocado = true;
				}
				else
				{
					if (other.gameObject.tag == "nucleo")
					{
						// nucleo hits lower a static counter on scriptNucleo, shared by all its
						// instances.
						scriptNucleo.restaVida -= 1;
					}
					else
					{
						// crucero colliders carry their scriptEnemigo on a parent object.
						if (other.gameObject.tag == "crucero")
						{
							((scriptEnemigo)other.GetComponentInParent(typeof(scriptEnemigo))).restaVida = ((scriptEnemigo)other.GetComponentInParent(typeof(scriptEnemigo))).restaVida - 1;
							((scriptEnemigo)other.GetComponentInParent(typeof(scriptEnemigo))).tocado = true;
						}
						else
						{
							// Meeting another disparo destroys it, and this shot still explodes.
							if (other.gameObject.tag == "disparo")
							{
								UnityEngine.Object.Destroy(other.gameObject);
							}
							else
							{
								if (other.gameObject.tag == "asteroide")
								{
									((scriptAsteroide)other.GetComponent(typeof(scriptAsteroide))).reset();
								}
								else
								{
									if (other.gameObject.tag == "playerX")
									{
										scriptHealth.curHp -= 5;
									}
									else
									{
										if (other.gameObject.tag == "people" || other.gameObject.tag == "people2")
										{
											UnityEngine.Object.Destroy(other.gameObject);
										}
									}
								}
							}
						}
					}
				}
			}
			this.Explotar();
		}
	}

	/// <summary>
	/// The collider is disabled first, which stops further triggers while a non-torpedo1 shot
	/// lingers for two seconds and Update keeps moving it. torpedo1 instead detaches its trail,
	/// gives new particles zero lifetime so the trail fades, and spawns the explosion.
	/// </summary>
	public virtual void Explotar()
	{
		((Collider)this.gameObject.GetComponent(typeof(Collider))).enabled = false;
		if (this.gameObject.name == "torpedo1")
		{
			this.estela.startLifetime = 0;
			this.estela.gameObject.transform.parent = null;
			UnityEngine.Object.Destroy(this.estela.gameObject, 3);
			UnityEngine.Object.Instantiate(this.explosion, this.myTransform.position, this.myTransform.rotation);
			UnityEngine.Object.Destroy(this.gameObject);
		}
		else
		{
			if (!this.GetComponent<AudioSource>().isPlaying)
			{
				this.GetComponent<AudioSource>().Play();
			}
			this.explosion.SetActive(true);
			UnityEngine.Object.Destroy(this.gameObject, 2);
		}
	}

	public virtual void GiraYmueve(Vector3 obj1, Vector3 obj2, Vector3 obj3)
	{
		// MoveTowards never passes obj1. The turn toward obj3 from obj2 uses t = deltaTime × 0.01,
		// about 0.00017 per frame at 60 fps, so facing changes very slowly.
		this.myTransform.position = Vector3.MoveTowards(this.myTransform.position, obj1, Time.deltaTime * this.velDisparo);
		var rotacion = Quaternion.LookRotation(obj3 - (obj2), Vector3.right);
		this.myTransform.rotation = Quaternion.Slerp(this.myTransform.rotation, rotacion, Time.deltaTime * 0.01f);
	}

	public virtual void Main()
	{
	}
}
