/*
 * Spins this object every frame about dir, which defaults to the z axis, at vel degrees per
 * second, using the transform cached in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class Rotate : MonoBehaviour
{
	public float vel;

	public Vector3 dir;

	private Transform myTransform;

	public Rotate()
	{
		dir = new Vector3(0, 0, 1);
	}

	public virtual void Awake()
	{
		myTransform = transform;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		myTransform.Rotate(dir * vel * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
