/*
 * AI action that sends a fixed input, set per asset by xInput and yInput, to the movement
 * controller every run.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Actions/Move")]
public class AIMoveAction : AIAction
{
    public float xInput;
    public float yInput;

    public override void DoAction(AIStateController controller)
    {
        Forward(controller);
    }

    private void Forward(AIStateController controller)
    {
        controller.movementController.MovementInput(new Vector2(xInput,yInput));
    }
}
