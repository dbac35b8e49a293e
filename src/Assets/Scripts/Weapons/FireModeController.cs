/*
 * Base fire mode that decides which fire points shoot. The list is passed by ref, so a mode may
 * reorder it.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class FireModeController : ScriptableObject {
    public abstract List<FirePointController> FireModeTransforms(ref List<FirePointController> lasers);
}
