/*
 * Runs a shelter door. On its first Update it makes the four door colliders triggers and starts
 * the closing animation. After that, the door opens when the player or a robot enters and closes
 * when they leave. Door sounds play at the player's position. Entering water sets agua, which
 * stops the door from closing on exit and stops the oxygen refill sound from starting.
 */
using UnityEngine;

[System.Serializable]
public class refugioScript : MonoBehaviour {

	public bool agua;
	public AudioClip refugioDoor;
	public AudioSource O2refield;
	private GameObject objetivo;
	public GameObject puertai;
	public GameObject puertad;
	public GameObject puertai2;
	public GameObject puertad2;
	public bool once;
	private Transform myTransform;

	public virtual void  Awake (){
		myTransform = transform;
	}

	public virtual void  Start (){
		// Start runs before the first Update, so objetivo is already set when inicio plays its
		// sound at that position.
		objetivo = GameObject.FindWithTag ("player0");
	}
	
	public virtual void  Update (){
		if(!once)
			inicio();
	}

	public virtual void  OnTriggerEnter ( Collider other   ){
		if(other.gameObject.tag == "player0" || other.gameObject.tag == "robot"){
			if(! GetComponent<Animation>().IsPlaying("abrirP")){
				GetComponent<Animation>().CrossFade("abrirP");
				AudioSource.PlayClipAtPoint(refugioDoor,objetivo.transform.position);
			};
		}else if(other.gameObject.tag == "agua")
			agua = true;
		// This check runs for every tag, so the oxygen refill sound plays only for the player,
		// only outside water, and is never restarted while it is still playing.
		if(other.gameObject.tag == "player0" && !agua && !O2refield.isPlaying)
			O2refield.Play();
	}
	 
	public virtual void  OnTriggerExit ( Collider other   ){
		if(other.gameObject.tag == "player0" || other.gameObject.tag == "robot")
			if (!agua && !GetComponent<Animation>().IsPlaying("cerrarP")){
				GetComponent<Animation>().CrossFade("cerrarP");
				AudioSource.PlayClipAtPoint(refugioDoor,objetivo.transform.position);
			};
		
	}

	public virtual void  inicio (){
		puertai.GetComponent<Collider>().isTrigger = true;
		puertad.GetComponent<Collider>().isTrigger = true;
		puertai2.GetComponent<Collider>().isTrigger = true;
		puertad2.GetComponent<Collider>().isTrigger = true;
		if(!GetComponent<Animation>().IsPlaying("cerrarP")){
			GetComponent<Animation>().CrossFade("cerrarP");
			AudioSource.PlayClipAtPoint(refugioDoor,objetivo.transform.position);
		};
		// Clearing agua here lets later exits close the door again.
		agua = false;
		once = true;
	}

	public virtual void  Main (){
	}
}
