/*
 * Scrolls the renderer's main texture every frame: leftward at scrollSpeed times elapsed time, and
 * vertically while dir is positive, at a speed that ramps up toward limite.
 */
using UnityEngine;

public class OceanTexMovement : MonoBehaviour {
	
	float velocidad = 0.01f;
	public float limite = 0.01f;
	public float scrollSpeed = 0.01f;
	public float dir = 0;
	float verticalOffset;
	

	void Update ()
	{
		if( velocidad < limite )
			velocidad += 0.2f * Time.deltaTime;
			
		if( dir == 0 )
			verticalOffset = 0;
		else if( dir > 0 )
			verticalOffset += velocidad * Time.deltaTime;
			
		if( verticalOffset > 100 )
			verticalOffset = 0;
	
		float offset = Time.time * scrollSpeed;
		GetComponent<Renderer>().material.SetTextureOffset ( "_MainTex", new Vector2(-offset, verticalOffset));
	}
}
