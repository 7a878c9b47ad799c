/*
 * Free-moving minion that slows down and expires. Each frame it dies if it strays more than 10
 * units past the board borders. Its moveStrength decays by 10 per second until it reaches zero,
 * and after 15 seconds it dies regardless.
 */
using UnityEngine;

public class MinionAI_BUMPER : MinionAI
{
    private const float lifetime = 15f;
    private const float borderOffset = 10f;
    private const float speedDecrease = 10f;

    private float lifeCounter;

    protected override void Init()
    {
        base.Init();

        lifeCounter = lifetime;
        minion.state = Minion.State.MOVING_FREESTYLE;
    }

    public override void Update()
    {
        UpdateBoundaryReflection();

        base.Update();

        lifeCounter -= Time.deltaTime;

        if (minion.moveStrength <= 0f)
        {
            // The subtraction can dip below zero for one frame, and the next frame clamps it back
            // to 0; starting from 20 it stops after about 2 seconds.
            minion.moveStrength = 0f;
        }
        else
        {
            minion.moveStrength -= speedDecrease * Time.deltaTime;
        }


        if (lifeCounter < 0f)
        {
            minion.Kill(Minion.DeathCause.PINBALL);
        }
    }

    private void UpdateBoundaryReflection()
    {
        // Only kills, nothing is reflected; positionXZ.y holds world Z and is compared with the
        // Rect's y range.
        Vector3 position = minion.transform.position;
        Vector2 positionXZ = new Vector2(position.x, position.z);

        if(positionXZ.y > Grid.borders.yMax + borderOffset)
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
