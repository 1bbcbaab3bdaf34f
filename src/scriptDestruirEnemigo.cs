/*
 * Hides its object at start in simulator mode or when the PlayerPrefs integer under the key in
 * planeta is 1; a missing key reads 0 and keeps it shown.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class scriptDestruirEnemigo : MonoBehaviour
{
	private bool simulator;

	public string planeta;

	public virtual void Start()
	{
		this.simulator = mainMenu.simulator;
		if (this.simulator || PlayerPrefs.GetInt(this.planeta) == 1)
		{
			this.gameObject.SetActive(false);
		}
		else
		{
			this.gameObject.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
