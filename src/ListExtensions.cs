using System.Collections.Generic;

public static class ListExtensions
{
    /// <summary>
    /// A random element, or the default when the list is empty.
    /// </summary>
    public static T Random<T>(this List<T> list)
    {
        if (list.Count == 0)
        {
            return default(T);
        }

        return list[UnityEngine.Random.Range(0, list.Count)];
    }
}
