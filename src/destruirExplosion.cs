/*
 * Destroys its game object tiempo seconds after Start, which is 3 by default.
 */
using System;
using UnityEngine;

[Serializable]
public class destruirExplosion : MonoBehaviour
{
	public float tiempo;
	public destruirExplosion() => tiempo = 3;
	public virtual void Start()=> UnityEngine.Object.Destroy(gameObject, tiempo);
}
