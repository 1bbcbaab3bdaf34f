/*
 * On start, sets local z to -384 when the screen is at least twice as wide as it is tall, as with
 * 2560 by 1080.
 */
using System;
using UnityEngine;

[Serializable]
public class ajusteCockpit : MonoBehaviour
{
	public virtual void Start()
	{
		if (Screen.width >= (2 * Screen.height))
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.z = -384;
			transform.localPosition = localPosition;
		}
	}
}
