using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Underwater : MonoBehaviour {
	public Color cFogColor = new Color(0,0.4f,0.7f,1);  //Color del agua
	public float nFogDensity = 0.04f;  // Densidad del agua
	public Transform splash;  // Efecto de particula cuando caes al agua
	private bool defaultFog; //Controla si la niebla esta activa o no
	private Color defaultFogColor; //Color por defecto de la niebla
	private float defaultFogDensity; //Densidad por defecto de la niebla
	
	public GameObject UnderWaterPlane; // Space
	public GameObject UnderWaterPlane2; // Planeta
	public GameObject ground;//Lo necesito para puede cambiar el suelo
	
	public GameObject camara1;//No se esta utilizando
	public GameObject camara2;//Lo necesito para poder activar la oscilacion
	
	private float tiempo = 0;//Controla el tiempo
	private float tiempo2;//Controla el tiempo del hueco
	
	private bool control;//Para la camara
	
	public Transform aguaPlane1;	// Los 4 planos que tienen agua
	public Transform aguaPlane2;
	public Transform aguaPlane3;
	public Transform aguaPlane4;
	
	public GameObject sueloBase; //Es el suelo habitual del nivel
	public GameObject cielo;//El cielo per se
	private Transform myTransform;
	
	public GameObject hole; //El hueco que se crea
	public Collider holeCollider;

	private bool parar; //Esta variable se utiliza para saber cuando hay que hacer la oscilacion del suelo
	private bool dentro; //El jugador entro al agua despues del retardo, su salida deshace la entrada

	public virtual void  Awake (){
		// The transform is cached for the tilt and for the hole rotation.
		myTransform = transform;
	}
	
	public virtual void  Start (){
		//Si estoy en el Planeta de Tierra no necesito la oscilacion
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEarth" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEnceladus" ||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEuropa")
			parar = true;
		else
			parar = false;

		// These floor renderers stay hidden until the player enters the water.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEnceladus"||
			UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEuropa") {
			//Este bucle desactiva el piso que esta por debajo (en Enceladus y en Europa), 
			//porque ya el agua esta ocupando todo el mapa y no quiero que se sobreponga a esta

			for (int i = 0; i < sueloBase.GetComponentsInChildren(typeof(Renderer)).Length; i++) {
				((Renderer)sueloBase.GetComponentsInChildren(typeof(Renderer))[i]).enabled=false;
			}
		}
		//Desactivo el color azul de la camara
		UnderWaterPlane.SetActive(false);
		UnderWaterPlane2.SetActive(false);
		
		//Se reinician los tiempos y de una vez se guarda como estaba la configuracion anterior
		//para cuando regrese a la misma restaurarlos.
		tiempo = 0;
		// Starting at the 15 limit means Update turns the hole collider off from the first Europa
		// frame, until a shot resets it.
		tiempo2 = 15;
		defaultFog = RenderSettings.fog;
		defaultFogColor = RenderSettings.fogColor;
		defaultFogDensity = RenderSettings.fogDensity;
	}
	
	public virtual void  Update (){
		// Entry effects are ignored for the first 2 seconds, so colliders that already overlap at
		// load do not fire splashes or change the counter.
		if (tiempo < 2) //Sirve para retardar la activacion y asi all activar el planeta no se desactive por el accesorio.
			tiempo += Time.deltaTime;

		//Me sirve para hacer el hueco por donde entrar (solo se utiliza en el nivel de Europa)
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEuropa")
		{
			if (tiempo2 < 15) //Este tamaño fue elegido cuando me percate que debe ser un poco grande, no me interesa que se cierre por la bala que hice
				tiempo2 += Time.deltaTime;
			else
				holeCollider.enabled = false;
		}

		// A new coroutine starts on every frame, and each one tilts only once. At 60 fps one call
		// adds about 0.07 × 0.0167 ≈ 0.0012 degrees. The direction flips two seconds after a
		// coroutine starts, so many coroutines overlap at any moment.
		if(!parar)
			StartCoroutine(movimiento());
	}

	public virtual IEnumerator  movimiento (){
		//Controla la oscilacion de la camara
		if (!control) {
			Vector3 angulos = myTransform.localEulerAngles;
			angulos.x = angulos.x+0.07f*Time.deltaTime; 
			myTransform.localEulerAngles = angulos;

			yield return new WaitForSeconds(2);

			control = true;
		} 
		else 
		{
			Vector3 angulos = myTransform.localEulerAngles;
			angulos.x = angulos.x-0.07f*Time.deltaTime; 
			myTransform.localEulerAngles = angulos;
		
			yield return new WaitForSeconds(2);
			
			control = false;
		}
	}

	public virtual void  OnTriggerEnter ( Collider other  ){
		if (tiempo > 2) //Debe retadarse cuando se activa inicialmente
		{
			//Se comprueba que no entre ningun efecto expoxivo y luego todo lo que pueda entrar puede causar un efecto de particula
			//Ademas de un sonido
			if (other.gameObject.tag!="expNuclear")
			if (other.gameObject.tag=="suelo" || other.gameObject.tag=="player0" || (other.gameObject.tag=="disparo"
			    //Esta condicion se hizo debido a un problema con el efecto particula que se superponia si se disparaba constantemente en
			    //una posicion
			    && other.gameObject.transform.position.y >= myTransform.position.y-1))
			{
				Instantiate(splash, other.transform.position, other.transform.rotation);
				GetComponent<AudioSource>().Play();
			}

			// The counter drops by one here and again on exit, so a full dive costs 2 unless
			// salNave is set.
			if(other.gameObject.tag=="player0"){
				dentro = true;

				//Esta variable controla si el player sale por el dock, porque salir por el dock no suma ni resta vida
				if (!scriptPlayer.salNave)
					scriptPlayer.factor -=1;
				
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEnceladus" || 
				    UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEuropa")
				{
					//En estos planetas, la gravedad no es de arriba abajo, por eso el suelo, para terminar de simular este efecto,
					//se cambia su posicion. Ademas de habilitar el piso base y desabilitar el cielo, que da la falsa idea de infinito.
				
					Vector3 rotacion = ground.transform.localEulerAngles;
					rotacion.x = 180;
					ground.transform.localEulerAngles = rotacion;
					
					for (int i = 0; i < sueloBase.GetComponentsInChildren(typeof(Renderer)).Length; i++) {
						((Renderer)sueloBase.GetComponentsInChildren(typeof(Renderer))[i]).enabled=true;
					}
					
					for (int i = 0; i < cielo.GetComponentsInChildren(typeof(Renderer)).Length; i++) {
						((Renderer)cielo.GetComponentsInChildren(typeof(Renderer))[i]).enabled=false;
					}
				
					// The 2-unit drop is undone on exit. An exit undoes only an entry that was
					// counted, so the planes return to their start.
					if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEnceladus") {
						//Cambio la posicion de los 4 planos de agua
						Vector3 posicion = aguaPlane1.position;
						posicion.y -= 2;
						aguaPlane1.position = posicion;
						posicion = aguaPlane2.position;
						posicion.y -= 2;
						aguaPlane2.position = posicion;
						posicion = aguaPlane3.position;
						posicion.y -= 2;
						aguaPlane3.position = posicion;
						posicion = aguaPlane4.position;
						posicion.y -= 2;
						aguaPlane4.position = posicion;
					}
				}
			}
		}
		
		//Este es el gran problema, porque el hueco por donde entro es un tanto impresiso aun asi
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEuropa")	
			hueco (other);
	}

	public virtual void  OnTriggerStay ( Collider other  ){
		//Pregunto si es el jugador quien esta en la trigger
		//Si no esta mirando a Europa, o sea, no se encuentra arriba, se activa, de lo contrario (que es cuando esta arriba)
		//Se desactiva el componente que agrega agua a la camara
		if(other.gameObject.tag=="player0" && scriptVistas.contador!=4)
		{
			//La camara cambia si esta fuera del agua a como se colocara la niebla.
			if(scriptVistas.contador==2)
			{
				Vector3 posicion = UnderWaterPlane.transform.localPosition; posicion.z = 9.7f; UnderWaterPlane.transform.localPosition = posicion; UnderWaterPlane.transform.localScale = new Vector3(3, 3, 3);
			}
			else
			{
				Vector3 posicion = UnderWaterPlane.transform.localPosition; posicion.z = 5.362585f; UnderWaterPlane.transform.localPosition = posicion; UnderWaterPlane.transform.localScale = new Vector3(1.18576f, 0.9677417f, 0.7747138f);
			}
			//De lo contrario la camara se veria extraña y se taparia un poco la propia niebla del agua
			
			//A continuacion se configura el nuevo entorno del agua.
			RenderSettings.fog = true;
			RenderSettings.fogColor = cFogColor;
			RenderSettings.fogDensity = nFogDensity;
			UnderWaterPlane.SetActive(true);
			UnderWaterPlane2.SetActive(true);
		}
		else if(other.gameObject.tag == "player0" && scriptVistas.contador == 4) //si esta arriba desactiva el accesorio superpuesto
			UnderWaterPlane2.SetActive(false);
	}

	public virtual void  OnTriggerExit ( Collider other  ){
		if(other.gameObject.tag=="player0")
		{
			//Controla los diferente puntos de vistas en la nave
			if(scriptVistas.contador == 4)
				scriptVistas.contador = 0;
			
			//Como el player es el unico que sale del agua, pregunto la condicion y si sale por el elevador no disminuyo la vida
			if (dentro && !scriptPlayer.salNave)
				scriptPlayer.factor -=1;
			
			//Efecto de particula y sonido
			Instantiate(splash, other.transform.position, other.transform.rotation);
			GetComponent<AudioSource>().Play();
			
			//Retomo las configuraciones de inicio del nivel.
			RenderSettings.fog = defaultFog;
			RenderSettings.fogColor = defaultFogColor;
			RenderSettings.fogDensity = defaultFogDensity;
			UnderWaterPlane.SetActive(false);
			UnderWaterPlane2.SetActive(false);
			
			if (dentro && (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEnceladus" ||
				UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEuropa"))
			{
				//Retomo el suelo y el cielo al su posicion
				Vector3 rotacion = ground.transform.localEulerAngles;
				rotacion.x = 180;
				ground.transform.localEulerAngles = rotacion;
				
				for (int i = 0; i < sueloBase.GetComponentsInChildren(typeof(Renderer)).Length; i++) {
					((Renderer)sueloBase.GetComponentsInChildren(typeof(Renderer))[i]).enabled=false;
				}
				
				for (int i = 0; i < cielo.GetComponentsInChildren(typeof(Renderer)).Length; i++) {
					((Renderer)cielo.GetComponentsInChildren(typeof(Renderer))[i]).enabled=true;
				}
				
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEnceladus") {
					//Y cambio los 4 planos del agua
					Vector3 posicion = aguaPlane1.position;
					posicion.y += 2;
					aguaPlane1.position = posicion;
					posicion = aguaPlane2.position;
					posicion.y += 2;
					aguaPlane2.position = posicion;
					posicion = aguaPlane3.position;
					posicion.y += 2;
					aguaPlane3.position = posicion;
					posicion = aguaPlane4.position;
					posicion.y += 2;
					aguaPlane4.position = posicion;
				}
			}
			dentro = false;
			
		} else if (other.gameObject.tag=="disparo") {
			//Se hizo para la activacion de la bala y de la granada, para cuando el efecto de particulas de creacion se
			//Este haciendo continuamente en la misma posision y no se opaque el actual por estar en la misma posicion.
			Instantiate(splash, other.transform.position, other.transform.rotation);
			GetComponent<AudioSource>().Play();
		}
		
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideEuropa")
			hueco (other);
	}

	/// <summary>
	/// Only two kinds of contact open the hole: a "disparo" with y from -62 to -56, or an
	/// "expNuclear" with y from -35 to -70. Every other collider returns before anything is
	/// touched.
	/// </summary>
	public virtual void  hueco ( Collider other  ){
		//Este metodo sirve para controlar la creacion del hueco que sirve para controlar el acceso a nuevo planeta.
		//Si la bala no se encuentra debajo del hueco, se comprueba el misil.
		if(!(other.gameObject.tag=="disparo" && (other.transform.position.y <= -56 && other.transform.position.y >= -62)))
		{
			//Si el misil no esta entre los parametros del hueco, sale del metodo.	
			if (other.gameObject.tag!="expNuclear")
				return;
			if (other.transform.position.y > -35 || other.transform.position.y < -70)
				return;
		}
			
		holeCollider.enabled=true;		//Reactivo el collider (no se pueda trabar con un misil con tenido sin activar el hueco)
		// Resetting to 0 keeps the collider on for 15 seconds, after which Update turns it off
		// again.
		tiempo2=0;  // El tiempo 2 es para ponerle un limite de proteccion para que la jugador no patine.
		// The collider goes to y -57 and the hole to y 43.5, each under the hitting object's x and
		// z. The hole takes this zone's rotation, not the hitter's.
		holeCollider.transform.position= new Vector3(other.transform.position.x, -57, other.transform.position.z);
		//Se crea el hueco recien hecho.
		Instantiate(hole, new Vector3(other.transform.position.x, 43.5f, other.transform.position.z), myTransform.rotation);
	}
}
