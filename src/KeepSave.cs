/*
 * Keeps one instance alive across scene loads: later copies destroy themselves in Awake, and the
 * kept one plays or stops its AudioSource on the SoundEvent background-music events. On destroy it
 * copies the unlocked level and sound settings into SteamStorage and saves them. Destroyed
 * duplicates also reach OnDestroy, so they save as well.
 */
using UnityEngine;

public class KeepSave : MonoBehaviour
{
    public SteamCloudPrefs SteamStorage = new SteamCloudPrefs();
    private static KeepSave _instance;
    SoundEvent SoundEvent = new SoundEvent();

    public KeepSave KeepSaveinstance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
            SoundEvent.BgmOn += bgmon;
            SoundEvent.BgmOff += bgmoff;
            DontDestroyOnLoad(this.gameObject);

        }

    }

    public void bgmon()
    {

        GetComponent<AudioSource>().Play();

    }

    public void bgmoff()
    {

        GetComponent<AudioSource>().Stop();

    }

    public void OnDestroy()
    {
        SteamStorage.UnlockLevel = PlayerBoom.UnlockLevel;
        SteamStorage.Bgm = SoundSett.Bgm;
        SteamStorage.Sound = SoundSett.Sound;
    
        SaveLoadFile.Save(SteamStorage);
    }
}
