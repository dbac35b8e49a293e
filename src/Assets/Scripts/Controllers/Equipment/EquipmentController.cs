/*
 * Holds one current piece of equipment and its icon, and raises UnityEvents when equipment is
 * equipped, cleared or used. Equip overwrites any previous item without calling Unequip.
 */
using StardustHyperdrive.PowerUps.Equipment;
using UnityEngine;

namespace StardustHyperdrive.Controllers
{
    public class EquipmentController : MonoBehaviour
    {
        public IEquipable currEquipment;
        public Sprite equipmentIcon;

        public EquipmentEvent OnEquipped = new EquipmentEvent();
        public EquipmentEvent OnUnequipped = new EquipmentEvent();
        public EquipmentEvent OnUsed = new EquipmentEvent();

        void Start()
        {
        }

        void Update()
        {
        }

        public void Equip(IEquipable equipable, Sprite icon)
        {
            currEquipment = equipable;
            equipmentIcon = icon;
            equipable.OnEquip(this);
            OnEquipped.Invoke(this);
        }

        public void Unequip()
        {
            currEquipment = null;
            OnUnequipped.Invoke(this);
        }

        public void Use()
        {
            if (currEquipment == null) { return; }
            currEquipment.Use();
            // Checked again because Use may have cleared currEquipment; in that case OnUsed is not
            // raised.
            if(currEquipment != null)
            {
                OnUsed.Invoke(this);
            }
        }
    }
}
