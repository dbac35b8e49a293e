/*
 * Pickup effect that adds healthAmount to the player's HealthController.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PowerUps/Health")]
public class HealthPowerUpController : PowerUpController
{
    public int healthAmount;

    public override void OnPickup(PlayerController player)
    {
        IncreaseHealth(player);
    }

    private void IncreaseHealth(PlayerController player)
    {
        player.GetComponent<HealthController>().AddHealth(healthAmount);
    }
}
