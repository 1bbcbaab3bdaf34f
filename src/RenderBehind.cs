/*
 * Sets this object's material to render queue 2900 at start.
 */
using System;
using UnityEngine;

[Serializable]
public class RenderBehind : MonoBehaviour
{
	public virtual void Start()
	{
		GetComponent<Renderer>().material.renderQueue = 2900;
	}

	public virtual void Main()
	{
	}
}
