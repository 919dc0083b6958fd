/*
 * Plays the state animation and starts a one-second position lerp of the boss to toPosition, with
 * no completion callback.
 */
using UnityEngine;

public class StateBossWaiting : State {
	
	public Transform toPosition;
	
	public override void StartState (State nextState)
	{
		base.StartState (nextState);
		PlayStateAnimation();
		CreateLerp();
	}

	public void CreateLerp()
	{
		LerpManager.Instance.CreateLerp(_player.gameObject, _player.transform.position, toPosition.transform.position, 1, null, null, 0, false, LERP_TYPE.POSITION);
	}
}
