/*
 * AI action that steers the enemy toward its followTarget's x while always moving down. It does
 * nothing once the target is null or destroyed. A gap under 1 unit sends it straight down;
 * otherwise it moves diagonally toward the target.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Actions/TrackTarget")]
public class AITrackTargetAction : AIAction
{
    public override void DoAction(AIStateController controller)
    {
        TrackTarget(controller);
    }

    private void TrackTarget(AIStateController controller)
    {
        if (controller.followTarget != null)
        {
            Vector3 destinationPosition = controller.followTarget.position;
            Vector3 enemyPosition = controller.transform.position;

            // Example: with the target at x=7.5 and the enemy at x=7 the gap is 0.5, so the input
            // is (0, -1).
            if (Mathf.Abs(destinationPosition.x - enemyPosition.x) < 1)
            {
                // track forward
                controller.movementController.MovementInput(new Vector2(0, -1));
            }
            else if (destinationPosition.x < enemyPosition.x)
            {
                // track left
                controller.movementController.MovementInput(new Vector2(-1, -1));
            }
            else if (destinationPosition.x > enemyPosition.x)
            {
                // track right
                controller.movementController.MovementInput(new Vector2(1, -1));
            }
        }
    }
}
