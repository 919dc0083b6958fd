/*
 * Plays the animation and moves the player to moveToPosition over timeToLerp seconds, then
 * switches to the state passed as next. A null next state only logs.
 */
using UnityEngine;

public class StateMoveTo : State {

    public Transform moveToPosition;
    public float timeToLerp = 2;

    public override void StartState(State nextState)
    {
        _nextState = nextState;
        PlayStateAnimation();
        LerpManager.Instance.CreateLerp(_player.gameObject, _player.transform.position, moveToPosition.transform.position, 
            timeToLerp, EndLerp, null, 0, false, LERP_TYPE.POSITION);
    }

    void EndLerp()
    {
        _player.stateManager.SetState(_nextState);
    }
}
