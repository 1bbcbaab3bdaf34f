/*
 * Keeps the Water Plane object's tag in step with this trigger. While a player0 object stays
 * inside, the tag is cleared; on exit it is set back to suelo, and in insideEuropa the trigger's
 * collider is then switched off.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

#pragma warning disable 108

[Serializable]
    public partial class sueloEnceladus : MonoBehaviour
    {
        GameObject suelo;
        bool once = false;

        public new virtual void Start()
        {
            suelo = GameObject.Find("Water Plane");
        }

        public virtual void Update()
        {
            // With the collider off, no trigger events arrive, so the suelo tag is restored here
            // every frame.
            if (!((Collider) gameObject.GetComponent(typeof(Collider))).enabled && !once)
                suelo.tag = "suelo";

        }

        public virtual void OnTriggerStay(Collider other)
        {
            if (other.gameObject.tag == "player0")
            {
                suelo.tag = "Untagged";
                once = false;
            }
        }

        public virtual void OnTriggerExit(Collider other)
        {
            if (other.gameObject.tag == "player0")
            {
                suelo.tag = "suelo";
                if (SceneManager.GetActiveScene().name == "insideEuropa")
                    ((Collider) gameObject.GetComponent(typeof(Collider))).enabled = false;
            }
                
        }
    }
