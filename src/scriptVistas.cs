/*
 * Switches the player's camera among four views held in the static contador. View 1 is a chase
 * camera parented to prePlayer, and view 2 shows the cockpit object. View 3 moves a second camera
 * to a point on the ship, and view 4 detaches the main camera as a fixed exterior view that turns
 * to follow the ship. Input increments contador, and cuenta applies the view, wrapping anything
 * above 4 back to 1. Update repositions the active camera every frame and falls back to view 1
 * when the exterior view drifts too far or the ship is landing, taking off or has been left.
 */
#pragma warning disable 108, 114
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public partial class scriptVistas : MonoBehaviour
{
    bool simulator = false;
    public GameObject maincamera;
    public GameObject camera4;
    /// <summary>
    /// Static, so the chosen view carries into the next scene's Start, which turns 3 and 4 back
    /// into 1; Update turns 0 into 1.
    /// </summary>
    [NonSerialized]
    public static int contador = 0;
    public GUITexture vistas;
    public GUITexture[] vistasText;
    public GameObject[] ocultar;
    /// <summary>
    /// Reference resolution that the on-screen rectangles are scaled from.
    /// </summary>
    float width = 1280f, height = 720f;
    /// <summary>
    /// Both are found by name in Start: target is the ship the cameras frame, and target2 is the
    /// chase camera's parent and the distance reference for view 4.
    /// </summary>
    GameObject target;
    GameObject target2;
    float x;
    float y;
    private float z;
    private Vector3 targetPosition;
    /// <summary>
    /// Roughly the time SmoothDamp takes to close on the chase point; velocity carries its state
    /// from frame to frame.
    /// </summary>
    float smoothTime = 0.3f;
    Vector3 velocity = Vector3.zero;
    public GameObject mira;
    private bool fin;
    public GameObject cockpit;
    public Material[] cockpitMaterial;

    public new virtual void Start()
    {
        simulator = mainMenu.simulator;

        if ((contador == 3) || (contador == 4))
            contador = 1;

        maincamera.GetComponent<Camera>().enabled = true;
        camera4.GetComponent<Camera>().enabled = false;

        // Height is scaled by the width ratio too, so the icon keeps its proportions: at 1920x1080
        // x is 1920 - 83.8*1.5 = 1794.3 and the size is 80.5 by 143.25.
        vistas.pixelInset = vistasText[0].pixelInset = vistasText[1].pixelInset =
            new Rect(Screen.width - (83.8F * Screen.width / width),
                578 * Screen.height / height, 53.69F * Screen.width / width,
                95.5F * Screen.width / width);
        vistasText[2].pixelInset = new Rect(Screen.width - (193.6F * Screen.width / width), 613.3f * Screen.height / height, 68f * Screen.width / width, 68f * Screen.width / width);
        refrescar();

        target = GameObject.Find("Feisar_Ship");
        target2 = GameObject.Find("prePlayer");
        // With every listed save complete outside the simulator, fin locks the view at 1, PC
        // ignores the view key and the view button stays hidden.
        if ((!simulator) && (PlayerPrefs.GetInt("insideNeptune") == 1) && (PlayerPrefs.GetInt("insideEuropa") == 1)
            && (PlayerPrefs.GetInt("insideTitan") == 1) && (PlayerPrefs.GetInt("insideEnceladus") == 1)
            && (PlayerPrefs.GetInt("insideGliese") == 1) && (PlayerPrefs.GetInt("dificultad") > 0) && (PlayerPrefs.GetInt("insideKepler22b") == 1) && (PlayerPrefs.GetInt("towns") == 3))
        {
            contador = 1;
            fin = true;
        }
        else
            fin = false;

        if ((fin) && (!simulator))
        {
            vistas.enabled = false;
            vistasText[2].enabled = false;
        }


        // playerType 1 to 6 picks cockpitMaterial[playerType - 1]; other values keep the current
        // material.
        if (mainMenu.playerType == 1)
            ((MeshRenderer) cockpit.GetComponent(typeof(MeshRenderer))).material = cockpitMaterial[0];
        else if (mainMenu.playerType == 2)
            ((MeshRenderer) cockpit.GetComponent(typeof(MeshRenderer))).material = cockpitMaterial[1];
        else if (mainMenu.playerType == 3)
            ((MeshRenderer) cockpit.GetComponent(typeof(MeshRenderer))).material = cockpitMaterial[2];
        else if (mainMenu.playerType == 4)
            ((MeshRenderer) cockpit.GetComponent(typeof(MeshRenderer))).material = cockpitMaterial[3];
        else if (mainMenu.playerType == 5)
            ((MeshRenderer) cockpit.GetComponent(typeof(MeshRenderer))).material = cockpitMaterial[4];
        else if (mainMenu.playerType == 6)
            ((MeshRenderer) cockpit.GetComponent(typeof(MeshRenderer))).material = cockpitMaterial[5];


        // Applies the view restored from contador at scene start.
        cuenta();
    }

    public virtual void Update()
    {
        if ((contador == 0))
        {
            retorno();
        }

        // Keyboard and button input for views is read only when running in the Windows editor.
        if ((Application.platform == RuntimePlatform.WindowsEditor))
        {
            PC();
        }

        if ((scriptPlayer.pause))
        {
            vistas.enabled = false;
            vistasText[2].enabled = false;
        }
        else if (!fin)
        {
            vistas.enabled = true;
            vistasText[2].enabled = true;
        }


        // View 3: camera4 is moved each frame to a point in the ship's local space, 40 up and 400
        // forward, or 70 and 70 with salNave set; its rotation is not touched here.
        if ((target != null && (camera4.GetComponent<Camera>().enabled)))
        {
            if (!(scriptPlayer.salNave))
            {
                y = 40;
                z = 400;
            }
            else
            {
                y = 70;
                z = 70;
            }

            targetPosition =
                target.transform.TransformPoint(new Vector3(0, y, z));
            camera4.transform.position = targetPosition;
        }

        // varias camaras en tercera persona
        else if (!(contador == 4))
        {
            // Views 1 and 2 both use the main camera, placed 150 up, or 100 up with salNave.
            if (!(scriptPlayer.salNave))
            {
                y = 150;
            }
            else
            {
                y = 100;
            }

            // In hyperdrive with factor above 2, the camera drops back to 600 behind, except in
            // view 2; x keeps its last value in this case.
            if ((((scriptPlayer.hyperOn) && !(contador == 2)) && !(scriptPlayer.factor <= 2)))
            {
                z = -600;
            }
            else if (!(scriptPlayer.salNave))
            {
                x = 0;
                z = -500;
                maincamera.transform.localEulerAngles = new Vector3(12, 0, 0);
            }
            else
            {
                x = 0;
                z = -70;
                maincamera.transform.localEulerAngles = new Vector3(
                    scriptPlayer.inclinacion, 0, 0);
            }

            // TransformPoint applies the ship's rotation and scale, so (0, 150, -500) stays behind
            // and above the ship whatever its heading.
            targetPosition =
                target.transform.TransformPoint(new Vector3(x, y, z));
            // Only the outside chase view eases in with SmoothDamp; the cockpit view and the
            // salNave case snap straight to the point.
            if (((!(scriptPlayer.salNave)) && !(contador == 2)))
            {
                maincamera.transform.position = Vector3.SmoothDamp(
                    maincamera.transform.position, targetPosition, ref velocity,
                    smoothTime);
            }
            else
            {
                maincamera.transform.position = targetPosition;
            }
        }

        // camara exterior
        else
        {
            // View 4: leaving a 100-unit radius around prePlayer ends the exterior view; inside
            // it, the camera only turns toward the ship, covering 4 × deltaTime of the remaining
            // turn each frame.
            float distancia = Vector3.Distance(maincamera.transform.position,
                target2.transform.position);

            if (!(distancia <= 100))
            {
                retorno();
            }
            else
            {
                maincamera.transform.rotation = Quaternion.Slerp(
                    maincamera.transform.rotation, Quaternion.LookRotation(
                        target.transform.position -
                        maincamera.transform.position, Vector3.up), 4 * Time.deltaTime);
            }
        }

        // The exterior view is dropped whenever salNave, canLand or despegar is set; these are
        // three of the flags that also block entering it in cuenta.
        if (((scriptPlayer.salNave || scriptPlayer.canLand ||
              scriptPlayer.despegar)))
        {
            if ((contador == 4))
            {
                retorno();
            }
        }
    }

    public virtual void PC()
    {
        if (((Input.GetKeyUp("v") || Input.GetButtonDown("vistas")) ) )
        {
            // Once fin is set, the view stays locked outside the simulator.
            if (!fin || simulator)
            {
                contador += 1;
                cuenta();
            }
        }
    }

    /// <summary>
    /// A contador already above 4 is first reset to view 1; then, if the ship was found, it
    /// advances one step, so 4 becomes 5 and cuenta wraps it to 1.
    /// </summary>
    public virtual void botones()
    {
        if ((contador > 4))
        {
            contador = 1;
            cuenta();
            if (!(scriptPlayer.salNave))
            {
                x = 0;
                z = -500;
                maincamera.transform.localEulerAngles = new Vector3(12, 0, 0);
            }
            else
            {
                x = 0;
                z = -70;
                maincamera.transform.localEulerAngles = new Vector3(
                    scriptPlayer.inclinacion, 0, 0);
            }
        }

        if (target != null)
        {
            contador += 1;
            cuenta();
        }
    }

    /// <summary>
    /// Applies the view stored in contador. View 4 is refused when salNave, canLand, despegar or
    /// wormhole.stay is set, and the cameras are then left as they were.
    /// </summary>
    public virtual void cuenta()
    {
        if ((contador == 2))
        {
            StartCoroutine(cabina());
        }
        else if ((contador == 3))
        {
            cockpit.SetActive(false);
            maincamera.GetComponent<Camera>().enabled = false;
            camera4.GetComponent<Camera>().enabled = true;
        }
        else if ((((contador == 4) && !(scriptPlayer.salNave)) && !(scriptPlayer.canLand)) && !(scriptPlayer.despegar) && !(wormhole.stay))
        {
            cockpit.SetActive(false);
            maincamera.GetComponent<Camera>().enabled = true;
            camera4.GetComponent<Camera>().enabled = false;
            target2.transform.rotation = Quaternion.LookRotation(target2.transform.position - maincamera.transform.position + new Vector3(0, 0.95F, 0));
            maincamera.transform.parent = null;
            mira.SetActive(false);
        }
        else if ((contador == 1))
        {
            cockpit.SetActive(false);
            maincamera.GetComponent<Camera>().enabled = true;
            camera4.GetComponent<Camera>().enabled = false;
            maincamera.transform.parent = target2.transform;
            if (!simulator)
                mira.SetActive(true);
        }

        // Any value above 4, such as 5 after a press in view 4, wraps to 1; cuenta then runs again
        // to apply view 1, and the chase offset and pitch are reset.
        if ((contador > 4))
        {
            contador = 1;
            cuenta();
            if (!(scriptPlayer.salNave))
            {
                x = 0;
                z = -500;
                maincamera.transform.localEulerAngles = new Vector3(12, 0, 0);
            }
            else
            {
                x = 0;
                z = -70;
                maincamera.transform.localEulerAngles = new Vector3(
                    scriptPlayer.inclinacion, 0, 0);
            }
        }
    }

    /// <summary>
    /// Shows the cockpit after a 0.05 s wait; with salNave set the cockpit view is skipped and view
    /// 3 is applied at once.
    /// </summary>
    public virtual IEnumerator cabina()
    {
        if (!(scriptPlayer.salNave))
        {
            yield return new WaitForSeconds(0.05F);
            cockpit.SetActive(true);
        }
        else
        {
            cockpit.SetActive(false);
            contador += 1;
            cuenta();
        }
    }

    /// <summary>
    /// Forces view 1 and resets the chase offset and pitch: 12 degrees and 500 behind the ship, or
    /// the player's inclinacion and 70 behind with salNave.
    /// </summary>
    public virtual void retorno()
    {
        contador = 1;
        cuenta();
        if (!(scriptPlayer.salNave))
        {
            x = 0;
            z = -500;
            maincamera.transform.localEulerAngles = new Vector3(12, 0, 0);
        }
        else
        {
            x = 0;
            z = -70;
            maincamera.transform.localEulerAngles = new Vector3(
                scriptPlayer.inclinacion, 0, 0);
        }
    }

    public virtual void refrescar()
    {
        // Reference comparison: the label that is the same object as vistas is shown (unless fin
        // hides the button) and the other hidden.
        if ((vistas == vistasText[0]))
        {
            vistasText[0].enabled = !fin;
            vistasText[1].enabled = false;
        }
        else
        {
            vistasText[1].enabled = !fin;
            vistasText[0].enabled = false;
        }
    }
}
