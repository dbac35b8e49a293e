/*
 * isVisible maps to the GameObject's own active flag, so it can read true while a parent is
 * inactive.
 */
using UnityEngine;

public class ModalDisplayController : MonoBehaviour {

    

    public bool isVisible {

        get {

            return gameObject.activeSelf;

        }

        set {
            gameObject.SetActive(value);
        }
    }
}
