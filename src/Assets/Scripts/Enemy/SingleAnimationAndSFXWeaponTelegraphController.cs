/*
 * A telegraph that, on DoTelegraph, sets state to Playing, plays sfx once and fires an Animator
 * trigger.
 */
using UnityEngine;

public class SingleAnimationAndSFXWeaponTelegraphController : WeaponTelegraphController 
{
    public Animator anim;
    public string animationToTrigger;
    
    public AudioSource audioSource;
    public AudioClip sfx;

    public override void DoTelegraph(string animationOverride = null)
    {
        state = TelegraphState.Playing;
        PlaySFX();
        PlayAnimation(animationOverride);
    }

    /// <summary>
    /// State returns to None only when this is called, so whatever ends the animation must call it.
    /// </summary>
    public void OnAnimationComplete() {
        state = TelegraphState.None;
    }

    void PlayAnimation(string animationOverride) {
        // A null override selects animationToTrigger. WeaponController turns an empty override
        // into null before calling.
        anim.SetTrigger(animationOverride ?? animationToTrigger);
    }

    void PlaySFX() {
        audioSource.PlayOneShot(sfx);
    }
}
