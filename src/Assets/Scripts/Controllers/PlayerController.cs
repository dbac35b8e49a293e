/*
 * Links the player object to the level and the HUD. Awake registers its transform as the level's
 * player, and Start hands its equipment and health controllers to the on-screen views. On
 * destruction it clears the equipment and raises the flash, shake and playerDestroyed events.
 * Damage goes to HealthController and also resets the score multiplier.
 */
using StardustHyperdrive.Controllers;
using System;
using UnityEngine;

[RequireComponent(typeof(HealthController))]
public class PlayerController : MonoBehaviour, IDamageable
{
    public event Action<int> OnPowerupUsed = delegate { };

    public EquipmentController ec;

    public void Awake()
    {
        GameController.Instance.level.Player = this.transform;
    }

    public void Start()
    {
        FindObjectOfType<EquipmentView>().SetEquipmentManager(ec);
        FindObjectOfType<HealthView>().SetHealth(GetComponent<HealthController>());
    }

    public void OnDestroy()
    {
        ec.Unequip();
        // ?. skips these events when no EventController instance is available at destruction time.
        SingletonMonoBehaviour<EventController>.Instance?.TriggerEvent("flashScreen");
        SingletonMonoBehaviour<EventController>.Instance?.TriggerEvent("shakeScreen");
        SingletonMonoBehaviour<EventController>.Instance?.TriggerEvent("playerDestroyed");
    }

    public void TakeDamage(float amount)
    {
        GetComponent<HealthController>().TakeDamage(amount);
        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("resetMultiplyer");
        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent("shakeScreen");
    }
}
