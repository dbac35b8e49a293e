/*
 * Base asset for pickup effects; each subclass applies its effect to the player in OnPickup.
 */
using UnityEngine;

public abstract class PowerUpController : ScriptableObject
{
    public abstract void OnPickup(PlayerController player);
}
