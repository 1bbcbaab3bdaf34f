/*
 * Flies a repair unit out from its home point and toward the object tagged "playerX" while reparar
 * is set and scriptHealth.curHp is above 38. follow advances a phase counter (check) and timer
 * (cont) each frame, and inicio parks the unit at referencia under refugio and clears that state.
 * Shots or nuclear blasts send it home at once, and touching the player repairs it after five
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ea : MonoBehaviour {   
    public Transform refugio;
    public scriptPlayer ScriptP;
    public Transform referencia;
    /// <summary>
    /// check runs from 0 to 3 and returns to 0 only through inicio or a player contact.
    /// </summary>
    private int check=0;
    private Transform myTransform;
    private GameObject objetivo;
    private float cont;

	public bool reparar;
    private bool once;

    public virtual void Awake() {
        myTransform = transform;
    }

    public virtual void Start()
    {    
        objetivo = GameObject.FindWithTag("playerX");
        myTransform.position = referencia.position; 
    }

    public virtual void Update() {
	    // At a curHp of 38 or lower, the unit holds still for that frame.
	    if (reparar && !(scriptHealth.curHp<=38)) this.follow();
    }  

    public virtual IEnumerator OnTriggerEnter(Collider other) {
        

        if (other.gameObject.tag == "playerX") {
            // The repair and reset run five seconds after contact, even if the player has moved
            // away.
            yield return new WaitForSeconds(5);
            ScriptP.averiaHumo.SetActive(false);
            scriptPlayer.averia1 = 0;
            // Health above 100 is kept, and lower health rises to exactly 100.
            if (!(scriptHealth.curHp>100)) scriptHealth.curHp = 100;
            ((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
            myTransform.position = referencia.position;
            myTransform.rotation = referencia.rotation;
            myTransform.parent = refugio;
            once = false;  
            check = 0;
            cont = 0;
            reparar = false;
            GetComponent<AudioSource>().Stop();
        } else if (other.gameObject.tag == "disparo" || other.gameObject.tag == "expNuclear") inicio();
    }

    public virtual void follow()
    {     
    
	    if (!once) {
		    objetivo = GameObject.FindWithTag("playerX"); 
		    once = true;
	    }
	    // If scriptPlayer.salNave is false the drone is sent home, and stays there this frame.
	    if (!scriptPlayer.salNave) { inicio(); return; }
	    if (!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
	    cont += Time.deltaTime;
	    // Phases 0 and 1 run on one timer: 2.2 s forward at 4 units/s, then sideways until 8.8 s.
	    // The timer restarts for phase 2, 5.5 s forward at 10 units/s.
	    if (check == 0) { myTransform.Translate(new Vector3(0,0,1) * 4 * Time.deltaTime);
	     	 if (cont>2.2f) check = 1;
	    }else if (check == 1) { if (cont>8.8f) {check=2; cont=0;}
	    		 else if (cont<8.8f && cont>8.2f) myTransform.Translate(new Vector3(1,-0.4f,0) * 4 * Time.deltaTime);
				else myTransform.Translate(new Vector3(1,0,0) * 4 * Time.deltaTime);
	    }else if (check == 2) { myTransform.Translate(new Vector3(0,0,1) * 10 * Time.deltaTime);
	     	// After 5.5 s the unit stops being kinematic and becomes a solid collider, so physics
	     	// acts on it during phase 3.
	     	if (cont>5.5f){((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = false; ((Collider)GetComponent(typeof(Collider))).isTrigger = false; check = 3;}
	    }else {
		    // Phase 3 closes on the target at up to 10 units per second.
		    myTransform.position = Vector3.MoveTowards(myTransform.position, objetivo.transform.position, Time.deltaTime * 10);
		    var targetRotation = Quaternion.LookRotation (myTransform.position - objetivo.transform.position, Vector3.up);
		    myTransform.rotation = Quaternion.Slerp(targetRotation, myTransform.rotation, Time.deltaTime *3);
	    }
	    // A local x or z beyond ±5000, or a y below -2500, sends the unit home; y has no upper
	    // limit.
	    if (myTransform.localPosition.x < -5000 || myTransform.localPosition.x > 5000 || myTransform.localPosition.y < -2500 || myTransform.localPosition.z < -5000 || myTransform.localPosition.z > 5000) inicio();                       
    }

    public virtual void inicio() {
        ((Rigidbody)GetComponent(typeof(Rigidbody))).isKinematic = true;
	    myTransform.position = referencia.position;
        myTransform.rotation = referencia.rotation;
        myTransform.parent = refugio;
        once = false;
	    check = 0;
	    cont = 0;
	    reparar = false;
        GetComponent<AudioSource>().Stop();
    }
}
