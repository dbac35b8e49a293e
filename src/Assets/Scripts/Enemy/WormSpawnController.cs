/*
 * Spawns a chain of objectToSpawn copies as one worm: a head at a random point within the x and y
 * ranges, then segments placed along y.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName ="Spawners/WormSpawner")]
public class WormSpawnController : SpawnController {
    public GameObject objectToSpawn;
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;
    public AIState wormState;
    public int wormLength;
    public float offset;

    public override List<GameObject> DoSpawn(){
        return SpawnWorm();
    }

    List<GameObject> SpawnWorm() {
        List<GameObject> spawned = new List<GameObject>();

        var xPos = UnityEngine.Random.Range(xMin, xMax);
        var yPos = UnityEngine.Random.Range(yMin, yMax);
        spawned.Add(Instantiate(objectToSpawn, new Vector2(xPos, yPos), Quaternion.identity));

        // Segments start at index 1. Each one is offset a further offset units in y and set to
        // follow the previous piece in wormState. For example, wormLength 3, offset 2 and a head
        // at (1, 5) put segments at (1, 7) and (1, 9). The head keeps its prefab's AI state, and a
        // wormLength of 0 or 1 yields the head alone.
        for (int i = 1; i < wormLength; i++){
            spawned.Add(Instantiate(objectToSpawn, new Vector2(xPos, yPos + (i * offset)), Quaternion.identity));
            var asc = spawned[i].GetComponent<AIStateController>();
            asc.followTarget = spawned[i - 1].transform;
            asc.currState = wormState;
        }

        return spawned;
    }
}
