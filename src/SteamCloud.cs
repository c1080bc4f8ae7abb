/*
 * Restores saved progress and audio settings at startup from a JSON file in the persistent data
 * folder. SaveLoadFile writes and reads a SteamCloudPrefs record. SteamCloud.Start copies a loaded
 * record into PlayerBoom's unlock-level fields and SoundSett's static flags, and leaves them
 * untouched when no readable save exists.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SteamCloud : MonoBehaviour
{
    public SteamCloudPrefs SteamStorage = new SteamCloudPrefs();
    
    // Use this for initialization
    void Start()
    {
        // Load returns null when the file is missing or malformed, so in that case the current
        // values stay.
        if (SaveLoadFile.Load() != null)
        {
            SteamStorage = SaveLoadFile.Load();
             PlayerBoom._UnlockLevel = SteamStorage.UnlockLevel;
             PlayerBoom.UnlockLevel = PlayerBoom._UnlockLevel;
             SoundSett.Bgm = SteamStorage.Bgm;
             SoundSett.Sound= SteamStorage.Sound;
        }
        print(Application.persistentDataPath);


    }

    // Update is called once per frame
    void Update()
    {
      
    }
}

[System.Serializable]
public class SteamCloudPrefs
{
    public int UnlockLevel;
    public bool Bgm;
    public bool Sound;
}
public static class SaveLoadFile
{
    /// <summary>
    /// The leading slash supplies the path separator after persistentDataPath.
    /// </summary>
    const string FileName = "/SteamCloud_Murk.sav";
    public static void Save(SteamCloudPrefs steamCloudPrefs)
    {
        // Serializes the record's public fields and replaces the whole file on each call.
        System.IO.File.WriteAllText(Application.persistentDataPath + FileName, JsonUtility.ToJson(steamCloudPrefs));
    }

    public static SteamCloudPrefs Load()
    {
        if (System.IO.File.Exists(Application.persistentDataPath + FileName))
        {
            string json = System.IO.File.ReadAllText(Application.persistentDataPath + FileName);
            SteamCloudPrefs save = null;
            try
            {
                // Malformed JSON throws ArgumentException, which is caught so that Load returns
                // null instead.
                save = JsonUtility.FromJson<SteamCloudPrefs>(json);
            }
            catch (System.ArgumentException)
            {
                save = null;
            }
            return save;
        }
        else
        {
            Debug.LogError("File not found.");
            return null;
        }
    }
}
