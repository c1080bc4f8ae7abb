/*
 * Destroys its GameObject once every particle system on it and on its children has stopped.
 */
using UnityEngine;

public class ParticleAutoDestruction : MonoBehaviour
{
    ParticleSystem[] particleSystems;
    void Start()
    {
        particleSystems = GetComponentsInChildren<ParticleSystem>();
    }
    void Update()
    {
        // If no particle systems were found, this stays true and the object is destroyed on its
        // first Update.
        bool Particlestop = true;
        foreach (ParticleSystem i in particleSystems)
        {
            if (!i.isStopped)
            {
                Particlestop = false;
            }
        }
        if (Particlestop)
        {
            Destroy(this.gameObject);
        }
    }
}
