/*
 * Each frame, each of the two nebulae is shown only while the player is under 1500 units from it.
 */
using UnityEngine; 

[System.Serializable]
public class scriptNebula : MonoBehaviour {
    public Transform player;
    public GameObject nebulaBlue;
    public GameObject nebulaRed;

    public virtual void Update() {
        // At exactly 1500 units the nebula counts as far and is hidden.
        if (Vector3.Distance(player.transform.position, nebulaBlue.transform.position) >= 1500) {
            nebulaBlue.SetActive(false);
        } else {
            nebulaBlue.SetActive(true);
        }
        if (Vector3.Distance(player.transform.position, nebulaRed.transform.position) >= 1500) {
            nebulaRed.SetActive(false);
        } else {
            nebulaRed.SetActive(true);
        }
    }
}
