/*
 * Pickup effect that instantiates the weapon prefab as a child of the player and equips its
 * IEquipable component, along with the weapon icon, on the player's EquipmentController.
 */
using StardustHyperdrive.PowerUps.Equipment;
using UnityEngine;

[CreateAssetMenu(menuName = "PowerUps/Weapon")]
public class EquipmentPowerUpController : PowerUpController
{
    public GameObject weaponPrefab;
    public Sprite weaponIcon;

    public override void OnPickup(PlayerController player)
    {
        GiveWeapon(player);
    }

    private void GiveWeapon(PlayerController player)
    {
        // GetComponent reads the IEquipable from the root of the new instance.
        IEquipable newWeapon = Instantiate(weaponPrefab, player.transform).GetComponent<IEquipable>();
        player.ec.Equip(newWeapon, weaponIcon);
    }
}
