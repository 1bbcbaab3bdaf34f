/*
 * On each trigger contact, plays the attached audio unless it is already playing, then subtracts
 * restar (20 by default) from the health of whatever was hit, chosen by the other collider's tag.
 * Enemies, cruisers, ships, the static core value and the static player health lose restar, while
 * "people" objects are destroyed outright.
 */
using UnityEngine;
using System;

[Serializable]
public class scriptExplosion : MonoBehaviour{
	public float restar;
	public float TiempoDestruccion;
	public scriptExplosion () {
		restar = 20;
		TiempoDestruccion = 2;
	}
	public virtual void OnTriggerEnter (Collider other)
	{
		if (!this.GetComponent<AudioSource>().isPlaying)
		{
			this.GetComponent<AudioSource>().Play();
		}
		if (other.gameObject.tag == "enemigo" || other.gameObject.tag == "pez")
		{
			((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).tocado = true;
			((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).restaVida = ((scriptEnemigo)other.GetComponent(typeof(scriptEnemigo))).restaVida - restar;
		}
		// Cruiser colliders get scriptEnemigo from their own object or a parent.
		if (other.gameObject.tag == "crucero")
		{
			((scriptEnemigo)other.GetComponentInParent(typeof(scriptEnemigo))).restaVida = ((scriptEnemigo)other.GetComponentInParent(typeof(scriptEnemigo))).restaVida - restar;
		}
		if (other.gameObject.tag == "battleship2")
		{
			((scriptBarco)other.GetComponent(typeof(scriptBarco))).restaVida = ((scriptBarco)other.GetComponent(typeof(scriptBarco))).restaVida - restar;
		}
		if (other.gameObject.tag == "nucleo")
		{
			scriptNucleo.restaVida = scriptNucleo.restaVida - restar;
		}
		if (other.gameObject.tag == "people" || other.gameObject.tag == "people2")
		{
			UnityEngine.Object.Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "playerX")
		{
			scriptHealth.curHp = scriptHealth.curHp - restar;
		}
		// This runs on every contact, so each hit requests this object's destruction after
		// TiempoDestruccion seconds.
		UnityEngine.Object.Destroy(this.gameObject, TiempoDestruccion);
	}
}
