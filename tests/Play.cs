using System.Reflection;
using UnityEngine;
using Xunit;

// The game and the engine hold static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>
    /// A new install: no saved preferences, no player data loaded, an empty engine.
    /// </summary>
    public static void Fresh()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        typeof(PlayerDatas).GetField("_self", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }
}
