/*
 * Declares one call that applies a projectile's damage to a target Transform.
 */
using UnityEngine;

public interface IDamageController
{
    void DoDamage(ProjectileController projectile, Transform target);
}
