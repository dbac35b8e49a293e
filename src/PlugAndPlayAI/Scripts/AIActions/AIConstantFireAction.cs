/*
 * AI action that fires the weapon at weaponControllerIndex every time it runs, with no check on
 * the player or the target.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Actions/ConstantFire")]
public class AIConstantFireAction : AIAction
{
    public int weaponControllerIndex;

    public override void DoAction(AIStateController controller)
    {
        ConstantFire(controller);
    }

    private void ConstantFire(AIStateController controller)
    {
        controller.weaponController[weaponControllerIndex].FireWeapon();
    }
}
