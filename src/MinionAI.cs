/*
 * Base class for per-type minion behaviour, with a factory that picks the subclass from the
 * minion's MinionType. The factory attaches the minion before calling Init, so Init overrides may
 * read it. Callers drive the behaviour through TryUpdate, which skips Update entirely while the
 * minion is grabbed. CollisionWith is the hook the subclasses use to resolve contact with another
 * minion.
 */
using UnityEngine;

public class MinionAI
{
    public Minion minion;
    public static MinionAI GetAIForMinion(Minion minion)
    {
        // Each listed type maps to one subclass; any other type reaches the LogError below.
        MinionAI ai = null;

        if (minion.type == MinionType.NEUTRAL)
        {
            ai = new MinionAI_NEUTRAL();
        }

        if (minion.type == MinionType.MELEE)
        {
            ai = new MinionAI_MELEE();
        }

        if (minion.type == MinionType.DEAD)
        {
            ai = new MinionAI_DEAD();
        }

        if (minion.type == MinionType.MINE)
        {
            ai = new MinionAI_MINE();
        }

        if(minion.type == MinionType.NECRO)
        {
            ai = new MinionAI_NECRO();
        }

        if (minion.type == MinionType.NECROBALL)
        {
            ai = new MinionAI_NECROBALL();
        }

        if (minion.type == MinionType.GRABBER)
        {
            ai = new MinionAI_GRABBER();
        }

        if (minion.type == MinionType.PINBALL)
        {
            ai = new MinionAI_PINBALL();
        }

        if (minion.type == MinionType.BUMPER)
        {
            ai = new MinionAI_BUMPER();
        }

        if (minion.type == MinionType.PIERCER)
        {
            ai = new MinionAI_PIERCER();
        }

        if (ai == null)
        {
            Debug.LogError("MinionType " + minion.type + " has no AI defined yet!");
        }

        // Order matters: Init overrides such as the bumper's and pinball's set minion.state, so
        // minion must already be assigned.
        ai.minion = minion;
        ai.Init();
        return ai;
    }

    protected virtual void Init()
    {

    }

    public void TryUpdate()
    {
        if (minion.isGrabbed) { return; }

        Update();
    }

    public virtual void Update()
    {
        //override me
    }

    public virtual void CollisionWith(Minion other)
    {
        //override me
    }
}
