using System;
using UnityEngine;

/// <summary>
/// The loading screen. Scripts raise loading just before they load a scene; while it is up this
/// object's texture shows, and the next scene's loading screen clears it when it starts.
/// </summary>
[Serializable]
[RequireComponent (typeof(GUITexture))]
public class loadingScreen : MonoBehaviour
{
	[NonSerialized]
	static public bool loading;
	public virtual void Start()
	{
		loading = false;
	}
	public virtual void Update()
	{
		((Behaviour)GetComponent(typeof(GUITexture))).enabled = loading;
	}
}
