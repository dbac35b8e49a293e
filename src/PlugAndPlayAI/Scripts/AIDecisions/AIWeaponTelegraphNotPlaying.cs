/*
 * AI decision that is true only while the chosen weapon's telegraph state equals None, and false
 * for any other telegraph state.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Decisions/WeaponTelegraphNotPlaying")]
public class AIWeaponTelegraphNotPlaying : AIDecision
{
    public int weaponControllerIndex;

    public override bool MakeDecision(AIStateController controller)
    {
        return CheckIfWeaponTelegraphStateNone(controller);
    }

    private bool CheckIfWeaponTelegraphStateNone(AIStateController controller)
    {
        return controller.weaponController[weaponControllerIndex].weaponTelegraph.state == TelegraphState.None;
    }
}
