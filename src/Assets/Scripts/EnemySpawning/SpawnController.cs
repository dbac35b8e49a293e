/*
 * Base asset for spawners: DoSpawn returns the objects it created, and unlockAtWave sets the first
 * wave that may use the spawner.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class SpawnController : ScriptableObject
{
    public int unlockAtWave;

    public abstract List<GameObject> DoSpawn(); 
}
