/*
 * Draws a square radar on the HUD that shows the nearest enemy tagged "enemigo" relative to
 * centerObject, and keeps the enemy-count and credits GUIText labels current. Start caches the
 * enemy array, places the radar at the middle right or middle left depending on scriptPlayer.tilt,
 * and half a second later records the starting enemy count. While the static llamada flag is set,
 * Update rescans the scene for enemies. OnGUI then compares the new count with enemigosIni and
 * adds one coin for each enemy that is gone. flechaF shows an arrow for five seconds, and
 * DrawBlipsForEnemies turns that arrow toward the nearest enemy.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
[ExecuteInEditMode]
public class Radar : MonoBehaviour
{
	/// <summary>
	/// Shared enemy list, replaced only in Start and buscaEnemy, so its length stays unchanged
	/// between rescans.
	/// </summary>
	[NonSerialized]
	public static GameObject[] enemigos;

	/// <summary>
	/// Enemy count at the last payout, and the baseline for coins; it stays 0 until Start's delay
	/// ends, and while it is 0 the payout check in OnGUI cannot fire.
	/// </summary>
	private float enemigosIni;

	private float bX;

	private float bY;

	private Vector3 centerPos;

	private Vector3 extPos;

	private float dist;

	private float dx;

	private float dz;

	private float deltay;

	public Font font;

	public Texture blip;

	public Texture blipChasing;

	public Texture radarBG;

	public Transform centerObject;

	public float mapScale = 0.3f;

	public float mapSizePercent = 15;

	public bool checkAIscript = true;

	public string enemyTag = "Enemy";

	public radarLocationValues radarLocation = radarLocationValues.bottomLeft;

	public float mapWidth;

	public float mapHeight;

	public Vector2 mapCenter;

	public Vector2 mapCenterCustom;

	/// <summary>
	/// Reference resolution for scaling fonts, e.g. labels get 30 * 1920 / 1280 = 45 px on a
	/// 1920-wide screen.
	/// </summary>
	private float width = 1280f;

	private float height = 720f;

	public GUIText credits;

	public GUIText enemyCount;

	private GameObject closest;

	/// <summary>
	/// mensajeNeptune shows the warning, unaVez makes it start only once, otraVez makes the
	/// PlayerPrefs write happen once, and once enables arrow steering while flechaF runs.
	/// </summary>
	private bool mensajeNeptune;

	private bool unaVez;

	private bool otraVez;

	private bool once;

	private int language;

	/// <summary>
	/// Request for a rescan; buscaEnemy clears it after yielding once, so Update may start more
	/// than one rescan before it is cleared.
	/// </summary>
	[NonSerialized]
	public static bool llamada;

	public Transform flecha;

	public virtual IEnumerator Start()
	{
		once = false;
		llamada = false;
		language = mainMenu.language;
		unaVez = true;
		mensajeNeptune = false;
		enemyCount.enabled = false;
		credits.enabled = false;
		credits.fontSize = (int)(30 * Screen.width / width);
		credits.pixelOffset = new Vector2(0.25f * Screen.width, 0.925f * Screen.height);
		enemyCount.fontSize = (int)(30 * Screen.width / width);
		// Uses the literal "enemigo" tag; the enemyTag field is not read here.
		enemigos = GameObject.FindGameObjectsWithTag("enemigo");
		if (scriptPlayer.tilt == 0)
		{
			radarLocation = radarLocationValues.middleRight;
		}
		else
		{
			radarLocation = radarLocationValues.middleLeft;
		}
		setMapLocation();
		yield return new WaitForSeconds(0.5f);
		enemigosIni = enemigos.Length;
	}

	public virtual void Update()
	{
		if (llamada)
		{
			StartCoroutine(buscaEnemy());
		}
		// When no enemies remain in "insideNeptune", the warning starts; mensaje clears unaVez, so
		// it does not restart every frame.
		if (SceneManager.GetActiveScene().name == "insideNeptune" && enemigos.Length <= 0 && unaVez)
		{
			StartCoroutine(mensaje());
		}
	}

	public virtual void OnGUI()
	{
		// Scales with screen width, e.g. 40 px at 1280 wide and 60 px at 1920.
		float fontSize = 40 * Screen.width / width;
		if (!Application.isLoadingLevel && !scriptPlayer.pause)
		{
			GUI.skin.font = font;
			GUI.skin.label.fontSize = (GUI.skin.box.fontSize = (GUI.skin.button.fontSize = (int)fontSize));
			bX = centerObject.transform.position.x * mapScale;
			bY = centerObject.transform.position.z * mapScale;
			GUI.DrawTexture(new Rect(mapCenter.x - mapWidth / 2f, mapCenter.y - mapHeight / 2f, mapWidth, mapHeight), radarBG);
			GUIStyle style = GUI.skin.GetStyle("Label");
			style.alignment = TextAnchor.MiddleCenter;
			enemyCount.enabled = true;
			credits.enabled = true;
			// Stores completion of this scene once, when its last enemy is gone.
			if (enemigos.Length == 0 && SceneManager.GetActiveScene().name == "insideKepler22b" && !otraVez)
			{
				PlayerPrefs.SetInt("insideKepler22b", 1);
				otraVez = true;
			}
			enemyCount.text = enemigos.Length.ToString();
			if (language == 0)
			{
				credits.text = "Credits: " + mainMenu.coins;
			}
			else
			{
				credits.text = "Créditos: " + mainMenu.coins;
			}
			// Example: enemigosIni 5 and 3 enemies left gives coins +2 and a new baseline of 3; if
			// a rescan finds more enemies, the baseline stays unchanged.
			if (!(enemigos.Length >= enemigosIni))
			{
				mainMenu.coins = (int)(mainMenu.coins + (enemigosIni - enemigos.Length));
				enemigosIni = enemigos.Length;
			}
			if (enemigos.Length >= 1)
			{
				DrawBlipsForEnemies();
			}
		}
		else
		{
			// While loading or paused, the labels are hidden and the radar is re-placed on every
			// GUI call, so a change in tilt takes effect.
			enemyCount.enabled = false;
			credits.enabled = false;
			if (scriptPlayer.tilt == 0)
			{
				radarLocation = radarLocationValues.middleRight;
			}
			else
			{
				radarLocation = radarLocationValues.middleLeft;
			}
			setMapLocation();
		}
		if (mensajeNeptune)
		{
			GUI.contentColor = Color.yellow;
			if (language == 0)
			{
				GUI.Label(new Rect(Screen.width / 2 - 500, Screen.height / 2 - 200, 1000, 400), "You have to search the final enemy before land on the base. \n It's hidden!");
			}
			else
			{
				GUI.Label(new Rect(Screen.width / 2 - 500, Screen.height / 2 - 200, 1000, 400), "Debes buscar al enemigo final antes de aterrizar en la base. \n ¡Está escondido!");
			}
		}
	}

	/// <summary>
	/// Turns the world offset into radar pixels: the bearing comes from atan2 of center minus
	/// target on x/z, shifted by 270° and by the center's yaw, and is then converted back to x/y at
	/// distance dist times mapScale; the blip is a 6x6 texture whose top-left corner is at that
	/// point.
	/// </summary>
	public virtual void drawBlip(GameObject go, object aTexture)
	{
		centerPos = centerObject.position;
		extPos = go.transform.position;
		dist = Vector3.Distance(centerPos, extPos);
		dx = centerPos.x - extPos.x;
		dz = centerPos.z - extPos.z;
		// 57.29578 converts radians to degrees, and 0.017453292 below converts them back.
		deltay = Mathf.Atan2(dx, dz) * 57.29578f - 270f - centerObject.eulerAngles.y;
		bX = dist * Mathf.Cos(deltay * 0.017453292f);
		bY = dist * Mathf.Sin(deltay * 0.017453292f);
		bX *= mapScale;
		bY *= mapScale;
		// Cutoff is half the radar width in world units, e.g. 192 px wide with mapScale 0.3 hides
		// enemies farther than 320.
		if (!(dist > mapWidth * 0.5f / mapScale))
		{
			GUI.DrawTexture(new Rect(mapCenter.x + bX, mapCenter.y + bY, 6f, 6f), (Texture)aTexture);
		}
	}

	public virtual void DrawBlipsForEnemies()
	{
		// Searches the tag again on every call instead of using enemigos, measures from this
		// object rather than centerObject, and compares squared distances to avoid a square root.
		float minSqrDistance = float.PositiveInfinity;
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemigo");
		GameObject nearest = null;
		for (int i = 0; i < enemies.Length; i++)
		{
			Vector3 enemyPosition = enemies[i].transform.position;
			float sqrMagnitude = (enemyPosition - transform.position).sqrMagnitude;
			if (sqrMagnitude < minSqrDistance)
			{
				nearest = enemies[i];
				minSqrDistance = sqrMagnitude;
			}
		}
		if (nearest != null)
		{
			drawBlip(nearest, blip);
			// The arrow turns only while flechaF has set once and scriptVistas.contador is 1 or 2;
			// otherwise it is hidden.
			if (once)
			{
				if (scriptVistas.contador == 1 || scriptVistas.contador == 2)
				{
					Quaternion lookRotation = Quaternion.LookRotation(nearest.transform.position - flecha.position, Vector3.up);
					// The Slerp factor of deltaTime*3 eases the arrow toward the target; after it,
					// the raw quaternion z component is set to 0, not the Euler roll.
					flecha.rotation = Quaternion.Slerp(flecha.rotation, lookRotation, Time.deltaTime * 3f);
					Quaternion localRotation = flecha.localRotation;
					localRotation.z = 0;
					flecha.localRotation = localRotation;
				}
				else
				{
					flecha.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// The radar is square, with its width a percentage of the screen width, e.g. 1280 * 15 / 100 =
	/// 192 px; the enemy-count label sits 0.6 of the height beyond the center.
	/// </summary>
	public virtual void setMapLocation()
	{
		mapWidth = Screen.width * mapSizePercent / 100f;
		mapHeight = mapWidth;
		if (radarLocation == radarLocationValues.topLeft)
		{
			mapCenter = new Vector2(mapWidth / 2f, mapHeight / 2f);
		}
		else if (radarLocation == radarLocationValues.topCenter)
		{
			mapCenter = new Vector2(Screen.width / 2, mapHeight / 2f);
		}
		else if (radarLocation == radarLocationValues.topRight)
		{
			mapCenter = new Vector2(Screen.width - mapWidth / 2f, mapHeight / 2f);
		}
		else if (radarLocation == radarLocationValues.middleLeft)
		{
			mapCenter = new Vector2(mapWidth / 2f, Screen.height / 2);
		}
		else if (radarLocation == radarLocationValues.middleCenter)
		{
			mapCenter = new Vector2(Screen.width / 2, Screen.height / 2);
		}
		else if (radarLocation == radarLocationValues.middleRight)
		{
			mapCenter = new Vector2(Screen.width - mapWidth / 2f, Screen.height / 2);
		}
		else if (radarLocation == radarLocationValues.bottomLeft)
		{
			mapCenter = new Vector2(mapWidth / 2f, Screen.height - mapHeight / 2f);
		}
		else if (radarLocation == radarLocationValues.bottomCenter)
		{
			mapCenter = new Vector2(Screen.width / 2, Screen.height - mapHeight / 2f);
		}
		else if (radarLocation == radarLocationValues.bottomRight)
		{
			mapCenter = new Vector2(Screen.width - mapWidth / 2f, Screen.height - mapHeight / 2f);
		}
		else if (radarLocation == radarLocationValues.custom)
		{
			mapCenter = mapCenterCustom;
		}
		enemyCount.pixelOffset = new Vector2(mapCenter.x, mapCenter.y + mapHeight * 0.6f);
	}

	/// <summary>
	/// Shows the warning for seven seconds.
	/// </summary>
	public virtual IEnumerator mensaje()
	{
		mensajeNeptune = true;
		unaVez = false;
		yield return new WaitForSeconds(7);
		mensajeNeptune = false;
	}

	/// <summary>
	/// Saves the old length as the baseline before the rescan, so the next OnGUI pays coins for
	/// enemies removed since then.
	/// </summary>
	public virtual IEnumerator buscaEnemy()
	{
		enemigosIni = enemigos.Length;
		enemigos = GameObject.FindGameObjectsWithTag("enemigo");
		yield return typeof(WaitForEndOfFrame);
		llamada = false;
	}

	/// <summary>
	/// Runs only if enemies remain and contador is 1 or 2: the arrow is aligned with the center,
	/// shown, starts turning after 0.3 s, and is hidden 5 s later.
	/// </summary>
	public virtual IEnumerator flechaF()
	{
		if (enemigos.Length > 0 && (scriptVistas.contador == 1 || scriptVistas.contador == 2))
		{
			flecha.rotation = centerObject.rotation;
			flecha.gameObject.SetActive(true);
			yield return new WaitForSeconds(0.3f);
			once = true;
			yield return new WaitForSeconds(5);
			flecha.gameObject.SetActive(false);
			once = false;
		}
	}

	public virtual void Main()
	{
	}
}
