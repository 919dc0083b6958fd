/*
 * Decoration sprite that, while active, slides left from a start point one sprite width beyond the
 * right screen edge. ActivateDeco resets it to that start point whether it is turning on or off,
 * which is how the pool parks it.
 */
using UnityEngine;

public class DecorationBG : MonoBehaviour {

	protected bool _isActive;

	public float normalizedSpeed;
	public float tileSizeX;

	protected float _amount;

	protected Vector3 startPosition;

	public DecorationBG() { }

	// Use this for initialization
	public virtual void Initialize (float rightCorner) {

		tileSizeX = GetBoundsForTiledSizeX();
		startPosition = new Vector3(rightCorner + tileSizeX, transform.position.y, transform.position.z);

	}

	public virtual float GetBoundsForTiledSizeX() {

		return gameObject.GetComponent<SpriteRenderer>().bounds.size.x;
	}

	public virtual void MoveBackground(float amount) {
		if(_isActive) {

			_amount += (amount * normalizedSpeed);

			// The position is rebuilt from the start point each frame; for example, an amount of
			// 0.1 at a speed of 0.5 adds 0.05 to the offset.
			transform.position = startPosition + (Vector3.left * _amount);
		}
	}

	public virtual void ActivateDeco(bool b) {

		_amount = 0;
		transform.position = startPosition;
		_isActive = b;
	}

	public virtual float GetSizeX() {

		return tileSizeX;
	}

	public virtual void OnPause() {}

	public virtual void OnResume() {}

}
