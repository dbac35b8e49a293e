/*
 * Base for true/false AI conditions that AIState checks to choose transitions.
 */
using UnityEngine;

public abstract class AIDecision : ScriptableObject
{
    public abstract bool MakeDecision(AIStateController controller);
}
