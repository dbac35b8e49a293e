/*
 * AI decision that is true about half the time, since Random.Range(0, 2) yields 0 or 1 and
 * excludes 2.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "PlugAndPlayAI/Decisions/Random")]
public class AIRandomDecision : AIDecision
{
    public override bool MakeDecision(AIStateController controller)
    {
        return ChooseRandom();
    }

    private bool ChooseRandom()
    {
        int rnd = Random.Range(0, 2);
        return rnd == 1;
    }
}
