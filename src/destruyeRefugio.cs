/*
 * When a collider tagged disparo or expNuclear enters the trigger, this shows the explosion object
 * for half a second, then hides both it and the refugio object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destruyeRefugio : MonoBehaviour {
	
	public GameObject explosion;
	public GameObject refugio;
	private Transform myTransform;

	public virtual void  Awake (){
		myTransform = transform;
	}

	public virtual void  OnTriggerEnter ( Collider other   ){
		if(other.gameObject.tag == "disparo" || other.gameObject.tag == "expNuclear")
			StartCoroutine (Explotar());
	}

	public virtual IEnumerator  Explotar (){
		explosion.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		explosion.SetActive(false);
		refugio.SetActive(false);
	}

	public virtual void  Main (){
	}
}
