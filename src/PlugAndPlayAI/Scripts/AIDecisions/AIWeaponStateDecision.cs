/*
 * AI decision that is true while the weapon at weaponControllerIndex is in the WeaponState given
 * by stateToTriggerOn, so states can follow weapon phases.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Decisions/WeaponState")]
public class AIWeaponStateDecision : AIDecision
{
    public int weaponControllerIndex;
    public WeaponState stateToTriggerOn;

    public override bool MakeDecision(AIStateController controller)
    {
        return CheckWeaponState(controller);
    }

    private bool CheckWeaponState(AIStateController controller)
    {
        return controller.weaponController[weaponControllerIndex].state == stateToTriggerOn;
    }
}
