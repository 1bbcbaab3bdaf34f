/*
 * Turns the object's renderer on seven seconds after Start, and destroys the object once its local
 * height drops below -2500.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destruyeGema : MonoBehaviour {
	
	private Transform myTransform;

	public virtual void  Awake (){
		myTransform = transform;
	}

	public virtual IEnumerator  Start (){
		yield return new WaitForSeconds(7);
		((Renderer)GetComponent(typeof(Renderer))).enabled = true;
	}

	public virtual void  Update (){
		if(myTransform.localPosition.y < -2500)
			Destroy(gameObject);
	}

	public virtual void  Main (){
	}
}
