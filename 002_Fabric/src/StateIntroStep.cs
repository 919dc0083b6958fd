/*
 * Moves the player from introPosFrom to introPosTo over timeToLerp seconds using curve. It then
 * optionally switches to StateIdle and invokes the callback in the IntroStepData given at start.
 */
using UnityEngine;

public class StateIntroStep : State {

    public bool allowNextState;
    public GameObject introPosFrom;
    public GameObject introPosTo;
    public AnimationCurve curve;
    public float timeToLerp = 2;

    private IntroStepData _data;

    public override void StartState(object data)
    {
        // data must be an IntroStepData with a callback, because LerpEnd invokes it without a null
        // check.
        _data = (IntroStepData)data;
        _player.transform.position = introPosFrom.transform.position;
        CreateLerp();
    }

    public void CreateLerp()
    {
        PlayStateAnimation();
        LerpManager.Instance.CreateLerp(_player.gameObject, introPosFrom.transform.position, introPosTo.transform.position, timeToLerp, LerpEnd, curve, 0, false, LERP_TYPE.POSITION);
    }

    void LerpEnd()
    {
        if(allowNextState)
        _player.stateManager.SetState<StateIdle>();

        _data.callback.Invoke();
    }

    public override void EndState()
    {

    }
}
