/*
 * Shows up to two town objects from the count saved under the "towns" PlayerPrefs key, and lowers
 * that count as houses are destroyed. Start shows the towns outside the simulator, and setting the
 * static refrescar makes Update refresh them five seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptTown : MonoBehaviour
{
    private bool simulator;
    public GameObject[] town;
    private int towns;
    private float casas;
   [System.NonSerialized]
        public static bool refrescar=false;  
 
    // Start is called before the first frame update
    public virtual void Start()
    {
    simulator = mainMenu.simulator;   
    if (!simulator) Refrescar();
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (refrescar) {StartCoroutine(Refrescar2()); refrescar = false;}
        
    }

    public virtual void restaCasas () {
        casas += 1;
        // Every eighth destroyed house lowers the saved count by one, except that 3 drops straight
        // to 1; for example, 3 becomes 1 and 2 becomes 1.
        if (casas == 8) { if (PlayerPrefs.GetInt("towns") == 3) PlayerPrefs.SetInt("towns", 1); else PlayerPrefs.SetInt("towns",PlayerPrefs.GetInt("towns")-1); casas = 0;}
        towns = PlayerPrefs.GetInt("towns");
        if (towns > 2) towns = 2;
        if (towns > 0) {for (var t = 0; t < towns; t++) {town[t].SetActive(true);}}
    }

    public virtual void Refrescar() {
        towns = PlayerPrefs.GetInt("towns");
        if (towns >= 2) towns = 2;
        if (towns > 0) {for (var t = 0; t < towns; t++) {if (!simulator) town[t].SetActive(true); else town[t].SetActive(false);}}
    }

    public virtual IEnumerator Refrescar2() {
        yield return new WaitForSeconds(5);
        Refrescar();
    }

}
