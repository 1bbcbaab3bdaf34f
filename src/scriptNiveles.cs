/*
 * Decides which planets and moons are available from saved PlayerPrefs progress flags, or unlocks
 * everything when the menu's simulator mode is on. Each planet is paired with an object whose name
 * ends in P. A locked planet is deactivated, and its paired object loses its colliders and
 * renderer. An unlocked planet is activated and its paired object's colliders are enabled. Calling
 * system(0) reruns these checks, and worm hides Earth through Neptune.
 */
using UnityEngine; 
using System;

[System.Serializable]
public class scriptNiveles : MonoBehaviour {
    /// <summary>
    /// Copied from the static mainMenu.simulator on every Start. When true, every planet check
    /// passes.
    /// </summary>
    bool simulator;
    public GameObject venus;
    public GameObject venusP;
    public GameObject earth;
    public GameObject earthP;
    public GameObject mars;
    public GameObject marsP;
    public GameObject jupiter;
    public GameObject jupiterP;
    public GameObject saturn;
    public GameObject saturnP;
    public GameObject uranus;
    public GameObject uranusP;
    public GameObject neptune;
    public GameObject neptuneP;
    public GameObject europa;
    public GameObject enceladus;
    public GameObject titan;

    public virtual void Start() {
        simulator = mainMenu.simulator;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save leaves each of these
        // planets locked.
        if (simulator || PlayerPrefs.GetInt("insideMercury") == 1) {
            venus.SetActive(true);
            colliderOn(venusP);
        } else {
            venus.SetActive(false);
            colliderOff(venusP);
            ((Renderer)venusP.GetComponent(typeof(Renderer))).enabled = false;
        }
        if (simulator || PlayerPrefs.GetInt("insideVenus") == 1) {
            earth.SetActive(true);
            colliderOn(earthP);
        } else {
            earth.SetActive(false);
            colliderOff(earthP);
            ((Renderer)earthP.GetComponent(typeof(Renderer))).enabled = false;
        }
        // && binds tighter than ||, so Mars unlocks with simulator mode, or with both the Earth
        // and Moon flags set.
        if (simulator || PlayerPrefs.GetInt("insideEarth") == 1 && PlayerPrefs.GetInt("insideMoon") == 1) {
            mars.SetActive(true);
            colliderOn(marsP);
        } else {
            mars.SetActive(false);
            colliderOff(marsP);
            ((Renderer)marsP.GetComponent(typeof(Renderer))).enabled = false;
        }
        if (simulator || PlayerPrefs.GetInt("insideMars") == 1) {
            jupiter.SetActive(true);
            colliderOn(jupiterP);
            // Europa's visibility is decided only when Jupiter is unlocked; otherwise it is left
            // as it was.
            if (PlayerPrefs.GetInt("soldLuna3") == 0) {
                europa.SetActive(false);
            } else {
                europa.SetActive(true);
            }
        } else {
            jupiter.SetActive(false);
            colliderOff(jupiterP);
            ((Renderer)jupiterP.GetComponent(typeof(Renderer))).enabled = false;
        }
        // Read as simulator, or Jupiter and Europa both visited, or Saturn already visited.
        if (simulator || PlayerPrefs.GetInt("insideJupiter") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1 || PlayerPrefs.GetInt("insideSaturn") == 1) {
            saturn.SetActive(true);
            colliderOn(saturnP);
            if (PlayerPrefs.GetInt("soldLuna1") == 0) {
                enceladus.SetActive(false);
            } else {
                enceladus.SetActive(true);
            }
            if (PlayerPrefs.GetInt("soldLuna2") == 0) {
                titan.SetActive(false);
            } else {
                titan.SetActive(true);
            }
        } else {
            saturn.SetActive(false);
            colliderOff(saturnP);
            ((Renderer)saturnP.GetComponent(typeof(Renderer))).enabled = false;
        }
        // Uranus needs simulator mode, or Saturn plus Titan, Enceladus and Europa, or a previous
        // Uranus visit.
        if (simulator || PlayerPrefs.GetInt("insideSaturn") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1 || PlayerPrefs.GetInt("insideUranus") == 1) {
            uranus.SetActive(true);
            colliderOn(uranusP);
        } else {
            uranus.SetActive(false);
            colliderOff(uranusP);
            ((Renderer)uranusP.GetComponent(typeof(Renderer))).enabled = false;
        }
        // Unlike Saturn and Uranus, Neptune has no already-visited shortcut.
        if (simulator || PlayerPrefs.GetInt("insideUranus") == 1 && PlayerPrefs.GetInt("insideTitan") == 1 && PlayerPrefs.GetInt("insideEnceladus") == 1 && PlayerPrefs.GetInt("insideEuropa") == 1) {
            neptune.SetActive(true);
            colliderOn(neptuneP);
        } else {
            neptune.SetActive(false);
            colliderOff(neptuneP);
            ((Renderer)neptuneP.GetComponent(typeof(Renderer))).enabled = false;
        }
    }

    /// <summary>
    /// Only 0 has an effect: it reruns Start. 1, 2 and any other value do nothing.
    /// </summary>
    public virtual void system(int number) {
        if (number == 1 || number == 2) {
            return;
        } else {
            if (number == 0) {
                Start();
            }
        }
    }

    /// <summary>
    /// Venus and the paired objects' renderers are not touched here.
    /// </summary>
    public virtual void worm() {
        earth.SetActive(false);
        colliderOff(earthP);
        mars.SetActive(false);
        colliderOff(marsP);
        europa.SetActive(false);
        jupiter.SetActive(false);
        colliderOff(jupiterP);
        enceladus.SetActive(false);
        titan.SetActive(false);
        saturn.SetActive(false);
        colliderOff(saturnP);
        uranus.SetActive(false);
        colliderOff(uranusP);
        neptune.SetActive(false);
        colliderOff(neptuneP);
    }

    /// <summary>
    /// GetComponentsInChildren with no includeInactive argument skips inactive descendants, so
    /// colliders under inactive children keep their state.
    /// </summary>
    public virtual void colliderOff(GameObject planet) {
        foreach (Collider col in planet.GetComponentsInChildren(typeof(Collider))) {
            col.enabled = false;
        }
    }

    public virtual void colliderOn(GameObject planet2) {
        foreach (Collider col in planet2.GetComponentsInChildren(typeof(Collider))) {
            col.enabled = true;
        }
    }
}
