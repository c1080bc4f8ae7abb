/*
 * Tests the menu's sound and music buttons, the lasting KeepSave object and the camera fit, and in
 * LevelSelectTests the level select, scene 1. Icon and Playing read an Image's sprite name and an
 * AudioSource's isPlaying on the first object Play.Find matches by name. Settings sit in static
 * SoundSett members, so tests check those beside the icons, sources and save file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    static string Icon(string button)
    {
        return Play.Find<Image>(button).sprite.name;
    }

    static bool Playing(string name)
    {
        return Play.Find<AudioSource>(name).isPlaying;
    }

    [Fact]
    public void TheSoundButtonFlipsTheSettingAndSilencesTheClick()
    {
        Play.Start(0);
        // Sound off silences the SoundManager click on Start, while a fresh start with sound on
        // plays it.
        Play.Run("click Sound");
        Assert.False(SoundSett.Sound);
        Assert.Equal("SoundOff", Icon("Sound"));
        Play.Run("click Start");
        Assert.False(Playing("SoundManager"));
        Play.Start(0);
        Play.Run("click Start");
        Assert.True(Playing("SoundManager"));
    }

    [Fact]
    public void TheMusicButtonStopsAndStartsTheMusic()
    {
        Play.Start(0);
        Play.Run("click Music");
        Assert.False(SoundSett.Bgm);
        Assert.Equal("MusicOff", Icon("Music"));
        Assert.False(Playing("KeepSave"));
        Play.Run("click Music");
        Assert.Equal("MusicOn", Icon("Music"));
        Assert.True(Playing("KeepSave"));
    }

    [Fact]
    public void TheIconsShowTheStoredSettingsAtStart()
    {
        // Game.Start runs without Play.Start, so the icons must follow SoundSett as it was set
        // beforehand.
        Play.Defaults();
        SoundSett.Sound = false;
        Game.Start(0);
        Assert.Equal("SoundOff", Icon("Sound"));
        Assert.Equal("MusicOn", Icon("Music"));
    }

    [Fact]
    public void OnlyTheFirstKeepSaveLivesThroughSceneLoadsAndTheMenuKeepsTheSettings()
    {
        Play.Start(0);
        // Quit and start again in the same folder; after scene 1 and back to scene 0, exactly one
        // KeepSave exists, it is the first instance, and the changed settings are kept.
        Game.Quit();
        Game.Start(0);
        KeepSave first = Play.Find<KeepSave>();
        Play.Run("click Sound", "click Music", "click Start", "wait 0.3");
        Assert.Equal(1, Play.Scene);
        Assert.True(first != null);
        Play.Run("click Back", "wait 0.3");
        Assert.Equal(0, Play.Scene);
        Assert.Same(first, Engine.Objects.Select(g => g.GetComponent<KeepSave>()).Single(k => k != null));
        Assert.Equal("SoundOff", Icon("Sound"));
        Assert.Equal("MusicOff", Icon("Music"));
        Assert.False(SoundSett.Sound);
        Assert.False(Playing("KeepSave"));
        Assert.Contains("\"Bgm\":false,\"Sound\":false", File.ReadAllText(Play.SaveFile));
    }

    [Fact]
    public void TheCameraWidensOnANarrowScreenOnly()
    {
        Play.Start(0);
        // A 1080 by 1920 screen gives a size of 5.69 to two decimals; a 1920 by 1080 screen keeps
        // 5.
        Assert.Equal(5.69f, Play.Find<Camera>().orthographicSize, 2);
        Play.Defaults();
        Screen.width = 1920;
        Screen.height = 1080;
        Game.Start(0);
        Assert.Equal(5f, Play.Find<Camera>().orthographicSize);
    }
}

public class LevelSelectTests
{
    [Fact]
    public void OpenLevelsShowTheirNumberAndLoadTheBombLevel()
    {
        // With UnlockLevel 2 and one frame run, the third of 30 entries shows "3" with its type
        // child hidden, and the fourth shows no text with type shown; clicking Level4 stays in
        // scene 1, while Level3 sets LevelGrade 3 and loads scene 2.
        Play.Defaults();
        PlayerBoom.UnlockLevel = 2;
        Game.Start(1);
        Engine.Frame();
        Transform levels = Play.Find<Transform>("Levels");
        Assert.Equal(30, levels.Cast<Transform>().Count());
        Assert.Equal("3", levels.Cast<Transform>().ElementAt(2).Find("Text").GetComponent<Text>().text);
        Assert.False(levels.Cast<Transform>().ElementAt(2).Find("type").gameObject.activeSelf);
        Assert.Null(levels.Cast<Transform>().ElementAt(3).Find("Text").GetComponent<Text>().text);
        Assert.True(levels.Cast<Transform>().ElementAt(3).Find("type").gameObject.activeSelf);
        Assert.Equal(1, Play.Find<Scrollbar>("LevelScrollbar").value);
        Play.Run("click Level4");
        Assert.Equal(1, Play.Scene);
        Play.Run("click Level3");
        Assert.Equal(3, PlayerBoom.LevelGrade);
        Assert.Equal(2, Play.Scene);
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        Play.Start(1);
        Play.Run("click Back", "wait 0.3");
        Assert.Equal(0, Play.Scene);
    }

    [Fact]
    public void TheBagSpawnsItsItemsAndEachLoadsItsLevel()
    {
        // With level 5 the bag holds three items, and clicking an ItemUI clone sets LevelGrade 1
        // and loads scene 2.
        Play.Start(1, level: 5);
        Transform bag = Play.Find<Transform>("Bag");
        Assert.Equal(3, bag.Cast<Transform>().Count());
        Assert.Equal(1, Play.Find<Scrollbar>("BagScrollbar").value);
        Play.Run("click ItemUI(Clone)");
        Assert.Equal(1, PlayerBoom.LevelGrade);
        Assert.Equal(2, Play.Scene);
    }
}
