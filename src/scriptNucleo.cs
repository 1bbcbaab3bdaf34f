/*
 * Runs a core with a self-destruct countdown. Once the shared restaVida reaches zero, vida hides
 * the core and sets cuenta. Update then runs cuentaAtras every frame, ticking the timer down. When
 * the timer expires, a player within distancia dies; a player who got away has the scene marked
 * cleared in PlayerPrefs and level1 loads. A player death sets unaVez and otraVez, and when health
 * returns vida calls Start to reset everything.
 */
using System;
using Boo.Lang.Runtime;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class scriptNucleo : MonoBehaviour
{
	public GUITexture background;

	public GameObject ovni;

	public Transform explosion;

	public GameObject explosion2;

	public Transform explosion3;

	public AudioClip explosionAudio;

	public Transform player;

	[NonSerialized]
	public static float restaVida;

	public float tiempoDestruccion;

	private float timer;

	public float distancia;

	private bool cuenta;

	public GUIText tiempo;

	private float width;

	private float height;

	private bool unaVez;

	private bool otraVez;

	private Transform myTransform;

	private int language;

	public GameObject nave;

	public scriptNucleo()
	{
		tiempoDestruccion = 20;
		timer = 20;
		width = 1280f;
		height = 720f;
	}

	public virtual void Awake()
	{
		myTransform = transform;
	}

	public virtual void Start()
	{
		nave.SetActive(true);
		background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		background.enabled = false;
		language = mainMenu.language;
		unaVez = false;
		otraVez = false;
		restaVida = 20;
		if (SceneManager.GetActiveScene().name == "insideSaturn")
		{
			timer = 20;
		}
		else if (SceneManager.GetActiveScene().name == "insideJupiter")
		{
			timer = 60;
		}
		timer = tiempoDestruccion;
		cuenta = false;
		explosion2.SetActive(false);
		scriptWarning.start = false;
		GetComponent<Renderer>().enabled = true;
		// A stored 1 for this scene means the escape branch of cuentaAtras already cleared it, so
		// the ovni stays hidden on later visits.
		if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) == 1)
		{
			ovni.SetActive(false);
		}
		else
		{
			ovni.SetActive(true);
		}
		tiempo.enabled = false;
		// Scales a 30 px font from the 1280 px reference width: at 1920 px, 30 * 1920 / 1280 = 45.
		tiempo.fontSize = (int)(30 * Screen.width / width);
		tiempo.pixelOffset = new Vector2(Screen.width / 2, 0.76f * Screen.height);
	}

	public virtual void Update()
	{
		vida();
		if (cuenta && !unaVez)
		{
			// StartCoroutine runs the body up to its first yield immediately. A fresh call each
			// frame therefore decrements the timer once per frame, and setting unaVez stops
			// further calls.
			StartCoroutine(cuentaAtras());
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "player0")
		{
			Instantiate(explosion, myTransform.position, myTransform.rotation);
			AudioSource.PlayClipAtPoint(explosionAudio, myTransform.position);
			scriptHealth.curHp = 0;
		}
	}

	public virtual void vida()
	{
		// Runs every frame while restaVida is at or below zero, so these settings are reapplied
		// until Start sets restaVida back to 20.
		if (!(restaVida > 0))
		{
			GetComponent<Renderer>().enabled = false;
			explosion2.SetActive(true);
			scriptWarning.start = true;
			cuenta = true;
		}
		if (scriptHealth.curHp == 0)
		{
			unaVez = true;
			otraVez = true;
			tiempo.enabled = false;
		}
		// otraVez is set only after a player death; once health is positive again, Start restores
		// restaVida, the timer, the flags and the renderer.
		if (otraVez && !(scriptHealth.curHp <= 0))
		{
			Start();
		}
	}

	public virtual IEnumerator cuentaAtras()
	{
		if (scriptPlayer.averia1 != 0)
		{
			tiempo.pixelOffset = new Vector2(Screen.width / 2, 0.84f * Screen.height);
		}
		else
		{
			tiempo.pixelOffset = new Vector2(Screen.width / 2, 0.76f * Screen.height);
		}
		if (language == 0)
		{
			tiempo.text = "Self Destruct System \n" + Mathf.Round(timer).ToString();
		}
		else
		{
			tiempo.text = "Sistema de autodestrucción \n" + Mathf.Round(timer).ToString();
		}
		// While paused the timer holds and the text is hidden.
		if (!scriptPlayer.pause)
		{
			timer -= Time.deltaTime;
			tiempo.enabled = true;
			if (!GetComponent<AudioSource>().isPlaying)
			{
				GetComponent<AudioSource>().Play();
			}
		}
		else
		{
			tiempo.enabled = false;
		}
		// Time has run out with the player nearer than distancia, so the ship and the player
		// explode.
		if (!unaVez && !(timer > 0) && !(Vector3.Distance(myTransform.position, player.position) >= distancia))
		{
			nave.SetActive(false);
			Instantiate(explosion, player.position, player.rotation);
			Instantiate(explosion3, explosion2.transform.position, explosion2.transform.rotation);
			AudioSource.PlayClipAtPoint(explosionAudio, player.position);
			int i = 0;
			Component[] toHide = ovni.GetComponentsInChildren(typeof(Renderer));
			for (int length = toHide.Length; i < length; i++)
			{
				((Renderer)toHide[i]).enabled = false;
			}
			// Set before the yield so Update starts no further coroutines during the half-second
			// wait; the ovni renderers are shown again after it.
			unaVez = true;
			yield return new WaitForSeconds(0.5f);
			background.enabled = true;
			scriptHealth.curHp = 0;
			otraVez = true;
			int j = 0;
			Component[] toShow = ovni.GetComponentsInChildren(typeof(Renderer));
			for (int showLength = toShow.Length; j < showLength; j++)
			{
				((Renderer)toShow[j]).enabled = true;
			}
		}
		else if (!(timer > 0) && !(Vector3.Distance(myTransform.position, player.position) < distancia))
		{
			// The player was at or beyond distancia when time ran out.
			unaVez = true;
			timer = 0;
			scriptPlayer.lastLevelLoaded = "planeta";
			// Coins, the bonus and the averia1 reset come only while this scene's key is still 0;
			// the key is set to 1 just below.
			if (PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) == 0)
			{
				mainMenu.coins += 20;
				scriptPlayer.muestraBonus = true;
				scriptPlayer.averia1 = 0;
				Instantiate(explosion3, explosion2.transform.position, explosion2.transform.rotation);
				AudioSource.PlayClipAtPoint(explosionAudio, player.position);
				int i = 0;
				Component[] toHide = ovni.GetComponentsInChildren(typeof(Renderer));
				for (int length = toHide.Length; i < length; i++)
				{
					((Renderer)toHide[i]).enabled = false;
				}
			}
			PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);
			yield return new WaitForSeconds(3);
			scriptPlayer.muestraBonus = false;
			loadingScreen.loading = true;
			SceneManager.LoadScene("level1");
		}
	}

	public virtual void Main()
	{
	}
}
