/*
 * On start, makes the player immortal, turns off level input and plays the animation. EndThisState
 * undoes these and resumes movement.
 */
using UnityEngine;

public class StateJump : State {
	
	public override void StartState (State nextState)
	{
        _player.IsInmortal = true;
		BaseLevelManager.instance.EnableInput(false);
		PlayStateAnimation();
	}

	void EndThisState()
	{
		_player.IsInmortal = false;
		_player.TurboSpeed(false);
		BaseLevelManager.instance.EnableInput (true);
		_player.Move ();
	}
}
