/*
 * Abstract ScriptableObject base whose subclasses each implement DoAction for an
 * AIStateController.
 */
using UnityEngine;

public abstract class AIAction : ScriptableObject {
    public abstract void DoAction(AIStateController controller);
}
