/*
 * Lazily finds and caches the first loaded T. Unity's overloaded null check searches again once
 * the cached object is destroyed, and Instance is null when none exists.
 */
using System.Linq;
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
    private static T instance;

    public static T Instance {
        get {
            if (!instance) {
                instance = GameObject.FindObjectsOfType<T>().FirstOrDefault();
            }

            return instance;
        }
    }
}
