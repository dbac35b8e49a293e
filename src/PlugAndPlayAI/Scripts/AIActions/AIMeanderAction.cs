/*
 * AI action that drifts an enemy downward while now and then changing its sideways heading,
 * keeping it between x=5 and x=53. Each change is stored in the controller's lastMotionInput, so a
 * heading persists across frames until it is replaced.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Actions/Meander")]
public class AIMeanderAction : AIAction
{
    public override void DoAction(AIStateController controller)
    {
        Meander(controller);
    }

    private void Meander(AIStateController controller)
    {
        // The integer Random.Range excludes the max, so rnd is 0–199. Only 1, 2 and 3 change
        // heading, a 3-in-200 chance per call; every other value resends the last input.
        int rnd = Random.Range(0, 200);
        Vector3 pos = controller.transform.position;

        // outside left bound
        if (pos.x <= 5)
        {
            MeanderRight(controller);
        }
        // outside right bound
        else if (pos.x >= 53)
        {
            MeanderLeft(controller);
        }
        else
        {
            switch (rnd)
            {
                case 1:
                    MeanderLeft(controller);
                    break;
                case 2:
                    MeanderRight(controller);
                    break;
                case 3:
                    MeanderStraight(controller);
                    break;
                default:
                    controller.movementController.MovementInput(controller.lastMotionInput);
                    break;
            }
        }
    }

    private void MeanderStraight(AIStateController controller)
    {
        controller.lastMotionInput = new Vector2(0, -1);
        controller.movementController.MovementInput(controller.lastMotionInput);
    }

    private void MeanderRight(AIStateController controller)
    {
        controller.lastMotionInput = new Vector2(1, -1);
        controller.movementController.MovementInput(controller.lastMotionInput);
    }

    private void MeanderLeft(AIStateController controller)
    {
        controller.lastMotionInput = new Vector2(-1, -1);
        controller.movementController.MovementInput(controller.lastMotionInput);
    }
}
