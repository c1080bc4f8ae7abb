/*
 * Tests the menu, scene 0, and the save file. Fades are read as the alpha of the SceneFadeInAndOut
 * image, and each step is checked just before and just after it is due.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static float Fade
    {
        get { return Play.Find<SceneFadeInAndOut>().GetComponent<Image>().color.a; }
    }

    [Fact]
    public void StartFadesToBlackThenLoadsTheLevelSelect()
    {
        Play.Start(0);
        // The fade starts above 0.8 and is clear by 0.2 s; after Start it is fully black at 0.2 s,
        // but scene 1 loads only by 0.26 s.
        Assert.True(Fade > 0.8f);
        Play.Run("wait 0.2");
        Assert.Equal(0, Fade);
        Play.Run("click Start", "wait 0.2");
        Assert.Equal(1, Fade);
        Assert.Equal(0, Play.Scene);
        Play.Run("wait 0.06");
        Assert.Equal(1, Play.Scene);
    }

    [Fact]
    public void ExitFadesAndQuitsTheGame()
    {
        Play.Start(0);
        // Exit keeps the engine running at 0.2 s with the screen black and stops it by 0.3 s.
        Play.Run("click Exit", "wait 0.2");
        Assert.True(Engine.Running);
        Assert.Equal(1, Fade);
        Play.Run("wait 0.1");
        Assert.False(Engine.Running);
    }

    [Fact]
    public void RestSceneLoadsTheBombLevelAtOnce()
    {
        Play.Start(3);
        Play.Find<UIManager>().RestScene();
        Engine.Frame();
        Assert.Equal(2, Play.Scene);
    }

    [Fact]
    public void QuittingSavesTheSettingsAndTheNextStartLoadsThem()
    {
        Play.Start(0);
        PlayerBoom.UnlockLevel = 7;
        Play.Run("click Sound", "click Music");
        // Quit writes the JSON in exactly this order; Defaults keeps the same save folder, so the
        // next Game.Start reads it back.
        Game.Quit();
        Assert.Equal("{\"UnlockLevel\":7,\"Bgm\":false,\"Sound\":false}", File.ReadAllText(Play.SaveFile));
        Play.Defaults();
        Game.Start(0);
        Assert.Equal(7, PlayerBoom.UnlockLevel);
        Assert.Equal(7, PlayerBoom._UnlockLevel);
        Assert.False(SoundSett.Bgm);
        Assert.False(SoundSett.Sound);
        Assert.False(Play.Find<AudioSource>("KeepSave").isPlaying);
    }

    [Fact]
    public void AMissingSaveFileIsLoggedAndTheDefaultsStay()
    {
        string log = Play.Logged(() => Play.Start(0));
        Assert.Contains("Error: File not found.", log);
        Assert.Equal(1, PlayerBoom.UnlockLevel);
        Assert.True(SoundSett.Sound);
    }

    [Fact]
    public void AMalformedSaveFileLoadsAsNothing()
    {
        Play.Start(3);
        // A cut-off JSON gives null from Load, and the start keeps the defaults set by Play.Start.
        File.WriteAllText(Play.SaveFile, "{\"UnlockLevel\":9,");
        Assert.Null(SaveLoadFile.Load());
        Game.Start(0);
        Assert.Equal(1, PlayerBoom.UnlockLevel);
        Assert.True(SoundSett.Bgm);
    }
}
