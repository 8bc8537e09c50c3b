using UnityEngine;

/// <summary>
/// Plays the ParticleSystem found on the same object in Start.
/// </summary>
public class MyParticle : MonoBehaviour
{
    ParticleSystem particle;
    // Use this for initialization
    void Start()
    {
        particle = GetComponent<ParticleSystem >();
    }

    public void Play()
    {
        // Play does nothing when called before Start or when the object has no ParticleSystem.
        if(particle != null)
            particle.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
