/*
 * The same telegraph flow as the SFX variant, without sound. DoTelegraph sets state to Playing and
 * fires the override trigger, or animationToTrigger when the override is null. OnAnimationComplete
 * sets state back to None.
 */
using UnityEngine;

public class SingleAnimationWeaponTelegraphController : WeaponTelegraphController 
{
    public Animator anim;
    public string animationToTrigger;

    public override void DoTelegraph(string animationOverride = null)
    {
        state = TelegraphState.Playing;
        PlayAnimation(animationOverride);
    }

    public void OnAnimationComplete() {
        state = TelegraphState.None;
    }

    void PlayAnimation(string animationOverride) {
        anim.SetTrigger(animationOverride ?? animationToTrigger);
    }
}
