/*
 * Restarts or stops one particle system; PlayParticle stops it first so that a running effect
 * begins again from the start.
 */
using UnityEngine;

public class BossParticle : MonoBehaviour
{
	public ParticleSystem myParticle;
	
	public void PlayParticle()
	{
		myParticle.Stop ();
		myParticle.Play ();
	}

	public void StopParticle()
	{
		myParticle.Stop();
	}
}
