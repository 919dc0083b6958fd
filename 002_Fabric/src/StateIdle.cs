/*
 * Plays the state animation on start; ending does nothing.
 */
using UnityEngine;

public class StateIdle : State {

	public override void StartState (State nextState)
	{
		PlayStateAnimation();
	}

	public override void EndState ()
	{
	}
}
