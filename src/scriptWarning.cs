/*
 * Blinks a warning icon and plays an alarm sound while either static flag, start or start2, is set
 * and the game is not paused. Start clears both flags each time it runs and sizes the icon from a
 * 1280x720 layout.
 */
#pragma warning disable 108, 114
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public partial class scriptWarning : MonoBehaviour
{
    [NonSerialized]
    public static bool start;
    [NonSerialized]
    public static bool start2;
    public GUITexture warning;
    public AudioSource warningSound;
    float cont;
    float width = 1280f, height = 720f;

    public new virtual void Start()
    {
        warning.GetComponent<GUITexture>().pixelInset = new Rect(600 * Screen.width / width,
            620 * Screen.height / height, 80 * Screen.width / width,
            80 * Screen.width / width);
        cont = 0;
        start = false;
        start2 = false;
    }

    public virtual void Update()
    {
        if ((start || start2) && !(scriptPlayer.pause))
        {
            alarma();
        }
        else
        {
            warning.GetComponent<GUITexture>().enabled = false;
            warningSound.Stop();
        }
    }

    public virtual void alarma()
    {
        // cont cycles from 0 to 2 seconds: during the first second the icon and sound are off, and
        // during the second they are on. For example, cont 1.5 shows the icon, and once cont
        // passes 2 it restarts at 0.
        if (!(cont <= 1))
        {
            warning.GetComponent<GUITexture>().enabled = true;
            if (!(warningSound.isPlaying))
            {
                warningSound.Play();
            }
        }
        else
        {
            warning.GetComponent<GUITexture>().enabled = false;
            warningSound.Stop();
        }

        cont += Time.deltaTime;
        if (!(cont <= 2))
        {
            cont = 0;
        }
    }
}
