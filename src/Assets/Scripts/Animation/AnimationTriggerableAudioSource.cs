/*
 * Plays audioClip once on audioSource each time TriggerAudioScource is called, such as from an
 * animation event.
 */
using UnityEngine;

public class AnimationTriggerableAudioSource : MonoBehaviour {

    public AudioSource audioSource;
    public AudioClip audioClip;

	public void TriggerAudioScource () {

        audioSource.PlayOneShot(audioClip);
	}
}
