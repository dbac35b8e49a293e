/*
 * Singleton event hub keyed by name. StartListening creates the UnityEvent for a name on first use
 * and adds the listener. StopListening removes it. TriggerEvent invokes every listener for the
 * name, and a name nobody listens to does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EventController : SingletonMonoBehaviour<EventController>
{
    private Dictionary<string, UnityEvent> eventDictionary;

    private void Awake()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Init()
    {
        eventDictionary = new Dictionary<string, UnityEvent>();
    }

    public void StartListening(string eventName, UnityAction listener)
    {
        UnityEvent thisEvent = null;
        if (eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.AddListener(listener);
        }
        else
        {
            thisEvent = new UnityEvent();
            thisEvent.AddListener(listener);
            Instance.eventDictionary.Add(eventName, thisEvent);
        }
    }

    public void StopListening(string eventName, UnityAction listener)
    {
        // Does nothing when no singleton instance is available.
        if (Instance == null)
        {
            return;
        }

        UnityEvent thisEvent = null;
        if (eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.RemoveListener(listener);
        }
    }

    public void TriggerEvent(string eventName)
    {
        UnityEvent thisEvent = null;
        if (eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke();
        }
    }
}
