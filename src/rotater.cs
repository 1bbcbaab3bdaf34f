/*
 * Spins the object around its own position each frame. It turns at fixed speeds about the world X,
 * Y and Z axes, or, when manual is set, only about Y and X while the Horizontal or Vertical input
 * axis is nonzero.
 */
using UnityEngine;

[System.Serializable]
public class rotater : MonoBehaviour {
	public float xSpeed = 1;
	public float ySpeed = 1;
	public float zSpeed = 1;
	public bool manual;
	private Transform myTransform;
	
	public void Awake (){
		myTransform = transform;
	}
	
	public void Update (){
		
		if (manual == false){
			// ySpeed drives the world X axis and xSpeed the world Y axis, and manual mode keeps
			// the same pairing.
			myTransform.RotateAround(myTransform.position,Vector3.right,ySpeed*Time.deltaTime);
			myTransform.RotateAround(myTransform.position,Vector3.up,xSpeed*Time.deltaTime);
			myTransform.RotateAround(myTransform.position,Vector3.forward,zSpeed*Time.deltaTime);
		}
		else{
			if (Input.GetAxis("Horizontal") != 0){
				myTransform.RotateAround(myTransform.position,Vector3.up, Input.GetAxis("Horizontal")*xSpeed*Time.deltaTime);
			}
			if (Input.GetAxis("Vertical") != 0){
				myTransform.RotateAround(myTransform.position,Vector3.right, Input.GetAxis("Vertical")*ySpeed*Time.deltaTime);
			}
		}
		
		
	}
}
