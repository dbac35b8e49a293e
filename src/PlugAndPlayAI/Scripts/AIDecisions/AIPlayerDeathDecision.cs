/*
 * AI decision that is true when the controller's player transform is null, which includes a
 * destroyed player object.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Decisions/PlayerDeath")]
public class AIPlayerDeathDecision : AIDecision
{
    public override bool MakeDecision(AIStateController controller)
    {
        return PlayerDeath(controller);
    }


    private bool PlayerDeath(AIStateController controller)
    {
        return controller.playerTransform == null;
    }
}
