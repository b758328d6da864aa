using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, from no save, and deletes the save it leaves.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        GlobalData.Instance = null;
        PlayerPrefs.DeleteAll();
        Game.Start();
    }

    public void Dispose()
    {
        PlayerPrefs.DeleteAll();
    }

    protected static GlobalData Data => GlobalData.Instance;

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.Equal("", Game.Run(line));
        }
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
