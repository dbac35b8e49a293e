/*
 * A concrete UnityEvent carrying the EquipmentController that raised it.
 */
using UnityEngine.Events;
using StardustHyperdrive.Controllers;


namespace StardustHyperdrive.PowerUps.Equipment
{
    public class EquipmentEvent : UnityEvent<EquipmentController>
    {

    }
}
