/*
 * Plays GoingLeft or GoingRight depending on the player's z relative to positionTo, moves the
 * player there over lerpDuration seconds, then calls the player's Break.
 */
using UnityEngine;

public class StatePreEndWithLerp : StatePreEnd {
	
	public Transform positionTo;
	public AnimationCurve curve;
    public float lerpDuration = 2;

    private StateEndingData _data;

    public override void StartState(State nextState)
    {
        // For example, a player z of 2 and a target z of 5 gives GoingLeft; an equal z gives
        // GoingRight.
        if(_player.transform.position.z < positionTo.transform.position.z)
        {
            PlayStateAnimation("GoingLeft");
        }
        else {
            PlayStateAnimation("GoingRight");
        }
        CreateLerp();
    }

    void CreateLerp()
    {
        LerpManager.Instance.CreateLerp(_player.gameObject, _player.transform.position, positionTo.transform.position, 
            lerpDuration, OnLerpEnd, null, 0, false, LERP_TYPE.POSITION);
    }

    void OnLerpEnd()
    {
        _player.Break();
    }
}
