/*
 * Checks the menu and level music players, each with two AudioSources that play one after the
 * other, the toggles that stop them, and the slider that sets their volume.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MusicTests : GameTest
{
    /// <summary>
    /// One flag per source in array order, so a test can see which track plays.
    /// </summary>
    static bool[] Playing(AudioSource[] sources)
    {
        return sources.Select(source => source.isPlaying).ToArray();
    }

    [Fact]
    public void TogglesShowAndSetTheMusicFlags()
    {
        AudioSource[] menu = Get<PlayAudioMenu>("MenuMusic").audioSource;
        Run("toggle MusicMenuToggle off");
        Assert.False(Data.musicMenu);
        Assert.Equal(new[] { false, false }, Playing(menu));
        Run("toggle MusicMenuToggle on");
        Assert.True(Data.musicMenu);
        Assert.Contains(true, Playing(menu));
        // With both toggles off no level track plays for 200 frames, and back in the menu the
        // toggles show the stored flags.
        Run("toggle MusicGameToggle off", "toggle MusicMenuToggle off", "click StartGame", "frame 200");
        Assert.False(Data.musicGame);
        Assert.Equal(new[] { false, false }, Playing(Get<PlayAudioGame>("GameMusic").audioSource));
        Run("key escape");
        Assert.False(Get<Toggle>("MusicGameToggle").isOn);
        Assert.False(Get<Toggle>("MusicMenuToggle").isOn);
    }

    [Fact]
    public void MenuTracksPlayInTurnAndWrapAtTheVolume()
    {
        AudioSource[] menu = Get<PlayAudioMenu>("MenuMusic").audioSource;
        Assert.Equal(new[] { true, false }, Playing(menu));
        // Within 200 frames the second menu track takes over at the slider's 0.3, and 120 frames
        // later the first plays again.
        Run("slider 0.3", "frame 200");
        Assert.Equal(new[] { false, true }, Playing(menu));
        Assert.Equal(0.3f, menu[1].volume);
        Run("frame 120");
        Assert.Equal(new[] { true, false }, Playing(menu));
    }

    [Fact]
    public void LevelTracksPlayInTurnAtTheVolume()
    {
        // A volume set in the menu carries into the level, where the first track starts at 0.25.
        Run("slider 0.25", "click StartGame");
        AudioSource[] game = Get<PlayAudioGame>("GameMusic").audioSource;
        Assert.Equal(new[] { true, false }, Playing(game));
        Assert.Equal(0.25f, game[0].volume);
        Run("frame 200");
        Assert.Equal(new[] { false, true }, Playing(game));
        Run("frame 120");
        Assert.Equal(new[] { true, false }, Playing(game));
    }
}
