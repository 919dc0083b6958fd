/*
 * Starts the player at introPosFrom and eases it along curve to introPosTo over two seconds, then
 * calls the player's Move. With no target, Move is called at once. Leaving this state turns level
 * input back on.
 */
using UnityEngine;

public class StateIntro : State {
    public GameObject introPosFrom;
    public GameObject introPosTo;
    public AnimationCurve curve;

    public override void StartState(State nextState)
    {
        PlayStateAnimation();
        _player.transform.position = introPosFrom.transform.position;
        CreateLerp();
    }

    public void CreateLerp()
    {
        if(introPosTo != null)
        LerpManager.Instance.CreateLerp(_player.gameObject, introPosFrom.transform.position, introPosTo.transform.position, 2, LerpEnd, curve, 0, false, LERP_TYPE.POSITION);
        else
        {
            LerpEnd();
        }
    }

    void LerpEnd()
    {        
        _player.Move();
    }    

	public override void EndState ()
	{
		BaseLevelManager.instance.EnableInput(true);
	}
}
