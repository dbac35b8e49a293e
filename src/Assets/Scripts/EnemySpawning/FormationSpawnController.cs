/*
 * Spawns a formation. A head appears at a random point in the box, followed by memberCount - 1
 * members. Each member follows its own empty "target" child of the head, and these targets sit
 * level with the head on alternating left and right sides. Members spawn above the head by their
 * pair's offset and start in formationState.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Spawners/FormationSpawner")]
public class FormationSpawnController : SpawnController
{
    public GameObject formationHead;
    public GameObject formationMember;
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;
    public AIState formationState;
    public int memberCount;
    public float offset;

    public override List<GameObject> DoSpawn()
    {
        return SpawnFormation();
    }

    private List<GameObject> SpawnFormation()
    {
        List<GameObject> spawns = new List<GameObject>();
        float x = Random.Range(xMin, xMax);
        float y = Random.Range(yMin, yMax);
        spawns.Add(Instantiate(formationHead, new Vector2(x, y), Quaternion.identity));
        // Counts pairs: it goes up on each odd index, so both members of a pair share a distance.
        float current = 0;
        for (int i = 1; i < memberCount; i++)
        {
            GameObject targetTransform = new GameObject("target");
            targetTransform.transform.parent = spawns[0].transform;
            targetTransform.transform.localPosition = Vector3.zero;
            // Odd indices go left and start a new pair. With offset 2, the targets lie at x -2,
            // +2, -4, +4, and so on.
            bool overCenter = i % 2 != 0;
            if (overCenter)
            {
                current += 1;
            }
            float xOffset = overCenter == true ? current * offset * -1 : current * offset;
            // Applied only to the member's spawn height; the target stays level with the head.
            float yOffset = current * offset;
            targetTransform.transform.position = new Vector2(targetTransform.transform.position.x + xOffset, targetTransform.transform.position.y);
            spawns.Add(Instantiate(formationMember, new Vector2(x, y + yOffset), Quaternion.identity));
            // spawns[i] is the member just added, because the head occupies index 0.
            AIStateController ai = spawns[i].GetComponent<AIStateController>();
            ai.followTarget = targetTransform.transform;
            ai.currState = formationState;
        }
        return spawns;
    }
}
