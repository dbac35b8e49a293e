/*
 * AI action that halts the enemy by sending a zero movement input to its movement controller each
 * run.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Actions/Stop")]
public class AIStopAction : AIAction
{
    public override void DoAction(AIStateController controller)
    {
        Stop(controller);
    }

    private void Stop(AIStateController controller)
    {
        // stop moving
        controller.movementController.MovementInput(Vector2.zero);
    }
}
