/*
 * Makes a pull zone. Other objects inside the trigger spin around its centre and move toward it.
 * The player is pulled the same way, with a force that grows as the distance shrinks. Entering
 * moves the player's respawn point to a fixed spot. Hyperspace lets the player resist, but only
 * for six seconds of stay time, after which it is switched off.
 */
using UnityEngine;

[System.Serializable]
public class scriptNoRetorno : MonoBehaviour {

	private bool simulator;
	private Transform myTransform;
	private bool cayo;
	private GameObject objetivo;
	private Quaternion rotacionEnemigo;
	private bool bloqueo;
	private float distance;
	private float cont;

	public virtual void  Awake (){
		myTransform = transform;
	}

	public virtual void  Start (){
		objetivo = GameObject.FindWithTag ("player0");
		simulator = mainMenu.simulator;
		cont = 0;
	}

	public virtual void  OnTriggerEnter ( Collider other   ){
		if(other.gameObject.tag == "player0"){
			scriptPlayer.lastPosition = new Vector3(-2835,-12,-2780);
			// Resetting the timer on each entry gives the player a fresh six seconds every time.
			cont = 0;
		};
	}

	public virtual void  OnTriggerStay ( Collider other   ){
		if(other.gameObject.tag != "player0"){
			other.transform.RotateAround (myTransform.position, new Vector3(1, 1, 1), -50 * Time.deltaTime);
			other.transform.position = Vector3.MoveTowards(other.transform.position, myTransform.position, Time.deltaTime*50);
		}else{						//el player
			if(scriptPlayer.hyperOn){	//hyperespacio activado
				scriptPlayer.block2 = true;
				cont = cont +Time.deltaTime;
			};
			if(!scriptPlayer.hyperOn || cont >=6){
				scriptPlayer.hyperOn = false;
				scriptPlayer.block2 = false;
				distance = Vector3.Distance(objetivo.transform.position,myTransform.position);
				if(distance!=0){
					// Speed is 30000 divided by distance. At 100 units the player moves 300 units
					// per second, and at 10 units it moves 3000. The zero check above avoids
					// dividing by zero.
					other.transform.RotateAround (myTransform.position, new Vector3(1, 1, 1), -30000/distance * Time.deltaTime);
					other.transform.position = Vector3.MoveTowards(other.transform.position, myTransform.position, Time.deltaTime*30000/distance);
				};
			};
		};
	}

	public virtual void  Main (){
	}
}
