/*
 * AI action that steers the enemy toward the player's x while always moving down. It does nothing
 * once the player transform is null. Within 1 unit horizontally it goes straight down; otherwise
 * it goes diagonally toward the player's side.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Actions/TrackPlayer")]
public class AITrackPlayerAction : AIAction
{
    public override void DoAction(AIStateController controller)
    {
        TrackPlayer(controller);
    }

    private void TrackPlayer(AIStateController controller)
    {
        if (controller.playerTransform != null)
        {
            Vector3 playerPosition = controller.playerTransform.position;
            Vector3 enemyPosition = controller.transform.position;

            // Example: with the player at x=3 and the enemy at x=5 the gap is 2, so the input is
            // (-1, -1).
            if (Mathf.Abs(playerPosition.x - enemyPosition.x) < 1)
            {
                // track forward
                controller.movementController.MovementInput(new Vector2(0, -1));
            }
            else if (playerPosition.x < enemyPosition.x)
            {
                // track left
                controller.movementController.MovementInput(new Vector2(-1, -1));
            }
            else if (playerPosition.x > enemyPosition.x)
            {
                // track right
                controller.movementController.MovementInput(new Vector2(1, -1));
            }
        }
    }
}
