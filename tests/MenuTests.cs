/*
 * Checks the main menu: progress texts, the escape order across panels, new game, save and load
 * through PlayerPrefs, settings, quitting, volume and hover colours. GameTest clears PlayerPrefs
 * before each test, so a load with nothing saved shows what the game falls back to.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuSetsLivesOnceAndShowsProgress()
    {
        // After a coin and the spikes the menu shows 1, 1/5 and 2, so returning to it does not
        // reset the lives.
        Assert.Equal(new[] { "0", "0/5", "3" }, new[] { Text("LevelText"), Text("LevelScores"), Text("LevelLives") });
        Run("click StartGame", "touch Coin1", "touch Spikes", "key escape");
        Assert.Equal(new[] { "1", "1/5", "2" }, new[] { Text("LevelText"), Text("LevelScores"), Text("LevelLives") });
        Assert.False(Get<Canvas>("PanelGameOver").enabled);
    }

    [Fact]
    public void EscapeClosesGameOverThenSettingsThenResumes()
    {
        Run("click StartGame", "key escape", "click Settings");
        // Escape closes the game over panel first, then settings, and only then resumes level 1.
        Get<Canvas>("PanelGameOver").enabled = true;
        Run("key escape");
        Assert.False(Get<Canvas>("PanelGameOver").enabled);
        Assert.True(Get<Canvas>("PanelSettings").enabled);
        Run("key escape");
        Assert.False(Get<Canvas>("PanelSettings").enabled);
        Assert.Equal(0, Scene);
        Run("key escape");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void NewGameClearsProgress()
    {
        Run("click StartGame", "touch Coin1", "touch Spikes", "key escape", "click StartGame");
        AssertAt(1, -12f, -2.2f);
        Assert.Empty(Data.destroyedCoins);
        Assert.Equal(0, Data.scores);
        Assert.Equal(3, Data.remainingLives);
        Assert.NotNull(GameObject.Find("Coin1"));
    }

    [Fact]
    public void SaveWritesPlayerPrefsAndShowsThePanelForAWhile()
    {
        // Save writes one key per field, isStart as the string "False", and the coins as a count
        // plus indexed keys such as destroyedCoin0. The saved panel still shows after 80 frames
        // and is hidden after 90.
        Run("click StartGame", "touch Coin1", "touch Spikes", "key escape", "click Save");
        Assert.Equal(2, PlayerPrefs.GetInt("remainingLives", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("scores", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("currentScene", 0));
        Assert.Equal(-12f, PlayerPrefs.GetFloat("playerX", 0));
        Assert.Equal(-2.2f, PlayerPrefs.GetFloat("playerY", 0));
        Assert.Equal("False", PlayerPrefs.GetString("isStart", ""));
        Assert.Equal(1, PlayerPrefs.GetInt("destroyedCoinsCount", 0));
        Assert.Equal("Coin1", PlayerPrefs.GetString("destroyedCoin0", ""));
        Run("frame 80");
        Assert.True(Get<Canvas>("PanelSaved").enabled);
        Run("frame 10");
        Assert.False(Get<Canvas>("PanelSaved").enabled);
    }

    [Fact]
    public void LoadAfterARestartResumesTheSavedGame()
    {
        Run("click StartGame", "touch Coin1", "touch Spikes", "hit 1 0", "key escape", "click Save");
        // Restart drops GlobalData but keeps PlayerPrefs, so Load alone must bring back the nudged
        // position, lives, score and the removed coin.
        Restart();
        Run("click Load");
        AssertAt(1, -11.95f, -2.2f);
        Assert.Equal(2, Data.remainingLives);
        Assert.Equal(1, Data.scores);
        Assert.Equal(new[] { "Coin1" }, Data.destroyedCoins);
        Assert.Null(GameObject.Find("Coin1"));
    }

    [Fact]
    public void LoadWithNothingSavedKeepsTheDefaultsAndTheMenu()
    {
        // With nothing saved, Load replaces the progress in memory by the defaults and stays in
        // the menu.
        Run("click StartGame", "touch Coin1", "touch Spikes", "key escape", "click Load");
        Assert.Equal(0, Scene);
        Assert.Equal(0, Data.currentScene);
        Assert.Equal(3, Data.remainingLives);
        Assert.Equal(0, Data.scores);
        Assert.True(Data.isStart);
    }

    [Fact]
    public void LoadGivesBackTheSavedStartFlag()
    {
        // A save made before any game stores isStart true, and loading it keeps true.
        Run("click Load", "click Save", "click Load");
        Assert.True(Data.isStart);
    }

    [Fact]
    public void LoadGivesBackTheSavedCoinsOnly()
    {
        // Coin2 is taken after the save, so the load restores only Coin1 and a score of 1.
        Run("click StartGame", "touch Coin1", "key escape", "click Save", "key escape", "touch Coin2", "key escape", "click Load");
        Assert.Equal(new[] { "Coin1" }, Data.destroyedCoins);
        Assert.Equal(1, Data.scores);
        Assert.Null(GameObject.Find("Coin1"));
        Assert.NotNull(GameObject.Find("Coin2"));
    }

    [Fact]
    public void SettingsPanelOpensAndCloses()
    {
        Run("click Settings");
        Assert.True(Get<Canvas>("PanelSettings").enabled);
        Run("click ExitSettings");
        Assert.False(Get<Canvas>("PanelSettings").enabled);
    }

    [Fact]
    public void ExitGameEndsTheProgram()
    {
        // ExitGame returns "quit\n" rather than an empty string, so Game.Run is called directly
        // instead of through Run.
        Assert.Equal("quit\n", Game.Run("click ExitGame"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void VolumeSliderShowsAndSetsTheVolume()
    {
        Assert.Equal(0.5f, Get<Slider>("VolumeSlider").value);
        Assert.Equal("0.50", Text("VolumeText"));
        Run("slider 0.3");
        Assert.Equal(0.3f, Data.musicVolume);
        Assert.Equal("0.30", Text("VolumeText"));
    }

    [Fact]
    public void HoverHighlightsTheButtonText()
    {
        // Hover on turns the text yellow; hover off sets an orange with zero alpha.
        Run("hover StartGame on");
        Assert.Equal(Color.yellow, Get<Text>("StartGame").color);
        Run("hover StartGame off");
        Assert.Equal(new Color(1, 0.7f, 0.1f, 0f), Get<Text>("StartGame").color);
    }
}
