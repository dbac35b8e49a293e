/*
 * AI decision that is true once the enemy's y is strictly below its ship's activationPostion; at
 * exactly that y it is false.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Decisions/ActivationPosition")]
public class AIActivationPositionDecision : AIDecision
{
    public override bool MakeDecision(AIStateController controller)
    {
        return Position(controller);
    }

    bool Position(AIStateController controller)
    {
        return controller.transform.position.y < controller.enemyStats.activationPostion;
    }
}
