/*
 * AI decision that is true once the controller's in-state timer reaches DurationTrigger seconds.
 * Each check also advances that timer by the frame time.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Decisions/TimeInState")]
public class AITimeInStateDecision : AIDecision
{
    public float DurationTrigger;

    public override bool MakeDecision(AIStateController controller)
    {
        return TimeInState(controller);
    }

    bool TimeInState(AIStateController controller)
    {
        return controller.CheckIfCountDownElapsed(DurationTrigger);
    }
}
