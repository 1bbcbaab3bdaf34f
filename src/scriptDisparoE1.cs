/*
 * Homing variant of the enemy shot. It finds the player0 object once at Start and, each frame
 * while scriptHealth.curHp is above 0, turns and moves toward it. Hits use the same scene damage
 * table as scriptDisparoE.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class scriptDisparoE1 : MonoBehaviour
{
	public float velDisparo;

	public Transform explosion;

	public AudioClip explosionAudio;

	public float velocidadGiro;

	public float destructionTime;

	private Transform myTransform;

	private GameObject objetivo;

	public scriptDisparoE1()
	{
		this.velDisparo = 50;
		this.velocidadGiro = 2;
		this.destructionTime = 3;
	}

	public virtual void Awake()
	{
		this.myTransform = this.transform;
	}

	public virtual void Start()
	{
		UnityEngine.Object.Destroy(this.gameObject, this.destructionTime);
		this.objetivo = GameObject.FindWithTag("player0");
	}

	public virtual void Update()
	{
		// With health at 0 or below, the shot stops where it is until its timed destruction.
		if (scriptHealth.curHp > 0)
		{
			// The rotation faces along the vector from the player to the shot, while position
			// moves straight toward the player and does not depend on facing. Turning covers
			// deltaTime × 2 of the remaining angle, about 0.033 per frame at 60 fps.
			Quaternion rotacion = Quaternion.LookRotation(this.myTransform.position - this.objetivo.transform.position, Vector3.up);
			this.myTransform.rotation = Quaternion.Slerp(this.myTransform.rotation, rotacion, Time.deltaTime * this.velocidadGiro);
			this.myTransform.position = Vector3.MoveTowards(this.myTransform.position, this.objetivo.transform.position, Time.deltaTime * this.velDisparo);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "player0")
		{
			// scriptPlayer.explota is set only for shots tagged disparo, while damage applies to
			// every shot.
			if (this.gameObject.tag == "disparo")
			{
				scriptPlayer.explota = true;
			}
			AudioSource.PlayClipAtPoint(this.explosionAudio, other.transform.position);
			switch (SceneManager.GetActiveScene().name)
			{
				case "insideMercury":
				case "insideVenus":
				case "level1":
				{
					scriptHealth.curHp -= 1;
					break;
				}
				case "insideEarth":
				case "insideMoon":
				{
					scriptHealth.curHp -= 1.5f;
					break;
				}
				case "insideMars":
				case "insideJupiter":
				case "insideEuropa":
				{
					scriptHealth.curHp -= 2;
					break;
				}
				case "insideUranus":
				case "insideNeptune":
				{
					scriptHealth.curHp -= 4;
					break;
				}
				default:
				{
					scriptHealth.curHp -= 3;
					break;
				}
			}
			scriptHealth.damage = true;
			scriptPlayer.factor = 0;
			UnityEngine.Object.Destroy(this.gameObject);
		}
		else
		{
			if (other.gameObject.tag == "suelo")
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
