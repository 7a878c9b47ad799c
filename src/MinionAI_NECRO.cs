/*
 * Marches forward like the melee minion and converts what it defeats. After a kill it waits one
 * second. An opposing melee kills it; a dead minion is handed to this necro's player and killed as
 * ABSORBED, and a neutral is handed over and killed in a fight. Other occupants only set the
 * collision state.
 */
using UnityEngine;

public class MinionAI_NECRO : MinionAI
{
    private const float idleTimeAfterKill = 1f;
    private float idleCounter;

    public MinionAI_NECRO()
    {
    }

    protected override void Init()
    {
    }

    public override void Update()
    {
        if (idleCounter > 0f)
        {
            idleCounter -= Time.deltaTime;
            return;
        }

        if (minion.state == Minion.State.COLLISION_HANDLING)
        {
            minion.state = Minion.State.IDLE;
        }

        if (!minion.canMoveGridBased || minion.gridPointForward == null) { return; }

        Minion minionForward = minion.gridPointForward.minion;
        if (minionForward == null)
        {
            minion.TryMoveTo(minion.gridPointForward);
        }
        else
        {
            minion.CollisionWith(minionForward);
        }
    }

    public override void CollisionWith(Minion other)
    {
        if (!minion.canReceiveCollision) { return; }

        minion.state = Minion.State.COLLISION_HANDLING;

        if(other.type == MinionType.MELEE && other.player != minion.player)
        {
            minion.Kill(Minion.DeathCause.FIGHT);
        }

        if (other.type == MinionType.DEAD)
        {
            // Ownership is switched before Kill, so whatever Kill does with the victim's owner
            // sees this necro's player.
            other.SetOwner(minion.player);
            other.Kill(Minion.DeathCause.ABSORBED);
            ResetIdleCounter();
        }

        if (other.type == MinionType.NEUTRAL)
        {
            other.SetOwner(minion.player);
            other.Kill(Minion.DeathCause.FIGHT);
            ResetIdleCounter();
        }
    }

    private void ResetIdleCounter()
    {
        idleCounter = idleTimeAfterKill;
    }
}
