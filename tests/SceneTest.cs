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

    protected static List<Minion> Minions(MinionType type)
    {
        return new List<Minion>(Object.FindObjectsOfType<Minion>()).FindAll(m => m.type == type);
    }
}
