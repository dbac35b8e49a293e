/*
 * Fires one point per shot in rotation. The first point moves to the end of the shared list and is
 * returned alone, so [A, B, C] fires A and leaves [B, C, A].
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName="WeaponFireMode/ConsecutiveFireMode")]
public class ConsecutiveFireModeController : FireModeController
{
    public override List<FirePointController> FireModeTransforms(ref List<FirePointController> lasers)
    {
        var current = lasers[0];
        lasers.Remove(current);
        lasers.Add(current);
        var result = new List<FirePointController>();
        result.Add(current);
        return result;  
    }
}
