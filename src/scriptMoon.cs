/*
 * Orbits this object around the target about world up, at 0.001 degrees per second.
 */
using UnityEngine; 

[System.Serializable]
public class scriptMoon : MonoBehaviour {
    public Transform target;

    public virtual void Update() {
        transform.RotateAround(target.position, Vector3.up, 0.001f * Time.deltaTime);
    }
}
