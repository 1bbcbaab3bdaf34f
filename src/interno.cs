/*
 * Keeps every child renderer hidden until a reveal condition first holds, then turns them all on
 * and stops hiding them.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityScript.Lang;

[Serializable]
public class interno : MonoBehaviour
{
	private bool unaVez;
	public Transform target;
	private Transform myTransform;
	public virtual void Awake()
	{
		myTransform = transform;
	}
	
	public virtual void Start() => unaVez = false;
	
	public virtual void Update()
	{
		Renderer[] shownRenderers;
		int i;
		Renderer[] hiddenRenderers;
		int count;
		
		// In insideSaturn the reveal needs unaVez to be false, Radar.enemigos to have at most 40
		// entries and the target to be under 800 units away. In insideJupiter it needs only the
		// target within 1300 units. With 41 entries at 500 units nothing shows until the count
		// drops to 40.
		if ((!unaVez && ((UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideSaturn") && (Radar.enemigos.Length <= 40) && (Vector3.Distance(myTransform.position, target.transform.position) < 800))) || ((UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "insideJupiter") && (!(Vector3.Distance(this.transform.position, target.position) > 1300))))
		{
			{
				i = 0;
				shownRenderers = GetComponentsInChildren<Renderer>();
				for (count = shownRenderers.Length; i < count; i++)
					shownRenderers[i].enabled = true;
			}
			unaVez = true;
			return;
		}
		// This runs every frame before the reveal, so any renderer turned on elsewhere is switched
		// off again.
		if (!unaVez)
		{
			i = 0;
			hiddenRenderers = GetComponentsInChildren<Renderer>();
			for (count = hiddenRenderers.Length; i < count; i++)
				hiddenRenderers[i].enabled = false;
		}
	}
}
