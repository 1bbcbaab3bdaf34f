/*
 * Turns off built-in gravity on its Rigidbody. On every physics step it hands itself to one
 * attractor, chosen by the static planeta string that all bodies share. Contacts with layer 10
 * objects change the grounded counter.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent (typeof(Rigidbody))]
public class FauxGravityBody : MonoBehaviour
{
	/// <summary>
	/// Slots 0 to 11 pair with the twelve planeta values tested in FixedUpdate. Each slot is
	/// indexed before its string test, so when planeta matches none of them, an array shorter than
	/// 12 throws IndexOutOfRangeException.
	/// </summary>
	public FauxGravityAttractor[] attractor;
	[NonSerialized]
	public static string planeta;
	public int grounded;
	public virtual void Start()
	{
		GetComponent<Rigidbody>().WakeUp();
		GetComponent<Rigidbody>().useGravity = false;
	}
	
	public virtual void OnCollisionEnter(Collision c)
	{
		if (c.gameObject.layer == 10)
			grounded++;
	}
	
	public virtual void OnCollisionExit(Collision c)
	{
		// The guard stops the count from going below zero when an exit arrives with no counted
		// enter.
		if ((c.gameObject.layer == 10) && grounded > 0)
			grounded--;
	}
	
	public virtual void FixedUpdate()
	{
		// An unassigned or destroyed slot tests false, so its planet is skipped and the later
		// checks still run. The first match calls Attract and returns.
		if (attractor[0] && planeta == "insideMercury")
		{
			attractor[0].Attract(this);
			return;
		}
		if (attractor[1] && planeta == "insideVenus")
		{
			attractor[1].Attract(this);
			return;
		}
		if (attractor[2] && planeta == "insideEarth")
		{
			attractor[2].Attract(this);
			return;
		}
		if (attractor[3] && planeta == "insideMoon")
		{
			attractor[3].Attract(this);
			return;
		}
		if (attractor[4] && planeta == "insideMars")
		{
			attractor[4].Attract(this);
			return;
		}
		if (attractor[5] && planeta == "insideJupiter")
		{
			attractor[5].Attract(this);
			return;
		}
		if (attractor[6] && planeta == "insideEuropa")
		{
			attractor[6].Attract(this);
			return;
		}
		if (attractor[7] && planeta == "insideSaturn")
		{
			attractor[7].Attract(this);
			return;
		}
		if (attractor[8] && planeta == "insideTitan")
		{
			attractor[8].Attract(this);
			return;
		}
		if (attractor[9] && planeta == "insideEnceladus")
		{
			attractor[9].Attract(this);
			return;
		}
		if (attractor[10] && planeta == "insideUranus")
		{
			attractor[10].Attract(this);
			return;
		}
		if (attractor[11] && planeta == "insideNeptune")
		{
			attractor[11].Attract(this);
			return;
		}
	}
}
