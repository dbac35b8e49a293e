/*
 * Equipment is handed its EquipmentController on equip, then used, and reports how many uses it
 * has left.
 */
using StardustHyperdrive.Controllers;

namespace StardustHyperdrive.PowerUps.Equipment
{
    public interface IEquipable
    {
        void OnEquip(EquipmentController ec);
        void Use();
        int GetUsageRemaining();
    }
}
