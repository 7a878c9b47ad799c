/*
 * Projectile that keeps moving forward with no idle pause, always passing true to TryMoveTo.
 * Neutral, necro, melee and necroball minions in its way die together with it, whoever owns them.
 * A dead minion is destroyed and the ball carries on; other occupants leave it blocked, colliding
 * again each frame.
 */
using UnityEngine;

public class MinionAI_NECROBALL : MinionAI
{
    public MinionAI_NECROBALL()
    {
    }

    protected override void Init()
    {
    }

    public override void Update()
    {
        if (!minion.canMoveGridBased || minion.gridPointForward == null) { return; }

        Minion minionForward = minion.gridPointForward.minion;
        if (minionForward == null)
        {
            minion.TryMoveTo(minion.gridPointForward, true);
        }
        else
        {
            minion.CollisionWith(minionForward);
        }
    }

    public override void CollisionWith(Minion other)
    {
        if (!minion.canReceiveCollision) { return; }

        if(other.type == MinionType.NEUTRAL ||
            other.type == MinionType.NECRO ||
            other.type == MinionType.MELEE ||
            other.type == MinionType.NECROBALL)
        {
            other.Kill(Minion.DeathCause.FIGHT);
            minion.Kill(Minion.DeathCause.FIGHT);
        }

        if(other.type == MinionType.DEAD)
        {
            other.Kill(Minion.DeathCause.FIGHT);
            minion.state = Minion.State.IDLE;
        }
    }
}
