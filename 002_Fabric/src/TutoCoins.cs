/*
 * A strip of tutorial coins that waits just past the right screen edge and scrolls left while
 * active. Initialize places it and resets every coin. Activating it returns it to the start, and
 * MoveBackground then advances it by amount times normalizedSpeed.
 */
using UnityEngine;

public class TutoCoins : MonoBehaviour
{
	protected bool _isActive = false;
	
	public float normalizedSpeed;
	
	
	public float tileSizeX;
	
	protected float _amount;
	protected Vector3 startPosition;
	
	public SpriteRenderer coinRef;
	
	public Coin[] coins;
	
	public virtual void Initialize (float rightCorner)
	{	
		tileSizeX = GetBoundsForTiledSizeX();
		
		// The strip starts one tile beyond the right corner; for example, corner 8 and tile 12
		// give x = 20.
		startPosition = new Vector3 (rightCorner + tileSizeX, transform.position.y, transform.position.z);
		
		transform.position = startPosition;

		foreach(Coin coin in coins)
		{
			coin.Init();
			coin.Reset();
		}
	}

	
	public virtual float GetBoundsForTiledSizeX()
	{
		// The tile width is ten widths of the reference coin sprite.
		return coinRef.bounds.size.x * 10;
	}


	public virtual void MoveBackground(float amount)
	{
		if(_isActive)
		{
			_amount += amount * normalizedSpeed;
			transform.position = startPosition + Vector3.left * _amount;
		}
	}

	public virtual void ActivateDeco(bool b)
	{	
		// Both activating and deactivating return the strip to its start.
		_amount = 0;
		transform.position = startPosition;
		
		_isActive = b;
	}
	
	public virtual float GetSizeX()
	{
		return tileSizeX;
	}

	public virtual void OnPause()
	{
		
	}
	
	public virtual void OnResume()
	{
		
	}
}
