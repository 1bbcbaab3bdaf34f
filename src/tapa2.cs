/*
 * Deactivates this object once the radar's enemy list is down to enemigosRestantes or fewer; Start
 * runs as a coroutine and holds the check off for the first second.
 */
#pragma warning disable 108, 114
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public partial class tapa2 : MonoBehaviour
{
    public float enemigosRestantes;
    bool go = false;
    
    public new virtual IEnumerator Start()

    {
        go = false;
        yield return new WaitForSeconds(1);
        go = true;
    }

    public virtual void FixedUpdate()
    {
        if ((go && (Radar.enemigos.Length <=
             enemigosRestantes)))
        {
            gameObject.SetActive(false);
        }
    }
}
