/*
 * Minions on the board: Spawn builds each one, adds it to a shared static list and, unless it
 * moves freely, reserves its grid point. Init must run before any Spawn, because it creates that
 * list. A grid move reserves its target at once and glides there in Update, while a free mover
 * drifts along its direction at moveStrength units a second; each Update ends by handing the frame
 * to the minion's AI. Kill and Reset both go through Remove, which marks the minion dead, frees
 * its point and drops it from the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Minion : MonoBehaviour
{
    /// <summary>
    /// IDLE is the only state that accepts grid moves; COLLISION_HANDLING refuses new collisions.
    /// </summary>
    public enum State
    {
        IDLE,
        MOVING,
        COLLISION_HANDLING,
        MOVING_FREESTYLE
    }

    /// <summary>
    /// Only FIGHT and ABSORBED leave remains, and only where the minion held a grid point.
    /// </summary>
    public enum DeathCause
    {
        FIGHT,
        PINBALL,
        SELF_DESTRUCT,
        ABSORBED
    }

    public const float collisionRadius = Grid.cell_width / 2f;
    /// <summary>
    /// Seconds per grid move: at the host's 0.02 s frames and timeScale 1, a normal move takes 50
    /// frames, and a fast push adds 0.08 a frame and ends on the 13th.
    /// </summary>
    private const float moveTime = 1f;
    private const float fastMoveTime = 0.25f;

    private static List<Minion> minions;

    public MinionType type;
    public Player player;
    public State state = State.IDLE;
    public bool isGrabbed;
    public float moveStrength = 10f;
    public GridPoint currentGridPoint;
    public Dictionary<Direction, float> movementWeights = new Dictionary<Direction, float>()
    {
        { Direction.NORTH, 1f }, { Direction.EAST, 1f }, { Direction.SOUTH, 1f }, { Direction.WEST, 1f }
    };

    private MinionAI ai;
    private bool dead;
    private Vector3 moveStart;
    private float moveDuration;
    private float moveProgress;
    private Vector3 direction;

    public GridPoint gridPointForward
    {
        // PLAYER_1's forward neighbour lies EAST and PLAYER_2's WEST; it needs currentGridPoint,
        // so a free mover cannot read it.
        get { return currentGridPoint.GetNeighbour(player == Player.PLAYER_1 ? Direction.EAST : Direction.WEST); }
    }

    public bool canMoveGridBased { get { return state == State.IDLE; } }

    public bool canReceiveCollision { get { return !dead && state != State.COLLISION_HANDLING; } }

    public static void Init()
    {
        minions = new List<Minion>();
    }

    /// <summary>
    /// Removes every minion, leaving no remains behind.
    /// </summary>
    public static void Reset()
    {
        // Iterates a copy because Remove takes each minion out of the list.
        foreach (Minion minion in new List<Minion>(minions))
        {
            minion.Remove();
        }
    }

    public static Minion Spawn(GridPoint point, MinionType type, Player player)
    {
        Minion minion = new GameObject(type.ToString()).AddComponent<Minion>();
        minion.type = type;
        minion.player = player;
        minion.direction = player == Player.PLAYER_1 ? Vector3.forward : Vector3.back;
        minion.transform.position = point.position;
        minion.ai = MinionAI.GetAIForMinion(minion);

        // Free movers leave the grid; every other minion holds its point.
        if (minion.state != State.MOVING_FREESTYLE)
        {
            point.OccupyBy(minion);
            minion.currentGridPoint = point;
        }

        minions.Add(minion);
        return minion;
    }

    public bool TryMoveTo(GridPoint target)
    {
        return TryMoveTo(target, false);
    }

    /// <summary>
    /// The target is taken at once; the minion then glides there.
    /// </summary>
    public bool TryMoveTo(GridPoint target, bool fast)
    {
        if (target == null || target.occupied || !canMoveGridBased)
        {
            return false;
        }

        // The old point is freed and the target held before the glide starts, so no other minion
        // can claim the target in the meantime.
        currentGridPoint.occupied = false;
        target.OccupyBy(this);
        currentGridPoint = target;

        moveStart = transform.position;
        moveDuration = fast ? fastMoveTime : moveTime;
        moveProgress = 0f;
        state = State.MOVING;
        return true;
    }

    public void PushForward()
    {
        TryMoveTo(gridPointForward, true);
    }

    public void CollisionWith(Minion other)
    {
        ai.CollisionWith(other);
    }

    public void SetOwner(Player player)
    {
        this.player = player;
    }

    /// <summary>
    /// A grid-based minion leaves a DEAD when killed in a fight, and a NECROBALL when absorbed.
    /// </summary>
    public void Kill(DeathCause cause)
    {
        if (dead)
        {
            return;
        }

        // Read before Remove, which clears the point's occupied flag; the remains then take that
        // same point.
        GridPoint point = currentGridPoint;
        Remove();

        if (point == null)
        {
            return;
        }

        if (cause == DeathCause.FIGHT && type != MinionType.DEAD)
        {
            Spawn(point, MinionType.DEAD, player);
        }

        if (cause == DeathCause.ABSORBED)
        {
            Spawn(point, MinionType.NECROBALL, player);
        }
    }

    private void Remove()
    {
        // Destroy does not act at once in Unity, so this flag is what stops Update and further
        // collisions for the rest of the frame.
        dead = true;
        if (currentGridPoint != null)
        {
            currentGridPoint.occupied = false;
        }
        minions.Remove(this);
        Destroy(gameObject);
    }

    /// <summary>
    /// Another live minion within collisionRadius of the point collisionRadius ahead.
    /// </summary>
    public Minion GetInFront()
    {
        Vector3 ahead = transform.position + direction * collisionRadius;
        foreach (Minion other in minions)
        {
            // The first match in spawn order wins; with direction +z, a minion at z 0 tests the
            // point z = collisionRadius, so any minion within one radius of it, up to two radii
            // ahead, counts.
            if (other != this && Vector3.Distance(other.transform.position, ahead) < collisionRadius)
            {
                return other;
            }
        }

        return null;
    }

    /// <summary>
    /// Mirrors the direction about the line from this minion to the point.
    /// </summary>
    public void Reflect(Vector3 point)
    {
        Vector3 axis = (point - transform.position).normalized;
        // Example: direction (0,0,1) and axis (1,0,1)/√2 give a dot product of 1/√2, so 2·dot·axis
        // is (1,0,1) and the new direction is (1,0,0).
        direction = axis * (2f * Vector3.Dot(direction, axis)) - direction;
    }

    /// <summary>
    /// Bounces off a circle round the center, and is set back to its edge.
    /// </summary>
    public void ReflectCircular(Vector3 center, float radius)
    {
        Vector3 offset = transform.position - center;
        offset.y = 0f;
        Vector3 normal = offset.normalized;
        direction = direction - normal * (2f * Vector3.Dot(direction, normal));
        transform.position = center + normal * radius;
    }

    void Update()
    {
        if (dead)
        {
            return;
        }

        if (state == State.MOVING)
        {
            moveProgress += Time.deltaTime / moveDuration;
            // Lerp clamps progress to 1, so the last frame's overshoot lands exactly on the point;
            // the minion turns IDLE in that same frame, and its AI may move it again at once.
            transform.position = Vector3.Lerp(moveStart, currentGridPoint.position, moveProgress);
            if (moveProgress >= 1f)
            {
                state = State.IDLE;
            }
        }

        if (state == State.MOVING_FREESTYLE)
        {
            transform.position = transform.position + direction * (moveStrength * Time.deltaTime);
        }

        ai.TryUpdate();
    }
}
