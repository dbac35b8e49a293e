/*
 * AI decision that is true once the enemy's y is strictly below its ship's deactivationPosition;
 * an equal y gives false.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Decisions/DeactivationPosition")]
public class AIDeactivationPositionDecision : AIDecision
{
    public override bool MakeDecision(AIStateController controller)
    {
        return Position(controller);
    }

    bool Position(AIStateController controller)
    {
        return controller.transform.position.y < controller.enemyStats.deactivationPosition;
    }
}
