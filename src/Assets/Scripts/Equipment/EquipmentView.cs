/*
 * Shows the equipped power-up's icon and remaining uses. SetEquipmentManager must be called first.
 * It subscribes to the controller's equip, unequip and use events, and each handler rewrites the
 * icon or count from the controller passed in.
 */
using UnityEngine;
using UnityEngine.UI;
using StardustHyperdrive.Controllers;

public class EquipmentView : MonoBehaviour {
    public Image powerUpImage;
    public Text powerUpCount;

    public EquipmentController ec;

    public void SetEquipmentManager(EquipmentController ec) {
        this.ec = ec;
        this.ec.OnEquipped.AddListener(OnPowerUpEquip);
        this.ec.OnUnequipped.AddListener(OnPowerUpUnequip);
        this.ec.OnUsed.AddListener(OnPowerUpUsed);
    }

    private void OnPowerUpUsed(EquipmentController ec) {
        powerUpCount.text = FormatNumber(ec.currEquipment.GetUsageRemaining());
    }

    private void OnPowerUpEquip(EquipmentController ec) {
        powerUpImage.enabled = true;
        powerUpImage.sprite = ec.equipmentIcon;
        powerUpCount.text = FormatNumber(ec.currEquipment.GetUsageRemaining());
    }

    private void OnPowerUpUnequip(EquipmentController ec) {
        powerUpImage.enabled = false;
        powerUpImage.sprite = null;
        powerUpCount.text = FormatNumber(0);
    }

    private string FormatNumber(int number) {
        // Pads to at least two digits after an x: 5 gives x05, 0 gives x00 and 123 gives x123.
        return 'x' + number.ToString().PadLeft(2, '0');
    }

    
}
