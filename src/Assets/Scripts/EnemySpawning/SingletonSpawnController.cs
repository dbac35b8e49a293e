/*
 * Spawns ObjectToSpawn at a random point only when this asset's previous spawn no longer exists;
 * otherwise it returns an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Spawners/Singleton Spawner")]
public class SingletonSpawnController : SpawnController
{
    public GameObject ObjectToSpawn;
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;

    /// <summary>
    /// A destroyed object compares equal to null in Unity, which allows spawning again.
    /// </summary>
    public GameObject lastSpawn = null;
    
    public override List<GameObject> DoSpawn()
    {
        return SpawnSingleton();
    }

    private List<GameObject> SpawnSingleton()
    {
        if(lastSpawn == null)
        {
            float x = Random.Range(xMin, xMax);
            float y = Random.Range(yMin, yMax);
            GameObject singleton = Instantiate(ObjectToSpawn, new Vector2(x, y), Quaternion.identity);
            lastSpawn = singleton;
            List<GameObject> spawns = new List<GameObject>();
            spawns.Add(singleton);

            return spawns;
        }
        // An empty list adds zero to the wave's spawn count.
        return new List<GameObject>();
    }
}
