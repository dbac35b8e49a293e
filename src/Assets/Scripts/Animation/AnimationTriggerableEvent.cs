/*
 * Forwards the given event name to the EventController instance found through
 * SingletonMonoBehaviour.
 */
using UnityEngine;

public class AnimationTriggerableEvent : MonoBehaviour {



    public void TriggerEvent(string eventToTrigger)
    {

        SingletonMonoBehaviour<EventController>.Instance.TriggerEvent(eventToTrigger);

    }	
}
