/*
 * AI decision that passes countTrigger to CheckAmmo on the weapon at weaponControllerIndex and
 * returns that call's result unchanged.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Decisions/ShotCount")]
public class AIShotCountDecision : AIDecision
{
    public int weaponControllerIndex;
    public int countTrigger;

    public override bool MakeDecision(AIStateController controller)
    {
        return ShotCount(controller);
    }

    private bool ShotCount(AIStateController controller)
    {
        return controller.weaponController[weaponControllerIndex].CheckAmmo(countTrigger);
    }
}
