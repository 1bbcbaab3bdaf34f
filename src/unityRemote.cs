using System;
using UnityEngine;

/// <summary>
/// Values the game reads from Unity's remote settings: the newest build's bundleVersionCode, which
/// mainMenu compares with its own to offer the update, and whether analytics custom events are
/// sent. Without a remote value each keeps what it has.
/// </summary>
[Serializable]
public class unityRemote : MonoBehaviour
{
	public int bundleVersionCode;
	[NonSerialized]
	static public bool customEventsEnable;
	public virtual void Start()
	{
		bundleVersionCode = RemoteSettings.GetInt("bundleVersionCode", bundleVersionCode);
		customEventsEnable = RemoteSettings.GetBool("customEventsEnable", customEventsEnable);
	}
}
