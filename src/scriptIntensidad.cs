/*
 * Pulses this renderer's material float _AMultiplier between roughly 2.5 and 3.5, changing it by
 * 0.5 per second.
 */
using UnityEngine; 

[System.Serializable]
public class scriptIntensidad : MonoBehaviour {
    float cont;
    bool sube;

    public virtual void Start() {
        cont = 2.5f;
        sube = true;
    }

    public virtual void Update() {
        if (cont <= 3.5f && sube) {
            cont += 0.5f * Time.deltaTime;
        } else {
            // Passing 3.5 flips the direction, and the second check starts decreasing in that same
            // frame.
            sube = false;
        }
        if (cont >= 2.5f && !sube) {
            cont -= 0.5f * Time.deltaTime;
        } else {
            sube = true;
        }
        GetComponent<Renderer>().material.SetFloat("_AMultiplier", cont);
    }
}
