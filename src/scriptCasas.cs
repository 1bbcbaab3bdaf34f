using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptCasas : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject explosion;
    public AudioClip explosionAudio;
    private GameObject objetivo;
    public scriptTown town;
    private bool explota;
    public virtual void Start()
    {
        objetivo = GameObject.FindWithTag("player0");
    }

    public virtual void OnTriggerEnter (Collider other) {

        if (other.gameObject.tag == "agua") Destroy(gameObject);
        // A player contact only explodes the house while scriptPlayer.salNave is false; any other
        // non-water collider always triggers the explosion.
        else if (other.gameObject.tag == "player0" || other.gameObject.tag == "player") {if (!scriptPlayer.salNave) StartCoroutine(Explotar());}
        else
        StartCoroutine(Explotar());
    }

    public virtual IEnumerator Explotar () {
        // A house explodes and is counted once, however many hits reach it meanwhile.
        if (explota) yield break;
        explota = true;
        explosion.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        explosion.SetActive(false);
        // Only objects tagged "casa" count toward the town's destroyed-house total.
        if (gameObject.tag == "casa") town.restaCasas();
        Destroy(gameObject);
    }
}
