/*
 * Places the player at initPosition, plays the animation, and moves the player to toPosition over
 * timeToLerp seconds. It then switches to the given next state, or switches at once if toPosition
 * is unset.
 */
using UnityEngine;

public class StateInitialize : State {

	public Transform initPosition;
	public Transform toPosition;
	public float timeToLerp = 4;

	protected override void Initialize ()
	{

	}

	public override void StartState (State nextState)
	{
		_nextState = nextState;
		_player.transform.position = initPosition.position;
		
		PlayStateAnimation();

		if(toPosition != null)
		{
			LerpManager.Instance.CreateLerp(_player.gameObject, initPosition.transform.position, toPosition.transform.position, timeToLerp, ChangeState, null, 0, false, LERP_TYPE.POSITION);
		}
		else {
			ChangeState();
		}
	}

	void ChangeState()
	{
		// A null next state leaves this state current.
		if(_nextState != null)
			_player.stateManager.SetState(_nextState);
	}
}
