/*
 * Fires every fire point at once by returning the weapon's own list unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName="WeaponFireMode/SimultaneousFireMode")]
public class SimultaneousFireModeController : FireModeController
{
    public override List<FirePointController> FireModeTransforms(ref List<FirePointController> lasers)
    {        
        return lasers;        
    }
}
