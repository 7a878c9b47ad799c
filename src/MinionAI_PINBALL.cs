/*
 * Free-moving ball that scores against players. Crossing more than 5 units beyond the board's Z
 * edges costs the player at that end one damage and destroys the ball, while leaving the X range
 * calls Reflect. Neutrals in front are bounced off and killed, bumpers are only bounced off, and
 * two pinballs destroy each other.
 */
using UnityEngine;

public class MinionAI_PINBALL : MinionAI
{
    private const float borderOffset = 5f;

    protected override void Init()
    {
        minion.state = Minion.State.MOVING_FREESTYLE;
    }

    public override void Update()
    {
        UpdateBoundaryReflection();

        Minion other = minion.GetInFront();
        if(other != null)
        {
            if (other.type == MinionType.NEUTRAL)
            {
                // The bounce treats the other minion as a circle of collisionRadius around its
                // position.
                minion.ReflectCircular(other.transform.position, Minion.collisionRadius);
                other.Kill(Minion.DeathCause.PINBALL);
            }

            if(other.type == MinionType.BUMPER)
            {
                minion.ReflectCircular(other.transform.position, Minion.collisionRadius);
            }

            if(other.type == MinionType.PINBALL)
            {
                minion.Kill(Minion.DeathCause.PINBALL);
                other.Kill(Minion.DeathCause.PINBALL);
            }
        }
    }

    private void UpdateBoundaryReflection()
    {
        Vector3 position = minion.transform.position;
        Vector2 positionXZ = new Vector2(position.x, position.z);

        // With the grid at its default origin, z above 45 damages PLAYER_2 and z below -45 damages
        // PLAYER_1.
        if (positionXZ.y > Grid.borders.yMax + borderOffset)
        {
            Player.PLAYER_2.TakeDamage(1);
            minion.Kill(Minion.DeathCause.PINBALL);
        }

        if (positionXZ.y < Grid.borders.yMin - borderOffset)
        {
            Player.PLAYER_1.TakeDamage(1);
            minion.Kill(Minion.DeathCause.PINBALL);
        }

        // The side edges use no offset, so Reflect is called as soon as x leaves -25..25.
        if (positionXZ.x > Grid.borders.xMax ||
            positionXZ.x < Grid.borders.xMin)
        {
            minion.Reflect(minion.transform.position + Vector3.forward);
        }
    }
}
