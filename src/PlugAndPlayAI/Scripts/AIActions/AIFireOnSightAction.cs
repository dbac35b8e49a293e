/*
 * AI action that fires the chosen weapon when any 2D collider lies in a 1×1 box at the enemy's x
 * and the player's y.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Actions/FireOnSight")]
public class AIFireOnSightAction : AIAction
{
    public int weaponControllerIndex;

    public override void DoAction(AIStateController controller)
    {
        FireOnSight(controller);
    }

    private void FireOnSight(AIStateController controller)
    {
        if (controller.playerTransform == null)
        {
            return;
        }

        Vector3 playerPosition = controller.playerTransform.position;
        Vector3 enemyPosition = controller.transform.position;

        // Example: an enemy at x=10 with the player at y=-4 tests the box centred on (10, -4).
        if (controller.playerTransform != null && Physics2D.OverlapBox(new Vector2(enemyPosition.x, playerPosition.y), new Vector2(1,1),0))
        {
            controller.weaponController[weaponControllerIndex].FireWeapon();
        }
    }
}
