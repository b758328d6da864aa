using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GlobalDataTests
{
    [Fact]
    public void OneInstanceOutlivesSceneLoads()
    {
        GlobalData.Instance = null;
        Engine.Reset();
        SceneManager.AddScene("First", () => new GameObject("Data").AddComponent<GlobalData>());
        SceneManager.AddScene("Second", () => new GameObject("Copy").AddComponent<GlobalData>());
        SceneManager.LoadScene(0);
        SceneManager.LoadPending();
        GlobalData first = GlobalData.Instance;
        first.scores = 4;

        SceneManager.LoadScene(1);
        Engine.Frame();

        Assert.Same(first, GlobalData.Instance);
        Assert.Equal(4, GlobalData.Instance.scores);
        Assert.Contains(first.gameObject, Engine.objects);
        Assert.Null(GameObject.Find("Copy"));
    }
}
