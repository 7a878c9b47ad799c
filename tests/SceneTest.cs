using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the example's scene after its first frame.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        Scene.Build();
        Program.RunLine("");
    }

    protected static GridPoint Point(int row, int column)
    {
        return Grid.GetClosest(new Vector3(-22.5f + row * Grid.cell_length, 0f, -37.5f + column * Grid.cell_width));
    }

    protected static List<Minion> Minions(MinionType type)
    {
        return new List<Minion>(Object.FindObjectsOfType<Minion>()).FindAll(m => m.type == type);
    }
}
