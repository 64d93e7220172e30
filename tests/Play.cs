using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game and the engine hold static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static readonly List<string> exceptions = new List<string>();

    /// <summary>
    /// A new install: no saved preferences, no player data loaded, an empty engine.
    /// </summary>
    public static void Fresh()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        typeof(PlayerDatas).GetField("_self", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>
    /// A new install started as the example starts it: its scene and the first frame.
    /// </summary>
    public static void Start()
    {
        Fresh();
        GameScene.Build();
        exceptions.Clear();
        Application.logMessageReceived += (condition, stackTrace, type) =>
        {
            if (type == LogType.Exception)
            {
                exceptions.Add(condition);
            }
        };
        Host.Frame();
    }

    /// <summary>
    /// Typed commands, each of which must print nothing and let no exception out of the game.
    /// </summary>
    public static void Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Assert.Equal("", Commands.Run(line));
            Assert.Empty(exceptions);
        }
    }

    /// <summary>
    /// The open component of exactly type T, or null.
    /// </summary>
    public static T Open<T>()
    {
        return Host.Live<T>().FirstOrDefault(c => c.GetType() == typeof(T));
    }

    /// <summary>
    /// From the menu, opens the level that shows number, unlocking it first.
    /// </summary>
    public static void Level(int number)
    {
        Global.self.passedLevelCount = Mathf.Max(Global.self.passedLevelCount, number - 1);
        Run("click PnlMainLogic.OnClickPlayBtn", "wait 2", "click " + number, "wait 0.1");
    }

    public static void KillEnemies()
    {
        Global.self.enemies.ToList().ForEach(e => e.GetComponent<EnemyScript>().DoDamage(99));
        Run("wait 0.1");
    }

    public static PlayerScript Player
    {
        get { return Global.self.playerInstance.GetComponent<PlayerScript>(); }
    }
}
