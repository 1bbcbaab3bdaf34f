/*
 * Leans a body's up axis toward either this object's own up axis or the line from this object's
 * center to the body. FauxGravityBody calls Attract from its FixedUpdate, and only bodies whose
 * Rigidbody has freezeRotation set are turned.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class FauxGravityAttractor : MonoBehaviour
{
	public bool useLocalUpVector;
	public float fauxGravity;
	public FauxGravityAttractor() => fauxGravity = -10f;
	public virtual void Attract(FauxGravityBody body)
	{
		Vector3  up = default( Vector3 );
		Vector3  lhv = default( Vector3 );
		Vector3  forward = default( Vector3 );
		Transform transform = body.transform;
		Rigidbody bodyRigidbody = body.GetComponent<Rigidbody>();
		if (useLocalUpVector)
			up = this.transform.up;
		else
		{
			up = transform.position - this.transform.position;
			up.Normalize();
		}
		if (bodyRigidbody.freezeRotation)
		{
			lhv = transform.up;
			Quaternion targetRotation = Quaternion.FromToRotation(lhv, up);
			targetRotation *= transform.rotation;
			// A t of 0.003 closes 0.3% of the remaining angle on each call, so the alignment
			// builds up over many physics steps.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.003f);
			forward = transform.forward;
		}
	}
}
