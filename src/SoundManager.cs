/*
 * onclickplay puts MenuButtonClip on this object's AudioSource, then calls Play on the AudioBoom
 * built in Start, so an AudioSource must be present.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour
{
    private AudioBoom AudioBoom;
    public AudioClip MenuButtonClip;
    void Start()
    {
        AudioBoom = new AudioBoom(this.gameObject);
    }
    void Update()
    {
    }
    public void onclickplay()
    {
        GetComponent<AudioSource>().clip = MenuButtonClip;
        AudioBoom.Play();
    }
   
}
