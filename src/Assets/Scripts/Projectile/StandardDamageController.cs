/*
 * Applies a fixed damage to the IDamageable on the target the projectile hit.
 */
using UnityEngine;

public class StandardDamageController : MonoBehaviour, IDamageController {
    public float damage;

    public void DoDamage(ProjectileController projectile, Transform target)
    {
        target.GetComponent<IDamageable>().TakeDamage(damage);
    }
}
