using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LoadGivesBackTheSavedStartFlag()
    {
        Run("click Load");
        Assert.True(Data.isStart);
        Run("click Save", "click Load");
        Assert.True(Data.isStart);
    }

    [Fact]
    public void LoadGivesBackTheSavedCoinsOnly()
    {
        Run("click StartGame", "touch Coin1", "key escape", "click Save", "key escape", "touch Coin2", "key escape", "click Load");
        Assert.Equal(new[] { "Coin1" }, Data.destroyedCoins);
        Assert.Equal(1, Data.scores);
        Assert.Null(GameObject.Find("Coin1"));
        Assert.NotNull(GameObject.Find("Coin2"));
    }
}
