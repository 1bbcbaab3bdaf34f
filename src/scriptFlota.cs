/*
 * While the static once flag is set, Update parents the ten fleet transforms under this object,
 * then clears the flag.
 */
using UnityEngine;
using System;

[Serializable]
public class scriptFlota : MonoBehaviour{
	public static bool once;
	public scriptFlota () {
	}
	public virtual void Start ()
	{
		once = false;
	}
	
	public virtual void Update ()
	{
		if (once)
		{
			for (int i = 0; i <= 9; i++)
			{
				if (flota_E[i] != null) flota_E[i].parent = this.gameObject.transform;
			}
			once = false;
		}
	}
	public Transform[] flota_E;
}
