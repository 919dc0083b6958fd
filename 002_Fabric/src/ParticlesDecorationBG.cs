/*
 * A background decoration made from the particle system on the same object. Activating it resets
 * the position and scroll amount and restarts the particles from empty; deactivating stops and
 * clears them. Its width counts as twice the tile size.
 */
using UnityEngine;

public class ParticlesDecorationBG : DecorationBG {

	public ParticleSystem _particle;
	
	// Use this for initialization
	public override void Initialize (float rightCorner) 
	{	
		// This replaces any inspector reference with the component on this object.
		_particle = gameObject.GetComponent<ParticleSystem>();
		
		_particle.Clear();
		
		base.Initialize(rightCorner);
	}
	

	public override void ActivateDeco (bool b)
	{
		if(b)
		{
			_particle.Stop();
			_particle.Clear();
			_particle.Play();
		}
		else
		{
			_particle.Stop();
			_particle.Clear();
		}
		
		_amount = 0;
		transform.position = startPosition;
		_isActive = b;
	}
	

	public override float GetBoundsForTiledSizeX()
	{
		return 6;
	}
	
	
	public override float GetSizeX()
	{
		return tileSizeX * 2;
	}

	public override void OnPause()
	{
		_particle.Pause();
	}
	
	public override void OnResume()
	{
		_particle.Play();
	}
}
