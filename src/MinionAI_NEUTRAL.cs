/*
 * Wanders at random: after a first pause it steps to a free neighbour chosen by the minion's
 * movementWeights, then waits again.
 */
using UnityEngine;

public class MinionAI_NEUTRAL : MinionAI
{
    public MinionAI_NEUTRAL()
    {
    }

    private static readonly floatRange initialIdleTimeRange = new floatRange(1f, 3f);  
    private static readonly floatRange idleTimeRange = new floatRange(2f, 10f);

    private float idleTime;

    protected override void Init()
    {
        // The first pause is drawn from the (1, 3) range; later pauses come from (2, 10).
        idleTime = initialIdleTimeRange.random;
    }

    public override void Update()
    {
        // The idle timer is frozen while grid movement is blocked.
        if (!minion.canMoveGridBased) {return;}


        if(idleTime > 0f)
        {
            idleTime -= Time.deltaTime;
            return;
        }

        minion.TryMoveTo(minion.currentGridPoint.RandomNeighbourWeighted(true, minion.movementWeights));
        idleTime = idleTimeRange.random;
    }
}
