using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

#pragma warning disable 108

[Serializable]
    public partial class scriptVolcan : MonoBehaviour
    {
        bool simulator = false;
        public float cont;
        public ParticleEmitter erupcion;
        bool unaVez;
        int contactos;
        
        public new virtual void Start()
        {
        simulator = mainMenu.simulator;
        unaVez = false;
        }

        public virtual IEnumerator apagar ()
        {
        yield return new WaitForSeconds(5f);
        }

        /// <summary>
        /// Runs as a new coroutine on each physics step inside the trigger. The last one clears the
        /// warning 5 s after it started, so the warning ends about 5 s after the last contact.
        /// </summary>
        public virtual IEnumerator OnTriggerStay(Collider other)
        {
            if (other.gameObject.tag == "player0")
                if (SceneManager.GetActiveScene().name == "insideEnceladus")
                {
                    // In insideEnceladus the vent lifts the player 200 units per second instead of
                    // hurting.
                    other.transform.position =
                        new Vector3(other.transform.position.x, other.transform.position.y + (200 * Time.deltaTime), other.transform.position.z);
                }
                else
                {
		            // 5 health per second, skipped in the simulator.
		            if (!simulator)
			            scriptHealth.curHp -= 5 * Time.deltaTime;
                    scriptWarning.start = true;
                    scriptHealth.damage = true;
                    contactos++;
                    yield return new WaitForSeconds(5);
                    // Only the last contact's run clears the warning.
                    if (--contactos == 0) scriptWarning.start = false;
                }
        }
    }
