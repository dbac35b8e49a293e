/*
 * Replaces the Game scene's animation clips with a frame timeline: At queues an action a set
 * number of frames ahead of Engine.frameCount, and LateUpdate runs it once it falls due.
 * EventController events show or hide the title and start the launch steps. Each LateUpdate also
 * queues responses to Animator triggers and to newly found effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Plays the Game scene's animations, Unity's animator's part: their events call the scene's scripts.
public class AnimationPlayer : MonoBehaviour
{
    public ModalDisplayController title;
    public AnimationTriggerableEvent launchEvent;
    public AnimationTriggerableText launchText;
    public AnimationTriggerableAudioSource launchSound;
    public GameOverController gameOver;

    private List<(int frame, Action play)> timeline = new List<(int frame, Action play)>();
    private HashSet<EffectController> effects = new HashSet<EffectController>();

    void OnEnable()
    {
        var events = SingletonMonoBehaviour<EventController>.Instance;
        events.StartListening("showTitle", () => title.isVisible = true);
        events.StartListening("hideTitle", () => title.isVisible = false);
        events.StartListening("launchGame", Launch);
    }

    void Launch()
    {
        // Launched at frame 100, the text, sound and spawn run at 130, and the text clears at 190.
        At(30, () =>
        {
            launchText.WriteText("GET READY");
            launchSound.TriggerAudioScource();
            launchEvent.TriggerEvent("spawnPlayerStart");
        });
        At(90, () =>
        {
            launchText.WriteText("");
            launchEvent.TriggerEvent("endLaunchSequence");
        });
    }

    void At(int frames, Action play)
    {
        timeline.Add((Engine.frameCount + frames, play));
    }

    void LateUpdate()
    {
        foreach (var anim in FindObjectsOfType<Animator>())
        {
            // Remove both tests for the trigger and consumes it, so a trigger set once queues one
            // response.
            if (anim.triggers.Remove("show"))
            {
                At(10, gameOver.ShowGameOverScreen);
            }
            if (anim.triggers.Remove("telegraph"))
            {
                At(30, () => anim.gameObject.SendMessage("OnAnimationComplete"));
            }
        }
        foreach (var effect in FindObjectsOfType<EffectController>())
        {
            // Add is false for an effect already queued, so each effect gets one destroy call even
            // though it is found again every frame.
            if (effects.Add(effect))
            {
                At(20, effect.DestroyEffect);
            }
        }
        // FindAll copies the due entries, so removing them inside the loop is allowed; they run in
        // the order they were queued.
        foreach (var due in timeline.FindAll(t => t.frame <= Engine.frameCount))
        {
            timeline.Remove(due);
            due.play();
        }
    }
}
