/*
 * Four compass directions, plus NONE for no direction.
 */
using UnityEngine;

public enum Direction
{
    NONE,
    NORTH,
    EAST,
    SOUTH,
    WEST,
}
