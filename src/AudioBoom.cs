/*
 * Wraps the AudioSource found on a given GameObject and plays it only while the global
 * SoundSett.Sound switch is on.
 */
using UnityEngine;


public class AudioBoom
{
    public AudioClip AudioClip;
    public AudioSource AudioSource;
    public GameObject thisGameobject;
    public AudioBoom(GameObject Object)
    {
        this.thisGameobject = Object;
        this.AudioSource = this.thisGameobject.GetComponent<AudioSource>();
    }

    public void Play()
    {
        if (SoundSett.Sound == true)
        {
            this.AudioSource.Play();

        }
    }
}
