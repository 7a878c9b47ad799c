/*
 * Pairs a world position with a surface category; serializable so Unity can store it.
 */
using UnityEngine;

[System.Serializable]
public struct WorldPoint
{
    public Vector3 pos;
    public Type type;
    public enum Type
    {
        UNDEFINED,
        GRASS,
        WATER,
        STREET,
        ROOF
    }
    public WorldPoint(Vector3 pos, Type type)
    {
        this.pos = pos;
        this.type = type;
    }
}
