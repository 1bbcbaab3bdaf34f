using UnityEngine;

[System.Serializable]
public class scriptFlagEarth : MonoBehaviour
{
    private bool simulator;
    // Start is called before the first frame update
    public virtual void Start()
    {
        simulator = mainMenu.simulator;
        // The flag stays visible only outside the simulator and while scriptPlayer.roloevivo is
        // false; on "insideEarth" it also needs "insideEarth" freed and "sSystem1" nonzero, as
        // scriptPeople's people2 do.
        if (!simulator && !scriptPlayer.roloevivo) {if (PlayerPrefs.GetInt("insideEarth") != 0 || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "insideEarth") {if (PlayerPrefs.GetInt("sSystem1") != 0) return; if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "insideEarth") return;}} gameObject.SetActive(false);
    }
}
