/*
 * AI state asset holding actions for entry, every frame and exit, plus transitions checked right
 * after each frame's update actions.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/State")]
public class AIState : ScriptableObject
{
    public AIAction[] startActions;
    public AIAction[] updateActions;
    public AIAction[] endActions;
    public AITransition[] transitions;

    public void StartState(AIStateController controller)
    {
        DoActions(startActions, controller);
    }

    public void UpdateState(AIStateController controller)
    {
        DoActions(updateActions, controller);
        CheckTransitions(controller);
    }

    public void EndState(AIStateController controller)
    {
        DoActions(endActions, controller);
    }

    void DoActions(AIAction[] actions, AIStateController controller)
    {
        foreach (AIAction action in actions)
        {
            action.DoAction(controller);
        }
    }

    void CheckTransitions(AIStateController controller)
    {
        // The loop does not stop after a switch. Each transition sends its chosen target to
        // TransitionToState, where remainState means stay, so a later transition can move on again
        // from the state just entered.
        foreach (AITransition transition in transitions)
        {
            if (transition.decision.MakeDecision(controller))
            {
                controller.TransitionToState(transition.stateIfTrue);
            }
            else
            {
                controller.TransitionToState(transition.stateIfFalse);
            }
        }
    }
}
