/*
 * Marches forward through the grid and resolves whatever blocks it. After a kill it stands idle
 * for one second. On each free frame it clears any collision state, then steps into an empty
 * forward cell or collides with the occupant. Against enemies it loses to melee and removes dead,
 * neutral, necro and mine minions; a mine that is not an enemy is pushed ahead and followed.
 */
using UnityEngine;

public class MinionAI_GRABBER : MinionAI
{
    public MinionAI_GRABBER()
    {
    }

    private const float idleTimeAfterKill = 1f;
    private float idleCounter;

    Minion grabbed;

    protected override void Init()
    {
    }

    public override void Update()
    {
        if(idleCounter > 0f)
        {
            idleCounter -= Time.deltaTime;
            return;
        }

        // Collision state only lasts until the next free frame, so a grabber that stays blocked
        // collides again every frame.
        if(minion.state == Minion.State.COLLISION_HANDLING)
        {
            minion.state = Minion.State.IDLE;
        }

        if (!minion.canMoveGridBased || minion.gridPointForward == null) { return; }

        Minion other = minion.gridPointForward.minion;
        if (other == null)
        {
            minion.TryMoveTo(minion.gridPointForward);
        }
        else
        {
            minion.CollisionWith(other);
        }
    }

    public override void CollisionWith(Minion other)
    {
        if (!minion.canReceiveCollision) { return; }

        minion.state = Minion.State.COLLISION_HANDLING;

        //enemy
        if(other.player == minion.player.enemy)
        {
            // Only the grabber dies here; the melee minion survives.
            if(other.type == MinionType.MELEE)
            {
                minion.Kill(Minion.DeathCause.FIGHT);
            }

            if(other.type == MinionType.DEAD)
            {
                other.Kill(Minion.DeathCause.FIGHT);
                ResetIdleCounter();
            }

            if(other.type == MinionType.NEUTRAL ||
                other.type == MinionType.NECRO ||
                other.type == MinionType.MINE)
            {
                other.Kill(Minion.DeathCause.FIGHT);
                ResetIdleCounter();
            }
        }

        //items
        else
        {
            // The mine is pushed on and the grabber follows into its forward cell, with its state
            // returned to IDLE before the move.
            if(other.type == MinionType.MINE)
            {
                other.PushForward();
                minion.state = Minion.State.IDLE;
                minion.TryMoveTo(minion.gridPointForward, true);
            }
        }
    }

    private void ResetIdleCounter()
    {
        idleCounter = idleTimeAfterKill;
    }
}
