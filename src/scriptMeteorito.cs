/*
 * Drives a falling rock along a straight line from a high random spawn point toward a random point
 * on the y = -4 plane. When it reaches that plane or touches any trigger, it explodes and restarts
 * from a new spawn point with a new target.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class scriptMeteorito : MonoBehaviour
{
	public float rockVel;

	public AudioClip explosionAudio;

	public Transform explosion;

	public Vector3 objetivo;

	private Transform myTransform;

	public scriptMeteorito()
	{
	}

	public virtual void Awake()
	{
		myTransform = transform;
	}

	public virtual void Start()
	{
		// Integer Random.Range excludes its upper bound, so target x and z run from -900 to 899.
		objetivo = new Vector3(UnityEngine.Random.Range(-900, 900), -4, UnityEngine.Random.Range(-900, 900));
	}

	public virtual void Update()
	{
		meteorito();
	}

	public virtual void meteorito()
	{
		// Computed every frame but used only on the frame the rock lands.
		Vector3 spawnPosition = new Vector3(UnityEngine.Random.Range(-900, 900), UnityEngine.Random.Range(500, 1000), UnityEngine.Random.Range(-900, 900));
		myTransform.position = Vector3.MoveTowards(myTransform.position, objetivo, Time.deltaTime * rockVel);
		myTransform.Rotate(Vector3.forward * 10 * Time.deltaTime);
		if (!(myTransform.position.y > -4))
		{
			Explotar();
			objetivo = new Vector3(UnityEngine.Random.Range(-900, 900), -4, UnityEngine.Random.Range(-900, 900));
			myTransform.position = spawnPosition;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		Vector3 spawnPosition = new Vector3(UnityEngine.Random.Range(-900, 900), UnityEngine.Random.Range(500, 1000), UnityEngine.Random.Range(-900, 900));
		Explotar();
		objetivo = new Vector3(UnityEngine.Random.Range(-900, 900), -4, UnityEngine.Random.Range(-900, 900));
		myTransform.position = spawnPosition;
		// Any contact explodes and respawns the rock. Only player0 and enemigo objects take
		// damage, and the enemy loses 5 from restaVida.
		if (other.gameObject.tag == "player0")
		{
			scriptHealth.curHp = 0;
		}
		else if (other.gameObject.tag == "enemigo")
		{
			((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).restaVida = ((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).restaVida - 5;
		}
	}

	public virtual void Explotar()
	{
		Instantiate(explosion, myTransform.position, myTransform.rotation);
		AudioSource.PlayClipAtPoint(explosionAudio, myTransform.position);
	}

	public virtual void Main()
	{
	}
}
