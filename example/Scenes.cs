using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the project's scene files and prefabs hold, built in code: each scene is built when it
/// loads, with blank sprites and silent clips.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The character that the view shows for a piece, by its prefab's name.
    /// </summary>
    public static readonly Dictionary<string, char> Chars = new Dictionary<string, char>();

    public static void Register()
    {
        Assets();
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.buildIndex);
    }

    static void Build(int index)
    {
        switch (index)
        {
            case 0:
                Menu();
                break;
            case 1:
                LevelSelect();
                break;
            case 2:
                BombLevel();
                break;
            case 3:
                End();
                break;
            case 4:
                SwitchPuzzle();
                break;
            case 5:
                PushPuzzle();
                break;
        }
    }

    static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static GameObject Make(string name, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        return g;
    }

    /// <summary>
    /// A UI button with an image, its clicks wired as a scene file wires them.
    /// </summary>
    static GameObject MakeButton(string name, params UnityAction[] clicks)
    {
        GameObject g = Make(name);
        g.AddComponent<Image>();
        Button button = g.AddComponent<Button>();
        foreach (UnityAction click in clicks)
        {
            button.onClick.AddListener(click);
        }
        return g;
    }

    static void Camera()
    {
        GameObject g = Make("Main Camera");
        g.tag = "MainCamera";
        g.AddComponent<Camera>();
        g.AddComponent<MainCameraAdjust>();
    }

    static void Fade()
    {
        GameObject g = Make("Fade");
        g.AddComponent<Image>();
        g.AddComponent<SceneFadeInAndOut>();
    }

    static UIManager Ui()
    {
        return Make("UIManager").AddComponent<UIManager>();
    }

    static void Menu()
    {
        Camera();
        Fade();
        Make("SteamCloud").AddComponent<SteamCloud>();
        GameObject keep = Make("KeepSave");
        AudioSource music = keep.AddComponent<AudioSource>();
        music.clip = Clip("Music");
        music.Play();
        keep.AddComponent<KeepSave>();
        UIManager ui = Ui();
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.MenuButtonClip = Clip("Click");
        SoundSett settings = Make("SoundSett").AddComponent<SoundSett>();
        settings.SoundOnsprite = Sprite("SoundOn");
        settings.SoundOffsprite = Sprite("SoundOff");
        settings.BgmOnsprite = Sprite("MusicOn");
        settings.BgmOffsprite = Sprite("MusicOff");
        MakeButton("Start", () => ui.LoadScene(1), soundManager.onclickplay);
        MakeButton("Exit", ui.ExitGame);
        settings.Soundobject = MakeButton("Sound", settings.OnSoundButtonDown);
        settings.Bgmobject = MakeButton("Music", settings.OnBgmButtonDown);
    }

    /// <summary>
    /// A level button as its prefab stands: a Button with a "Text" label and a "type" lock image.
    /// </summary>
    static GameObject LevelButton(string name)
    {
        GameObject button = Engine.Asset(name);
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        Make("Text", button.transform).AddComponent<Text>();
        Make("type", button.transform).AddComponent<Image>().sprite = Sprite("Lock");
        return button;
    }

    static GameObject Scrollbar(string name)
    {
        GameObject g = Make(name);
        g.AddComponent<Scrollbar>();
        g.AddComponent<Scroll>();
        return g;
    }

    static void LevelSelect()
    {
        Camera();
        Fade();
        UIManager ui = Ui();
        LevelChoice levels = Make("LevelChoice").AddComponent<LevelChoice>();
        levels.LevelTotal = PlayerBoom.MaxLevelGrade;
        levels.SampleButton = LevelButton("SampleButton");
        levels.Parent = Make("Levels");
        levels.Scrollbar = Scrollbar("LevelScrollbar");
        BagChoice bag = Make("BagChoice").AddComponent<BagChoice>();
        bag.ItemUI = LevelButton("ItemUI");
        bag.ItemUI.AddComponent<Grade>().Level = 1;
        bag.ItemNumber = 3;
        bag.Parent = Make("Bag");
        bag.Scrollbar = Scrollbar("BagScrollbar");
        MakeButton("Back", () => ui.LoadScene(0));
    }

    static void End()
    {
        Camera();
        Fade();
        UIManager ui = Ui();
        MakeButton("Back", () => ui.LoadScene(0));
    }
}
