/*
 * Decision plus the target state for each of its outcomes.
 */
using UnityEngine;

[System.Serializable]
public class AITransition
{
    public AIDecision decision;
    public AIState stateIfTrue;
    public AIState stateIfFalse;
}
