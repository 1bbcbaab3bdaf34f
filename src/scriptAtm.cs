/*
 * Slows the player while the "player0" object stays inside this trigger, nudging
 * scriptPlayer.factor toward a floor on each physics step, and sets distAtm while the player is
 * inside. The static dentroAtm picks the strength: when it is unset, coasting drops factor at
 * 0.5/s down to 0.1; when it is set, coasting drops it at 0.1/s down to 0.03.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptAtm : MonoBehaviour
{
	[NonSerialized]
	public static bool distAtm;

	[NonSerialized]
	public static bool dentroAtm;

	public virtual void Start()
	{
		distAtm = false;
		dentroAtm = false;
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "player0")
		{
			distAtm = true;
			if (!dentroAtm)
			{
				if (!scriptPlayer.acelerar && !scriptPlayer.frenar)
				{
					if (!(scriptPlayer.factor <= 0.1f))
					{
						scriptPlayer.factor -= 0.5f * Time.deltaTime;
					}
				}
				else if (scriptPlayer.acelerar)
				{
					// While accelerating, factor moves back and forth around a threshold: above
					// 0.3 (or 0.1 when dentroAtm is set) it falls, and below it rises, at 2/s or
					// 0.1/s.
					if (!(scriptPlayer.factor < 0.3f))
					{
						scriptPlayer.factor -= 2 * Time.deltaTime;
					}
					else
					{
						scriptPlayer.factor += 2 * Time.deltaTime;
					}
				}
			}
			else if (!scriptPlayer.acelerar && !scriptPlayer.frenar)
			{
				if (!(scriptPlayer.factor <= 0.03f))
				{
					scriptPlayer.factor -= 0.1f * Time.deltaTime;
				}
			}
			else if (scriptPlayer.acelerar)
			{
				if (!(scriptPlayer.factor < 0.1f))
				{
					scriptPlayer.factor -= 0.1f * Time.deltaTime;
				}
				else
				{
					scriptPlayer.factor += 0.1f * Time.deltaTime;
				}
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "player0")
		{
			distAtm = false;
		}
	}

	public virtual void Main()
	{
	}
}
