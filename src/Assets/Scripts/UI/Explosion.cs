/*
 * When the parent HealthController raises OnDied, spawns the explosion prefab at this object's
 * position with no rotation. A NullReferenceException raised during this is logged, not rethrown.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{

    public GameObject explosion;

    // Use this for initialization
    void Start() {
        GetComponentInParent<HealthController>().OnDied.AddListener(StartExplosion);
    }

    public void StartExplosion() {
        try {
            Instantiate(explosion, transform.position, Quaternion.identity);
        } catch (System.NullReferenceException e) {
            Debug.LogError("Error accessing explosion GameObject: " + e.Message);
        }
    }

}
