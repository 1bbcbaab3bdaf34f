/*
 * Flashes four assigned lights on a two-second cycle and drives a door animation from the player's
 * distance. The door opens when the player is under 200 units away and closes at 300 or more. Each
 * change waits until cont2 has built up past 10 seconds in those zones.
 */
using System;
using UnityEngine;

[Serializable]
public class b : MonoBehaviour
{
	public GameObject luz1;
	public GameObject luz2;
	public GameObject luz3;
	public GameObject luz4;
	public float cont;
	public float cont2;
	public Transform player;
	private bool closed;
	private Transform myTransform;
	public virtual void Awake() => myTransform = transform;
	public virtual void Start()
	{
		cont = 0;
		// Starting cont2 at 10 lets the door open on the first frame the player comes within 200
		// units.
		cont2 = 10;
		closed = true;
	}
	
	public virtual void Update()
	{
		blink();
		detectar();
	}
	
	public virtual void blink()
	{
		// The lights are blue while cont is between 0 and 1 and red from just over 1 up to 2,
		// after which the timer wraps to 0.
		if (cont <= 1)
		{
			luz1.GetComponent<UnityEngine.Renderer>().material.color = Color.blue;
			luz2.GetComponent<UnityEngine.Renderer>().material.color = Color.blue;
			luz3.GetComponent<UnityEngine.Renderer>().material.color = Color.blue;
			luz4.GetComponent<UnityEngine.Renderer>().material.color = Color.blue;
		}
		else
		{
			luz1.GetComponent<UnityEngine.Renderer>().material.color = Color.red;
			luz2.GetComponent<UnityEngine.Renderer>().material.color = Color.red;
			luz3.GetComponent<UnityEngine.Renderer>().material.color = Color.red;
			luz4.GetComponent<UnityEngine.Renderer>().material.color = Color.red;
		}
		cont += Time.deltaTime;
		if (cont > 2)
			cont = 0;
	}
	
	public virtual void detectar()
	{
		float distancia = Vector3.Distance(myTransform.position, player.position);
		if (distancia < 200)
		{
			cont2 += Time.deltaTime;
			if ((closed) && (!(cont2 <= 10)))
			{
				if (!(GetComponent<AudioSource>().isPlaying))
					GetComponent<AudioSource>().Play();
				GetComponent<Animation>().CrossFade("doorOpen");
				closed = false;
				cont2 = 0;
			}
		}
		else
			if (distancia >= 300)
			{
				cont2 += Time.deltaTime;
				if ((!(closed)) && (!(cont2 <= 10)))
				{
					if (!(GetComponent<AudioSource>().isPlaying))
						GetComponent<AudioSource>().Play();
					GetComponent<Animation>().CrossFade("doorClose");
					closed = true;
					cont2 = 0;
				}
			}
	}
}
