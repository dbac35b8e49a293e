/*
 * Spawns the explosion prefab at the projectile and damages every collider on the projectile's
 * mask within radius of it. Each such collider must carry an IDamageable component.
 */
using UnityEngine;

public class AreaOfEffectDamageController : MonoBehaviour, IDamageController {
    public float damage;
    public float radius;
    public GameObject explosion;

    public void DoDamage(ProjectileController projectile, Transform target)
    {
        var cols = Physics2D.OverlapCircleAll(projectile.transform.position, radius, projectile.mask);
        Instantiate(explosion, projectile.transform.position, projectile.transform.rotation);
        
        foreach(var col in cols)
        {
            col.GetComponent<IDamageable>().TakeDamage(damage);
        }
    }
}
