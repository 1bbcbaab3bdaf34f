/*
 * Controls a townsperson that exists only in certain scenes and game states and shows its
 * renderers only within distVista. The static corre makes every instance run at the player through
 * GiraYmueve. In insideEarth (tag people) and insideKepler22b it instead walks toward world +Z and
 * is removed after 10 seconds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class scriptPeople : MonoBehaviour
{
	public GameObject casa;

	private bool simulator;

	public Animator animator;

	public Transform player;

	private Transform myTransform;

	private Quaternion rotacionEnemigo;

	[NonSerialized]
	public static bool corre;

	private float velocidad;

	public float distVista;

	private bool unaVez2;

	public float distancia;

	private float cont;

	public scriptPeople()
	{
		velocidad = 4;
		distVista = 100;
	}

	public virtual void Awake()
	{
		myTransform = transform;
	}

	public virtual void Start()
	{
		cont = 0;
		simulator = mainMenu.simulator;
		corre = false;
		animator = (Animator)GetComponent("Animator");
		animator.SetBool("run", false);
		// The object stays active only if this whole test holds and either sSystem1 is nonzero or
		// the object is not an insideEarth people2. Every other case falls through to
		// SetActive(false).
		if (!simulator && !scriptPlayer.roloevivo && (PlayerPrefs.GetInt("insideGliese") != 1 || !(SceneManager.GetActiveScene().name == "insideGliese")) && (PlayerPrefs.GetInt("insideEarth") != 0 || !(SceneManager.GetActiveScene().name == "insideEarth")))
		{
			if (PlayerPrefs.GetInt("sSystem1") != 0)
			{
				return;
			}
			if (SceneManager.GetActiveScene().name != "insideEarth" || gameObject.tag != "people2")
			{
				return;
			}
		}
		gameObject.SetActive(false);
	}

	public virtual void Update()
	{
		vista();
		if (corre)
		{
			GiraYmueve(player.transform.position, myTransform.position, player.transform.position);
		}
		if (((SceneManager.GetActiveScene().name == "insideEarth" && gameObject.tag == "people") || SceneManager.GetActiveScene().name == "insideKepler22b"))
		{
			// Aims at a point 10 units further along world +Z each frame, so the figure keeps
			// walking that way.
			GiraYmueve(myTransform.position + 10 * Vector3.forward, myTransform.position, myTransform.position + 10 * Vector3.forward);
			if (SceneManager.GetActiveScene().name == "insideEarth")
			{
				UnityEngine.Object.Destroy(gameObject, 10);
			}
			else if (SceneManager.GetActiveScene().name == "insideKepler22b")
			{
				// cont sums frame times; after 10 seconds scriptTown.refrescar is raised and the
				// figure is destroyed.
				cont += Time.deltaTime;
				if (!(cont < 10))
				{
					scriptTown.refrescar = true;
					UnityEngine.Object.Destroy(gameObject);
				}
			}
		}
		else
		{
			if (!(SceneManager.GetActiveScene().name == "insideGliese") && !(SceneManager.GetActiveScene().name == "insideEarth"))
			{
				return;
			}
			// distancia is refreshed only here, so in the walking branch it keeps its previous
			// value (0 unless set), and GiraYmueve and vista use that value.
			distancia = Vector3.Distance(myTransform.position, player.position);
		}
	}

	public virtual void GiraYmueve(Vector3 obj1, Vector3 obj2, Vector3 obj3)
	{
		// Moves only within 20 units. obj1 is the destination and obj3 - obj2 the facing
		// direction, which Slerp approaches by a fraction of 2 * deltaTime per frame.
		if (!(distancia > 20))
		{
			animator.SetBool("run", true);
			myTransform.position = Vector3.MoveTowards(myTransform.position, obj1, Time.deltaTime * velocidad);
			rotacionEnemigo = Quaternion.LookRotation(obj3 - obj2, Vector3.up);
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotacionEnemigo, Time.deltaTime * 2);
		}
	}

	public virtual void vista()
	{
		// unaVez2 records whether the renderers are on, so they are toggled only when distancia
		// crosses distVista.
		if (!(distancia >= distVista) && !unaVez2)
		{
			int i = 0;
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));
			for (int length = renderers.Length; i < length; i++)
			{
				((Renderer)renderers[i]).enabled = true;
			}
			unaVez2 = true;
		}
		if (!(distancia < distVista) && unaVez2)
		{
			int i = 0;
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));
			for (int length = renderers.Length; i < length; i++)
			{
				((Renderer)renderers[i]).enabled = false;
			}
			unaVez2 = false;
		}
	}

	public virtual void Main()
	{
	}
}
