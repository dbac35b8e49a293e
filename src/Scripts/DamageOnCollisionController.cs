/*
 * On hitting a layerMask layer, damages the other object, destroys this one through its health and
 * fires "resetMultiplyer".
 */
using UnityEngine;

public class DamageOnCollisionController : MonoBehaviour
{
    public LayerMask layerMask;

    public Ship stats;
    public HealthController health;
    public IDamageController damageModel;

    private void OnCollisionEnter2D(Collision2D col)
    {
        // Bit test: layer 3 gives 1<<3 = 8, so the mask must have bit value 8 set.
        if ((layerMask.value & (1 << col.gameObject.layer)) == (1 << col.gameObject.layer))
        {
            var damageController = col.gameObject.GetComponent<IDamageable>();
            damageController?.TakeDamage(stats.collisionDamage);

            health?.Die();

            SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("resetMultiplyer");
        }
    }
}
