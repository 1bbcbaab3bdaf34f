using UnityEngine;

/// <summary>
/// The class declares only empty handlers, so adding it to an object has no effect.
/// </summary>
[System.Serializable]
public class TEMPORAL : MonoBehaviour
{
    // Start is called before the first frame update
    public virtual void Start()
    {
        
    }

    // Update is called once per frame
    public virtual void Update()
    {
        
    }

    public virtual void OnTriggerEnter (Collider other) {

    }
}
