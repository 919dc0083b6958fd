/*
 * Plays the assigned particle system whenever PlayParticle is called.
 */
using UnityEngine;

public class ParticleEvent : MonoBehaviour
{
    public ParticleSystem pSystem;

    public void PlayParticle()
    {
        pSystem.Play();
    }
}
