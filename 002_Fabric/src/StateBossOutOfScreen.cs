/*
 * Plays the animation and moves the boss toward outOfScreen. Once the curve input reaches 1, it
 * switches to the state passed to StartState.
 */
using UnityEngine;

public class StateBossOutOfScreen : State {

    public Transform outOfScreen;
    public AnimationCurve curve;
    public float lerpSpeed = 0.5f;

    private float _speed;

    protected override void Initialize ()
    {
        
    }

    public override void StartState (State nextState)
    {
        _speed = 0;
        PlayStateAnimation();
        _nextState = nextState;

    }

    public override void UpdateState ()
    {
        // With lerpSpeed 0.5 the input reaches 1 after two seconds. If no next state was given,
        // the boss simply stays where it is.
        _speed += Time.deltaTime * lerpSpeed;
        _player.transform.position = Vector3.Lerp(_player.transform.position, outOfScreen.transform.position, curve.Evaluate(_speed));

        if(_speed >= 1)
        {
            if(_nextState != null)
            {
                _player.stateManager.SetState(_nextState);
            }
        }
    }
}
