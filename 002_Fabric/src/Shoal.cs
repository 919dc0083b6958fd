/*
 * A background group of fish that scrolls left as one. It initialises each fish with a multiplier
 * of 2 and sizes itself from the first fish. It forwards activation, pause and resume to every
 * fish.
 */
using UnityEngine;

public class Shoal : DecorationBG
{
	private const int SHOAL_MULTIPLIER = 2;

	public Fish[] fish;
	
	public override void Initialize (float rightCorner)
	{
		foreach(Fish f in fish)
		{
			f.Initialize(SHOAL_MULTIPLIER);
		}
		base.Initialize (rightCorner);
	}
	
	public override float GetBoundsForTiledSizeX()
	{
		// This needs at least one fish; the width is twice the first fish's size.
		return fish [0].GetSizeX() * 2;
	}
	
	public override void MoveBackground (float amount)
	{
		if(_isActive)
		{
			_amount += amount;	
			transform.position = startPosition + Vector3.left * _amount;
		}
	}

	public override void ActivateDeco (bool b)
	{
		foreach(Fish f in fish)
			f.Swimming(b);

		base.ActivateDeco (b);
	}

	public override void OnPause()
	{
		foreach(Fish f in fish)
			f.OnPause();
	}
	
	public override void OnResume()
	{
		foreach(Fish f in fish)
			f.OnResume();
	}
}
