/*
 * AI decision that is true when the controller's followTarget is null or its object has been
 * destroyed.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Decisions/TargetDead")]
public class AITargetDeadDecision : AIDecision
{
    public override bool MakeDecision(AIStateController controller)
    {
        return IsFollowTargetDead(controller);
    }


    private bool IsFollowTargetDead(AIStateController controller)
    {
        return controller.followTarget == null;
    }
}
