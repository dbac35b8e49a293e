/*
 * AI action that starts the chosen weapon's telegraph unless its state is already Playing, so
 * running it every frame does not restart the telegraph.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Actions/PlayWeaponTelegraph")]
public class AIPlayWeaponTelegraph : AIAction
{
    public int weaponControllerIndex;

    public override void DoAction(AIStateController controller)
    {
        PlayTelegraph(controller);
    }

    private void PlayTelegraph(AIStateController controller)
    {
        // if a telegraph isn't already playing
        if(controller.weaponController[weaponControllerIndex].weaponTelegraph.state != TelegraphState.Playing)
        {
            controller.weaponController[weaponControllerIndex].PlayTelegraph();
        }
    }
}
