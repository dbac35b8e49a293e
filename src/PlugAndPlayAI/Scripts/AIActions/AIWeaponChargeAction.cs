/*
 * AI action that changes nothing when run, since WeaponCharge has an empty body.
 */
using UnityEngine;

public class AIWeaponChargeAction : AIAction
{
    public override void DoAction(AIStateController controller)
    {
        WeaponCharge(controller);
    }

    private void WeaponCharge(AIStateController controller)
    {
    }
}
