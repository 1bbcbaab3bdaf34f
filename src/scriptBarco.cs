/*
 * Circles an enemy ship around ejeRot and fires at the target while it is within 600 units and
 * below the ship. tocado shows the smoke object. Once restaVida reaches zero, vida destroys the
 * six linked enemies, sets Radar.llamada and removes the ship after 40 seconds. During that wait,
 * an explosion plays, and later the ship falls.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class scriptBarco : MonoBehaviour {
	public Transform ejeRot;
	public float enemyVel=30;
    public GameObject humo;
    public GameObject explosion;
    public GameObject explosion2;
    public AudioClip explosionAudio;
    public float restaVida = 50;
    public bool tocado;
    public Transform target;
    private float cont1;
    private float cont2;
    
    public GameObject enemigo1;
    public GameObject enemigo2;
    public GameObject enemigo3;
    public GameObject enemigo4;
    public GameObject enemigo5;
    public GameObject enemigo6;
    private bool unaVez;
    public float superficie;
    
    //ataque 1
    public float velDisparo =3;
    private bool creado=false;
    public Transform disparo;
    public Transform lanzador1;
	private float distancia;
    
    private Transform myTransform;
    
    public void Awake(){
    	myTransform=transform;
    }
    
    public void Start() {
    	explosion2.SetActive(false);
        tocado = false;
        cont1 = 0;
        cont2 = 10;
        unaVez = false;
        
        humo.SetActive(false);
    }

    public void Update () {
    	
        if (tocado)
        	humo.SetActive(true);
       // Turns at enemyVel degrees per second about world up through ejeRot's position.
       myTransform.RotateAround(ejeRot.position,Vector3.up,-enemyVel*Time.deltaTime);
       
       
 		/////////////////////////////////////////////////////////////////// Vida //////////////////////////////////////////////////////
       if (restaVida <= 0){
        	 restaVida = 0;
            StartCoroutine(vida());
        }
        
        ///////////////////////////////////////////////////////////////// DISTANCIA ///////////////////////////////////////////////
       distancia = Vector3.Distance(myTransform.position, target.position );
		if (distancia < 600){ 
		
		if(target.position.y < myTransform.position.y){ 
            
  		/////////////////////////////////////////////////////////////// ATAQUE 1/////////////////////////////	        
  				StartCoroutine(ataque1());
  				
  				
        }
        }
        
    }
    
    public IEnumerator vida (){
    	
        if(!unaVez){
            Destroy(enemigo1);
            Destroy(enemigo2);
            Destroy(enemigo3);
            Destroy(enemigo4);
            Destroy(enemigo5);
            Destroy(enemigo6);
            Radar.llamada = true;
            unaVez = true;   
            yield return new WaitForSeconds(40);
            Destroy(gameObject);
        }
        
         
        // Later coroutines skip the block above and run this part once each, so per-frame cont1
        // and cont2 act as timers. The clip repeats every 5 seconds while cont2 is nonnegative,
        // about 10 seconds. After that, the body turns non-kinematic and falls, hiding the
        // explosion at superficie.
        explosion2.SetActive(true);
        if (cont1 >= 5 && cont2 >= 0){
            AudioSource.PlayClipAtPoint(explosionAudio, target.position); 
            cont1 = 0;
        }
        cont1 += Time.deltaTime;
        if (cont2 <= 0){
        	GetComponent<Rigidbody>().isKinematic=false;
            if(myTransform.position.y<=superficie) explosion2.SetActive(false);
        	}
        cont2 -= Time.deltaTime;
    }
   
    public IEnumerator ataque1 () {
        
        // Update starts this coroutine every frame while the target qualifies; creado limits
        // firing to one shot per velDisparo seconds.
        if(!creado){
        	Transform bala1 = Instantiate(disparo, lanzador1.position, lanzador1.rotation);
        	bala1.name="disparoE";
        	creado=true; 
			yield return new WaitForSeconds(velDisparo);
			creado=false;
		}
       
    }

}
