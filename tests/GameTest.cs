using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, from no save, and deletes the save it leaves.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Restart();
    }

    /// <summary>
    /// The program starts anew; only the save is kept.
    /// </summary>
    protected static void Restart()
    {
        GlobalData.Instance = null;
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

    protected static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    protected static Transform Player => GameObject.Find("Player").transform;

    /// <summary>
    /// The active scene, the level stored in GlobalData, and where the player stands.
    /// </summary>
    protected static void AssertAt(int scene, float x, float y)
    {
        Assert.Equal(scene, Scene);
        Assert.Equal(scene, Data.currentScene);
        Assert.Equal(x, Player.position.x, 3);
        Assert.Equal(y, Player.position.y, 3);
    }
}
