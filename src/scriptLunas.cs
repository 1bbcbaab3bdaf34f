/*
 * Spins this object about its vertical axis. When an object tagged player0 enters its trigger,
 * scriptPlayer.factor decides the outcome: either the player's position is saved and the loadLevel
 * scene loads, or the player explodes.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class scriptLunas : MonoBehaviour
{
	public float velRot;

	public string loadLevel;

	public AudioClip explosionAudio;

	public Transform explosion2;

	private Transform myTransform;

	public scriptLunas()
	{
		velRot = 0.1f;
	}

	public virtual void Awake()
	{
		myTransform = transform;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// velRot is degrees per second; scaling by Time.deltaTime keeps the spin independent of
		// frame rate.
		myTransform.Rotate(new Vector3(0, velRot * Time.deltaTime, 0));
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "player0")
		{
			if (!(scriptPlayer.factor <= 3.5f))
			{
				scriptHealth.curHp = 0;
			}
			// Stores 0 when the player is closer to the world origin than this object, and 1
			// otherwise, including equal distances.
			if (!(Vector3.Distance(other.transform.position, Vector3.zero) >= Vector3.Distance(myTransform.position, Vector3.zero)))
			{
				PlayerPrefs.SetInt("dia", 0);
			}
			else
			{
				PlayerPrefs.SetInt("dia", 1);
			}
			// At factor exactly 3.5 the earlier check leaves health alone, but this branch still
			// explodes the player.
			if (!(scriptPlayer.factor >= 3.5f))
			{
				scriptPlayer.lastPosition = new Vector3(other.transform.position.x, other.transform.position.y + 200, other.transform.position.z);
				scriptPlayer.lastLevelLoaded = "default";
				loadingScreen.loading = true;
				SceneManager.LoadScene(loadLevel);
			}
			else
			{
				Instantiate(explosion2, other.transform.position, myTransform.rotation);
				AudioSource.PlayClipAtPoint(explosionAudio, other.transform.position);
				scriptHealth.curHp = 0;
			}
		}
	}

	public virtual void Main()
	{
	}
}
