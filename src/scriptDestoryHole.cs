/*
 * Waits five seconds, then shrinks the object's x and z scale by 5 per second and destroys it once
 * x reaches zero; a scale of 10 takes two more seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptDestoryHole : MonoBehaviour
{
	private float timer;

	public virtual void Start()
	{
		this.timer = 5;
	}

	public virtual void Update()
	{
		this.timer -= Time.deltaTime;
		if (this.timer < 0)
		{
			this.transform.localScale = this.transform.localScale - (new Vector3(5, 0, 5) * Time.deltaTime);
			if (this.transform.localScale.x <= 0)
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
