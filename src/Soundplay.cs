using UnityEngine;

public class Soundplay : MonoBehaviour
{
    private AudioBoom AudioBoom;
    // Use this for initialization

    private void Start()
    {
        AudioBoom = new AudioBoom(this.gameObject);
        AudioBoom.Play();
        Invoke("OnDestroy", 1.4f);
    }
    // Update is called once per frame
    void Update()
    {

    }
    void Awake()
    {

    }

    /// <summary>
    /// Also runs as a normal call through Invoke, which is what removes the object.
    /// </summary>
    void OnDestroy()
    {
        Destroy(this.gameObject);
    }
}
