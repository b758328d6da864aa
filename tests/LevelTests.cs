/*
 * Drives the levels through text commands to Game.Run, then checks GlobalData, the player's body,
 * animator and position, coins, exits, hazards, platforms and camera. Most tests enter level 1
 * with "click StartGame", where the player starts at (-12, -2.2). GlobalData fields such as the
 * stored spawn point, score and collected coins decide what the next scene load shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void OneGlobalDataSurvivesEverySceneLoad()
    {
        GlobalData first = Data;
        // Two scene loads must keep the same instance, and after a third exactly one object named
        // GlobalData exists.
        Run("click StartGame", "touch ExitToLevel2", "key escape");
        Assert.Same(first, Data);
        Run("key escape");
        Assert.Same(first, Data);
        Assert.Single(Engine.objects, o => o.name == "GlobalData");
    }

    [Fact]
    public void PlayerRunsAndJumpsOnTheGround()
    {
        // One frame moving left gives x velocity -5, flips the sprite and sets isRun; jumping then
        // gives y velocity 5 and isJump, with isRun false.
        Run("click StartGame", "axis horizontal -1", "frame");
        var body = Get<Rigidbody2D>("Player");
        var animator = Get<Animator>("Player");
        Assert.Equal((-5f, 0f, true, true), (body.velocity.x, body.velocity.y, Get<SpriteRenderer>("Player").flipX, animator.GetBool("isRun")));
        Run("axis jump 1", "frame");
        Assert.Equal((-5f, 5f, true, false), (body.velocity.x, body.velocity.y, animator.GetBool("isJump"), animator.GetBool("isRun")));
        Run("axis horizontal 1", "axis jump 0", "frame");
        Assert.Equal((5f, 5f, false, false), (body.velocity.x, body.velocity.y, Get<SpriteRenderer>("Player").flipX, animator.GetBool("isJump")));
        Run("axis horizontal 0", "frame");
        Assert.Equal((0f, 0f, false), (body.velocity.x, body.velocity.y, animator.GetBool("isRun")));
    }

    [Fact]
    public void InTheAirInputDoesNothing()
    {
        // Input given with ground contact off, before the level starts, leaves the body still and
        // the animator without parameters.
        Run("ground off", "axis horizontal -1", "axis jump 1", "click StartGame");
        Assert.Equal((0f, 0f, false), (Get<Rigidbody2D>("Player").velocity.x, Get<Rigidbody2D>("Player").velocity.y, Get<SpriteRenderer>("Player").flipX));
        Assert.Empty(Get<Animator>("Player").parameters);
    }

    [Fact]
    public void SidewaysContactNudgesThePlayerOffTheWall()
    {
        // A contact normal of (0, 1) leaves the player in place; (-1, 0) moves it 0.05 along the
        // normal, from -12 to -12.05.
        Run("click StartGame", "hit 0 1");
        AssertAt(1, -12f, -2.2f);
        Run("hit -1 0");
        AssertAt(1, -12.05f, -2.2f);
    }

    [Fact]
    public void PlayerSpawnsAtTheStoredPointAndStoresTheLevel()
    {
        Run("click StartGame");
        // The reload from the spikes must spawn at these hand-set values and write 1 back into
        // currentScene.
        Data.playerX = 3f;
        Data.playerY = 4f;
        Data.currentScene = 0;
        Run("touch Spikes");
        AssertAt(1, 3f, 4f);
    }

    [Fact]
    public void EscapeInALevelStoresThePositionForTheMenu()
    {
        // The nudge from hit 1 0 gives x -11.95, which escape stores and the second escape
        // restores.
        Run("click StartGame", "hit 1 0", "key escape");
        Assert.Equal(0, Scene);
        Assert.Equal(-11.95f, Data.playerX, 3);
        Run("key escape");
        AssertAt(1, -11.95f, -2.2f);
    }

    [Fact]
    public void CoinScoresAndDisappears()
    {
        Run("click StartGame", "touch Coin1");
        Assert.Equal(1, Data.scores);
        Assert.Equal(new[] { "Coin1" }, Data.destroyedCoins);
        Assert.Null(GameObject.Find("Coin1"));
    }

    [Fact]
    public void CoinScoresOnlyOnce()
    {
        Run("click StartGame");
        GameObject coin = GameObject.Find("Coin1");
        // The coin gets its trigger twice and the level reloads, yet it scores once and stays
        // gone.
        coin.SendMessage("OnTriggerEnter2D", Get<Collider2D>("Player"));
        Run("touch Coin1", "touch Spikes");
        Assert.Equal(1, Data.scores);
        Assert.Single(Data.destroyedCoins);
        Assert.Null(GameObject.Find("Coin1"));
    }

    [Fact]
    public void LevelInfoRemovesCollectedCoinsAndShowsTheData()
    {
        Run("click StartGame", "touch Coin2", "touch Spikes");
        // Three lives less one from the spikes gives 2; only the collected Coin2 is left out of
        // the reloaded level.
        Assert.Equal(new[] { "1", "1", "2" }, new[] { Text("LevelNumber"), Text("LevelScores"), Text("LevelLives") });
        Assert.NotNull(GameObject.Find("Coin1"));
        Assert.Null(GameObject.Find("Coin2"));
    }

    [Fact]
    public void ExitsLoadTheirLevelsAtTheirSpawnPoints()
    {
        Run("click StartGame", "touch ExitToLevel2");
        AssertAt(2, -8.9f, 1.48f);
        Run("touch BackToLevel1");
        AssertAt(1, 40.47f, 4.16f);
        Run("touch ExitToLevel2", "touch Exit");
        AssertAt(1, 20f, 3f);
        // Touching ExitToLevel2 from inside level 2 reloads it at its spawn point, so the 0.05
        // nudge is lost.
        Run("touch ExitToLevel2", "hit 1 0", "touch ExitToLevel2");
        AssertAt(2, -8.9f, 1.48f);
        Run("touch ExitToLevel1");
        AssertAt(1, -8.9f, 1.48f);
    }

    [Fact]
    public void WaterStoresItsRespawnPointAndOpensTheMenu()
    {
        // The next escape resumes at the water's point (-6, 1), not at the level's start.
        Run("click StartGame", "touch Water");
        Assert.Equal(0, Scene);
        Run("key escape");
        AssertAt(1, -6f, 1f);
    }

    [Fact]
    public void SpikesCostALifeAndTheLastOneEndsTheGame()
    {
        // The spikes put the player back at (-12, -2.2) despite the nudge; the third hit from 3
        // lives ends the game.
        Run("click StartGame", "hit 1 0", "touch Spikes");
        Assert.Equal(2, Data.remainingLives);
        AssertAt(1, -12f, -2.2f);
        Run("touch Spikes", "touch Spikes");
        Assert.Equal(0, Scene);
        Assert.Equal(0, Data.currentScene);
        Assert.True(Get<Canvas>("PanelGameOver").enabled);
        // The first escape closes the panel; with currentScene 0 the second stays in the menu.
        Run("key escape", "key escape");
        Assert.False(Get<Canvas>("PanelGameOver").enabled);
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void TrampolineThrowsThePlayer()
    {
        Run("click StartGame", "ground off", "touch Trampoline");
        Assert.Equal((-2f, 13f), (Get<Rigidbody2D>("Player").velocity.x, Get<Rigidbody2D>("Player").velocity.y));
        Assert.True(Get<Animator>("Trampoline").GetBool("isOn"));
    }

    [Fact]
    public void FlyingPlatformMovesBetweenItsLimits()
    {
        Run("click StartGame");
        // A frame returns an empty string, so the concatenation is the platform's y as text for
        // float.Parse. It rises 0.01 per frame, and the limits allow about one step past 3 and -1.
        var heights = Enumerable.Range(0, 700).Select(i => Game.Run("frame") + Get<Transform>("FlyingPlatform").position.y).Select(float.Parse).ToList();
        Assert.Equal(0.01f, heights[1] - heights[0], 4);
        Assert.InRange(heights.Max(), 3f, 3.011f);
        Assert.InRange(heights.Min(), -1.011f, -1f);
    }

    [Fact]
    public void PlatformTurnsAboutZ()
    {
        Run("click StartGame");
        Transform platform = Get<Transform>("RotatingPlatform");
        // For a rotation only about z, 2·atan2(z, w) is the angle in radians; 100 frames must add
        // 4 degrees.
        double start = 2 * System.Math.Atan2(platform.rotation.z, platform.rotation.w);
        Run("frame 100");
        Assert.Equal((0f, 0f), (platform.rotation.x, platform.rotation.y));
        Assert.Equal(start + 4 * System.Math.PI / 180, 2 * System.Math.Atan2(platform.rotation.z, platform.rotation.w), 5);
    }

    [Fact]
    public void CameraFollowsThePlayerWithinItsLimits()
    {
        // The player at x -8.9 gives camera x -5, its lower limit, while y follows; at (40, 9) the
        // camera stops at (30, 8).
        Run("click StartGame", "touch ExitToLevel2");
        Vector3 camera = Get<Transform>("Main Camera").position;
        Assert.Equal((-5f, 1.48f, -10f), (camera.x, camera.y, camera.z));
        Player.position = new Vector3(40f, 9f);
        Run("frame");
        camera = Get<Transform>("Main Camera").position;
        Assert.Equal((30f, 8f), (camera.x, camera.y));
    }

    [Fact]
    public void CameraKeepsTheViewInsideTheLevel()
    {
        // With the player at (-12, -2.2), the camera is held at x ≈ -8.333 and y -1; at (10, 3) it
        // follows exactly.
        Run("click StartGame");
        Vector3 camera = Get<Transform>("Main Camera").position;
        Assert.Equal(-15f + 5f * 4 / 3, camera.x, 3);
        Assert.Equal(-1f, camera.y, 3);
        Assert.Equal(-10f, camera.z);
        Player.position = new Vector3(10f, 3f);
        Run("frame");
        camera = Get<Transform>("Main Camera").position;
        Assert.Equal(10f, camera.x, 3);
        Assert.Equal(3f, camera.y, 3);
    }
}
