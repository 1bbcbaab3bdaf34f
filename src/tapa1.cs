/*
 * Opens a lid once the radar's enemy list has at most numEnemy entries and the target is within
 * distancia. The lid then plays its sound and shrinks every frame, shows the Saturn core or the
 * Neptune cruiser depending on the scene, and sets Radar.llamada in Neptune. When its x scale
 * reaches zero, it is destroyed.
 */
#pragma warning disable 108, 114
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

[Serializable]
    public partial class tapa1 : MonoBehaviour
    {
        public Transform target;
        public float numEnemy = 40;
        public float distancia = 800;
        public GameObject nucleoSaturn;
        /// <summary>
        /// Latches true once the conditions hold; only the destroy step sets it back.
        /// </summary>
        bool abrirTapa;
        Transform myTransform;
        public GameObject naveCrucero;

        public virtual void Awake()
        {
            myTransform = transform;
        }
        
        public virtual void Start()
        {
            abrirTapa = false;
        }

        public virtual void Update()
        {
            if (((Radar.enemigos.Length) <= numEnemy) && !(Vector3.Distance(myTransform.position, target.transform.position) >= distancia))
            {
                abrirTapa = true;
            }
            if (!(myTransform.localScale.x > 0))
            {
                abrirTapa = false;
                Destroy(gameObject);
            }

            if (abrirTapa)
            {
                if (!(GetComponent<AudioSource>().isPlaying))
                    GetComponent<AudioSource>().Play();
                if ((SceneManager.GetActiveScene().name == "insideSaturn"))
                {
                    nucleoSaturn.SetActive(true);
                    // Example: from scale 1 the Saturn lid closes in 5 s at 0.2 per second, while
                    // the Neptune lid shrinks 10 per second.
                    myTransform.localScale = myTransform.localScale - new Vector3(0.2F, 0.2F, 0.2F) * Time.deltaTime;
                }
                if ((SceneManager.GetActiveScene().name == "insideNeptune"))
                {
                    naveCrucero.SetActive(true);
                    myTransform.localScale = myTransform.localScale - new Vector3(10, 10, 10) * Time.deltaTime;
                    Radar.llamada = true;
                }
            }
        }
    }
