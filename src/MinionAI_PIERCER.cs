/*
 * Free-moving minion that passes through what it hits. Each frame it dies if it is more than 25
 * units past the borders, then checks the minion in front. Neutral, bumper and pinball minions are
 * killed while the piercer keeps going, two piercers destroy each other, and other types are
 * ignored.
 */
using UnityEngine;

public class MinionAI_PIERCER : MinionAI
{
    private const float borderOffset = 25f;

    protected override void Init()
    {
        minion.state = Minion.State.MOVING_FREESTYLE;
    }

    public override void Update()
    {
        UpdateBoundaryReflection();

        Minion other = minion.GetInFront();
        if (other != null)
        {
            if (other.type == MinionType.NEUTRAL)
            {
                other.Kill(Minion.DeathCause.PINBALL);
            }

            if (other.type == MinionType.BUMPER)
            {
                other.Kill(Minion.DeathCause.PINBALL);
            }

            if (other.type == MinionType.PINBALL)
            {
                other.Kill(Minion.DeathCause.PINBALL);
            }

            if (other.type == MinionType.PIERCER)
            {
                other.Kill(Minion.DeathCause.PINBALL);
                minion.Kill(Minion.DeathCause.PINBALL);
            }
        }
    }

    private void UpdateBoundaryReflection()
    {
        // Only kills; the 25 margin lets it travel further off the board than a bumper (10) before
        // dying.
        Vector3 position = minion.transform.position;
        Vector2 positionXZ = new Vector2(position.x, position.z);

        if (positionXZ.y > Grid.borders.yMax + borderOffset)
        {
            minion.Kill(Minion.DeathCause.PINBALL);
        }

        if (positionXZ.y < Grid.borders.yMin - borderOffset)
        {
            minion.Kill(Minion.DeathCause.PINBALL);
        }

        if (positionXZ.x > Grid.borders.xMax + borderOffset ||
            positionXZ.x < Grid.borders.xMin - borderOffset)
        {
            minion.Kill(Minion.DeathCause.PINBALL);
        }
    }
}
