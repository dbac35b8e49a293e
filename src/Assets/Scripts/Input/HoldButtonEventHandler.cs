/*
 * Raises OnButtonHeld once per frame from SetPressed(true) until SetPressed(false).
 */
using UnityEngine;
using UnityEngine.Events;

public class HoldButtonEventHandler : MonoBehaviour
{

    public UnityEvent OnButtonHeld;

    private bool pressed;

    public void SetPressed(bool value) {
        pressed = value;
    }

    private void Update() {
        if (pressed) {
            OnButtonHeld.Invoke();
        }
    }

}
