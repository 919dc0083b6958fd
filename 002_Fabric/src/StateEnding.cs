/*
 * On start, keeps any StateEndingData passed in and moves the player to positionTo over two
 * seconds. If data was given, its callback runs when the lerp ends.
 */
using UnityEngine;

public class StateEnding : State {
    
	public Transform positionTo;
	public AnimationCurve curve;
	
	private StateEndingData _data;

	public override void StartState (object data)
	{
        // A null argument keeps the data from an earlier start.
        if(data != null)
        {
            _data = (StateEndingData)data;
        }

		CreateLerp ();
	}

	void CreateLerp()
	{
        	
		LerpManager.Instance.CreateLerp(_player.gameObject, _player.transform.position, positionTo.transform.position, 2, _data != null ? _data.callback : null, null, 0, false, LERP_TYPE.POSITION);
	}
}
