/*
 * Drives the sun of the current system: each frame it clamps the target inside the map box, then
 * reacts to the target's distance from the world origin. Very close, it sets off an explosion and
 * zeroes health; at middle range it raises the shared warning; at the outer shell it takes the
 * ship out of hyperdrive. Start picks the sun's look from wormhole.system, which also sets the
 * static meteoritos flag that acciones reads.
 */
#pragma warning disable 108, 114
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

[Serializable]
public partial class scriptSun : MonoBehaviour
{
    public Light sunColor;
    bool simulator = false;
    float distancia = 0;
    //Explosion
    public AudioClip explosionAudio;
    public Transform explosion2;
    public Transform target;
    /// <summary>
    /// Static and shared; system() clears it for systems 1 and 2, which turns off the outer-shell
    /// slowdown in acciones.
    /// </summary>
    [NonSerialized]
    public static bool meteoritos;
    bool unaVez = false;
    public GameObject referencia;
    float timer = 0f;
    /// <summary>
    /// In limites, element 0 of each limit acts as the upper edge and element 1 as the lower edge.
    /// </summary>
    public Vector2 limX;
    public Vector2 limY;
    public Vector2 limZ;
    public Material []sunMat;

    public new virtual void Start()
    {
        meteoritos = true;
        simulator = mainMenu.simulator;
        timer = 0;
        unaVez = false;

        if (wormhole.system == 0)
            system(0);
        else if (wormhole.system == 1)
            system(1);
        else if (wormhole.system == 2)
            system(2);
    }

    public virtual void Update()
    {
        // Clamping runs first so that acciones measures the corrected position.
        limites();
        acciones();
    }

    public virtual void acciones()
    {
        distancia = Vector3.Distance(Vector3.zero, target.position);

        // Under 350 units with factor above zero the target explodes and health drops to zero;
        // otherwise, under 400 only the simulator planet is set.
        if ((target != null && !(scriptPlayer.factor <= 0) && !(Vector3.Distance(Vector3.zero, target.position) >= 350)))
        {
            Instantiate(explosion2, target.position, target.rotation);
            AudioSource.PlayClipAtPoint(explosionAudio, target.position);
            referencia.SetActive(false);
            scriptHealth.curHp = 0;
        }
        else if ((target != null && !(distancia >= 400)))
        {
            scriptSimulator.planet = "sun";
        }

        // Between 400 and 420, and at exactly 5500 or 5950, no branch runs, so the warning flag
        // and referencia keep their last state.
        if ((target != null && !(distancia >= 400)))
        {
            scriptWarning.start = true;
        }
        else if ((target != null && !(distancia <= 420) && !(distancia >= 5500)))
        {
            scriptWarning.start = false;
            referencia.SetActive(false);
        }
        else if ((target != null && !(distancia >= 5950) && !(distancia <= 5500)))
        {
            if (meteoritos)
            {
                // Example: a factor of 12 loses 10 per second, frame by frame, until it is 2 or
                // less.
                if (!(scriptPlayer.factor <= 2))
                {
                    scriptPlayer.factor -= 10 * Time.deltaTime;
                }

                scriptWarning.start = true;
                scriptPlayer.hyperOn = false;
                scriptPlayer.planetName = "Map";
                scriptPlayer.findPlanet = false;
                referencia.SetActive(true);
            }

            unaVez = false;
        }
        else if (!(unaVez) && !(distancia <= 5950))
        {
            referencia.SetActive(false);
            scriptWarning.start = false;
            // unaVez limits this cleanup to once per exit; the shell branch above re-arms it.
            unaVez = true;
        }
    }

    public virtual void limites()
    {
        if (!(target.position.x <= limX[0]))
        {
            scriptPlayer.hyperOn = false;
        }

        // With limX = (1000, -1000): past 1000 hyperdrive is cut and past 1500 x is pinned to
        // 1500; the mirrored checks below pin x below -1500 to -1500.
        if (!(target.position.x <= (limX[0] + 500)))
        {
            target.position = new Vector3((limX[0] + 500), target.position.y,
                target.position.z);
        }

        if (!(target.position.x >= limX[1]))
        {
            scriptPlayer.hyperOn = false;
        }

        if (!(target.position.x >= (limX[1] - 500)))
        {
            target.position = new Vector3((limX[1] - 500),
                target.position.y, target.position.z);
        }

        if (!(target.position.y <= limY[0]))
        {
            scriptPlayer.hyperOn = false;
        }

        if (!(target.position.y <= (limY[0] + 500)))
        {
            target.position = new Vector3(target.position.x, (limY[0] + 500),
                target.position.z);
        }

        if (!(target.position.y >= limY[1]))
        {
            scriptPlayer.hyperOn = false;
        }

        if (!(target.position.y >= (limY[1] - 500)))
        {
            target.position = new Vector3(target.position.x,
                (limY[1] - 500), target.position.z);
        }

        if (!(target.position.z <= limZ[0]))
        {
            scriptPlayer.hyperOn = false;
        }

        if (!(target.position.z <= (limZ[0] + 500)))
        {
            target.position = new Vector3(target.position.x, target.position.y,
                (limZ[0] + 500));
        }

        if (!(target.position.z >= limZ[1]))
        {
            scriptPlayer.hyperOn = false;
        }

        if (!(target.position.z >= (limZ[1] - 500)))
        {
            target.position = new Vector3(target.position.x, target.position.y,
                (limZ[1] - 500));
        }
    }

    /// <summary>
    /// System 1 gets sunMat[1] and a red light; 0 and 2 get sunMat[0] and a white light; any other
    /// index changes only meteoritos.
    /// </summary>
    public virtual void system(int number)
    {
        if (number == 1)
        {
            ((MeshRenderer)GetComponent(typeof(MeshRenderer))).material =
                sunMat[1];
            sunColor.color = Color.red;
        }
        else if (number == 0 || number == 2)
        {
            ((MeshRenderer)GetComponent(typeof(MeshRenderer))).material =
                sunMat[0];
            sunColor.color = Color.white;

        }
        if (number == 1 || number == 2)
            meteoritos = false;
        else
            meteoritos = true;
    }
}
