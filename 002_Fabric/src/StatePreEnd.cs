/*
 * Plays the state animation on start; the base StartState call does nothing.
 */
using UnityEngine;

public class StatePreEnd : State {

    public override void StartState(State nextState)
    {
        base.StartState (nextState);
        PlayStateAnimation();
    }

}
