/*
 * A Movement that, after the base start, moves the player to position over two seconds.
 */
using UnityEngine;

public class StateMovingOnPosition : Movement {
	
	public Transform position;

	public override void StartMovement ()
	{
		base.StartMovement ();
		LerpManager.Instance.CreateLerp(_player.gameObject, _player.transform.position, position.transform.position, 2, null, null, 0, false, LERP_TYPE.POSITION);		
	}
}
