/*
 * Enemy shot that travels along its local up axis and destroys itself after destructionTime. On
 * touching player0 it plays a sound, takes scene-dependent damage from scriptHealth.curHp, flags
 * damage and explosion, and zeroes scriptPlayer.factor before vanishing.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class scriptDisparoE : MonoBehaviour
{
	public float velDisparo;

	public Transform explosion;

	public AudioClip explosionAudio;

	public float destructionTime;

	private Transform myTransform;

	/// <summary>
	/// These are defaults for a newly added component; values saved in the scene or prefab replace
	/// them.
	/// </summary>
	public scriptDisparoE()
	{
		this.velDisparo = 50;
		this.destructionTime = 3;
	}

	public virtual void Awake()
	{
		this.myTransform = this.transform;
	}

	public virtual void Start()
	{
		UnityEngine.Object.Destroy(this.gameObject, this.destructionTime);
	}

	public virtual void Update()
	{
		this.myTransform.Translate(Vector3.up * this.velDisparo * Time.deltaTime);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "player0")
		{
			scriptPlayer.explota = true;
			AudioSource.PlayClipAtPoint(this.explosionAudio, other.transform.position);
			// For example insideSaturn is not listed, so it falls to default and costs 3, while
			// insideUranus costs 4.
			switch (SceneManager.GetActiveScene().name)
			{
				case "insideMercury":
				case "insideVenus":
				case "level1":
				{
					scriptHealth.curHp -= 1;
					break;
				}
				case "insideEarth":
				case "insideMoon":
				{
					scriptHealth.curHp -= 1.5f;
					break;
				}
				case "insideMars":
				case "insideJupiter":
				case "insideEuropa":
				{
					scriptHealth.curHp -= 2;
					break;
				}
				case "insideUranus":
				case "insideNeptune":
				{
					scriptHealth.curHp -= 4;
					break;
				}
				default:
				{
					scriptHealth.curHp -= 3;
					break;
				}
			}
			scriptHealth.damage = true;
			scriptPlayer.factor = 0;
			UnityEngine.Object.Destroy(this.gameObject);
		}
		else
		{
			// suelo removes the shot; all other colliders are ignored.
			if (other.gameObject.tag == "suelo")
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
