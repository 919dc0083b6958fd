/*
 * When started, attaches the boss to endingPos at zero local offset and plays the state animation.
 */
using UnityEngine;

public class StateBossEnding : State {
	
	public Transform endingPos;
	public Transform outOfScreen;
	public AnimationCurve curve;

	private Vector3 _actualPos;

	public override void StartState (State nextState)
	{
		Parent();
	}

	void Parent()
	{		
		_player.transform.SetParent(endingPos);
		_player.transform.localPosition = Vector3.zero;

		PlayStateAnimation();
	}
}
