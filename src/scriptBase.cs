/*
 * Alternates the material colour of four assigned objects between blue and red, driven by a timer
 * that Update advances every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptBase : MonoBehaviour
{
	public GameObject luz1;

	public GameObject luz2;

	public GameObject luz3;

	public GameObject luz4;

	private float cont;

	public virtual void Start()
	{
		this.cont = 0;
	}

	public virtual void Update()
	{
		this.blink();
	}

	public virtual void blink()
	{
		// The colour is picked before cont advances, so values from 0 to 1 show blue and anything
		// above 1 shows red.
		if (this.cont <= 1.0)
		{
			this.luz1.GetComponent<Renderer>().material.color = Color.blue;
			this.luz2.GetComponent<Renderer>().material.color = Color.blue;
			this.luz3.GetComponent<Renderer>().material.color = Color.blue;
			this.luz4.GetComponent<Renderer>().material.color = Color.blue;
		}
		else
		{
			this.luz1.GetComponent<Renderer>().material.color = Color.red;
			this.luz2.GetComponent<Renderer>().material.color = Color.red;
			this.luz3.GetComponent<Renderer>().material.color = Color.red;
			this.luz4.GetComponent<Renderer>().material.color = Color.red;
		}
		this.cont += Time.deltaTime;
		// Resetting once past 2 gives a two-second cycle; for example cont 1.99 plus 0.02 is 2.01
		// and drops back to 0.
		if (this.cont > 2.0)
		{
			this.cont = 0;
		}
	}

	public virtual void Main()
	{
	}
}
