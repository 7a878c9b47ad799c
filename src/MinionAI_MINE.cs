/*
 * Stationary bomb. Each frame it checks its four neighbouring cells and arms when an enemy other
 * than a grabber stands in one. After a 0.2 second fuse it kills every minion in those cells,
 * whatever their owner, and then itself.
 */
using UnityEngine;

public class MinionAI_MINE : MinionAI
{
    public MinionAI_MINE()
    {
    }

    private const float explodeTimer = 0.2f;
    private float explodeCounter;

    public override void Update()
    {
        if(minion.state == Minion.State.COLLISION_HANDLING)
        {
            explodeCounter -= Time.deltaTime;
            if(explodeCounter <= 0f)
            {
                DoExplode();
            }

            return;
        }

        foreach(GridPoint other in minion.currentGridPoint.neighboursList)
        {
            if(other.minion != null)
            {
                if(other.minion.player == minion.player.enemy)
                {
                    // Grabbers are excluded, so they can reach a mine and handle it as their own
                    // AI does.
                    if(other.minion.type != MinionType.GRABBER)
                    {
                        Explode();
                    }
                }
            }
        }
    }

    public void Explode()
    {
        // Further triggers, from this loop or from other code, do not restart a fuse that is
        // already burning.
        if(minion.state == Minion.State.COLLISION_HANDLING) { return; }

        minion.state = Minion.State.COLLISION_HANDLING;
        explodeCounter = explodeTimer;
    }

    private void DoExplode()
    {
        foreach (GridPoint other in minion.currentGridPoint.neighboursList)
        {
            if (other.minion != null)
            {
                other.minion.Kill(Minion.DeathCause.FIGHT);
            }
        }

        minion.Kill(Minion.DeathCause.SELF_DESTRUCT);
    }
}
