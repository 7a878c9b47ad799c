/*
 * A min and max pair whose random property draws from Random.Range(min, max).
 */
using UnityEngine;

public struct floatRange
{
    public float min;
    public float max;

    public floatRange(float min, float max)
    {
        this.min = min;
        this.max = max;
    }

    public float random { get { return Random.Range(min, max); } }
}
