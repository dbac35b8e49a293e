/*
 * Spawns one ObjectToSpawn at a uniformly random point within the x and y ranges and returns it in
 * a one-item list.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Spawners/SimpleSpawner")]
public class SimpleSpawnController : SpawnController
{
    public GameObject ObjectToSpawn;
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;

    public override List<GameObject> DoSpawn()
    {
        return SpawnObject();
    }

    private List<GameObject> SpawnObject()
    {
        // The float version of Random.Range can return either end of the range.
        float x = Random.Range(xMin, xMax);
        float y = Random.Range(yMin, yMax);
        GameObject enemy = Instantiate(ObjectToSpawn, new Vector2(x, y), Quaternion.identity);
        List<GameObject> spawns = new List<GameObject>();
        spawns.Add(enemy);
        return spawns;
    }
}
