/*
 * Weapon stats asset. WeaponController uses rateOfFire as the cooldown in seconds between volleys.
 */
using UnityEngine;

[CreateAssetMenu( menuName = "WeaponStats" )]
public class Weapon : ScriptableObject {
    public float rateOfFire;
    public int ammoCount;
    public bool infiniteAmmo;
    public AudioClip fireSound;
}
