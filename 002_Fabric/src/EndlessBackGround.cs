/*
 * Looping background layer that moves left by its accumulated distance modulo the sprite width, so
 * it snaps back after each full tile.
 */
using UnityEngine;

public class EndlessBackGround : MonoBehaviour {

	public float normalizedSpeed;
  public float tileSizeX;

  protected float _amount;
	protected float _newPosition;

	protected Vector3 startPosition;

  // Use this for initialization
  public virtual void Initialize() {

        startPosition = transform.position;
        tileSizeX = gameObject.GetComponent<SpriteRenderer>().bounds.size.x;
        _amount = 0;
    }
	
	public virtual void MoveBackground(float amount) {

        _amount += (amount * normalizedSpeed);

        // For example, a width of 10 and an accumulated distance of 23 give an offset of 3.
        _newPosition = Mathf.Repeat(_amount, tileSizeX);

        transform.position = startPosition + (Vector3.left * _newPosition);
	}

	public virtual void ActivateDeco(bool b){}

	public virtual float GetSizeX(){

		return tileSizeX;
	}

}
