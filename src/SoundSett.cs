/*
 * Holds the global sound-effect and music switches as static flags, keeps two button images in
 * step with them, and broadcasts each change through SoundEvent's static events. Because the flags
 * are static they outlast scene loads, and SteamCloud also sets them from saved data. Start
 * re-applies both flags, so a freshly loaded menu shows the right sprites and listeners hear the
 * current state. Each toggle handler flips one flag, swaps its sprite and raises the matching on
 * or off event.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSett : MonoBehaviour
{
    /// <summary>
    /// Both default to true and are shared by every instance, so changing them here affects every
    /// scene.
    /// </summary>
    public static bool Sound = true;
    public static bool Bgm = true;
    public GameObject Bgmobject;
    public GameObject Soundobject;
    public Sprite BgmOnsprite;
    public Sprite BgmOffsprite;
    public Sprite SoundOnsprite;
    public Sprite SoundOffsprite;
    // Use this for initialization
    void Start()
    {
     // Raises events as well as setting sprites, so subscribers in the new scene pick up the
     // stored state.
     SpriteChangeEvent();
    }
    void Update()
    {
    }
    /// <summary>
    /// Wired to the sound button: for example, Sound going from true to false shows SoundOffsprite
    /// and raises SoundOff.
    /// </summary>
    public void OnSoundButtonDown()
    {
        Sound = !Sound;
        // SoundEvent holds no instance state; a new instance only gives access to the static
        // events.
        SoundEvent soundEvent = new SoundEvent();
        if (Sound)
        {
            Soundobject.GetComponent<Image>().sprite = SoundOnsprite;
            soundEvent.soundon();
            return;
        }
        if (Sound == false)
        {
            Soundobject.GetComponent<Image>().sprite = SoundOffsprite;
            soundEvent.soundoff();
            return;
        }
    }
    public void OnBgmButtonDown()
    {
        Bgm = !Bgm;
        SoundEvent soundEvent = new SoundEvent();
        if (Bgm)
        {
            Bgmobject.GetComponent<Image>().sprite = BgmOnsprite;
            soundEvent.bgmon();
            return;
        }
        if (Bgm == false)
        {
            Bgmobject.GetComponent<Image>().sprite = BgmOffsprite;
            soundEvent.bgmoff();
            return;
        }
    }
    /// <summary>
    /// Refreshes only the two images and, unlike SpriteChangeEvent, raises no events.
    /// </summary>
    public void SpriteChange()
    {
        if (Sound)
        {
            Soundobject.GetComponent<Image>().sprite = SoundOnsprite;
        }
        if (!Sound)
        {
            Soundobject.GetComponent<Image>().sprite = SoundOffsprite;
        }
        if (Bgm)
        {
            Bgmobject.GetComponent<Image>().sprite = BgmOnsprite;
        }
        if (!Bgm)
        {
            Bgmobject.GetComponent<Image>().sprite = BgmOffsprite;
        }

    }
    public void SpriteChangeEvent()
    {
        SoundEvent soundEvent = new SoundEvent();
        if (Sound)
        {
            Soundobject.GetComponent<Image>().sprite = SoundOnsprite;
            soundEvent.soundon();
        }
        if (!Sound)
        {
            Soundobject.GetComponent<Image>().sprite = SoundOffsprite;
            soundEvent.soundoff();
        }
        if (Bgm)
        {
            Bgmobject.GetComponent<Image>().sprite = BgmOnsprite;
            soundEvent.bgmon();
        }
        if (!Bgm)
        {
            Bgmobject.GetComponent<Image>().sprite = BgmOffsprite;
            soundEvent.bgmoff();
        }

    }
}
public delegate void OnSoundEvent();
/// <summary>
/// The events are static, so any instance fires to every subscriber. The null checks skip raising
/// an event that has no subscribers, which would otherwise throw.
/// </summary>
public class SoundEvent
{
    public static event OnSoundEvent SoundOn;
    public static event OnSoundEvent SoundOff;
    public static event OnSoundEvent BgmOn;
    public static event OnSoundEvent BgmOff;
    public void soundon()
    {
        if (SoundOn != null)
        {
            SoundOn();
        }
    }
    public void soundoff()
    {
        if (SoundOff != null)
        {
            SoundOff();
        }
    }
    public void bgmon()
    {
        if (BgmOn != null)
        {
            BgmOn();
        }
    }
    public void bgmoff()
    {
        if (BgmOff != null)
        {
            BgmOff();
        }
    }
}
