/*
 * On start, keeps any StateEndingData and plays the state animation. CreateFinalLerp, called
 * separately, plays FinalJump and moves the player to positionTo over two seconds, then invokes
 * the data's callback if data was given.
 */
using UnityEngine;

public class StateDesertEnding : State {

    public Transform positionTo;
    public AnimationCurve curve;

    private StateEndingData _data;

    public override void StartState (object data)
	{
        if (data != null)
        {
            _data = (StateEndingData)data;
        }
		PlayStateAnimation ();
	}

	public void CreateFinalLerp()
	{
        _player.animationManager.PlayAnimation("FinalJump", 1);
        LerpManager.Instance.CreateLerp(_player.gameObject, _player.transform.position, positionTo.transform.position, 2, _data != null ? _data.callback : null, null, 0, false, LERP_TYPE.POSITION);
	}
}
