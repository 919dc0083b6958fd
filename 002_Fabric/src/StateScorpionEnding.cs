/*
 * Takes the falling-rocks obstacle as start data, plays the animation, and parents the player to
 * parent while lerping it to the parent's position over lerpDuration. Step2 notifies the level
 * manager and readies the rocks if they were given. Step3 is an empty hook.
 */
using UnityEngine;

public class StateScorpionEnding : State {   
    
	protected BaseObstacle fallingRocks;	
	public GameObject parent;

    protected MyLerp _lerp;

    public float lerpDuration = 2;

	public override void StartState (object data)
	{        
        fallingRocks = (BaseObstacle)data;
		CreateLerp ();
	}

	public void CreateLerp()
	{        
        PlayStateAnimation();

		_player.transform.SetParent (parent.transform);		
		// The lerp handle is kept in _lerp, which is protected so subclasses can reach it.
		_lerp = LerpManager.Instance.CreateLerp (_player.gameObject, _player.transform.position, parent.transform.position, lerpDuration, null, null, 0, false, LERP_TYPE.POSITION); 

	}

    public override void UpdateState ()
    {
        base.UpdateState ();
    }

	public virtual void Step2()
	{
        BaseLevelManager.instance.SpecialBehaviourOnSetupDone();

        if(fallingRocks != null)
        {
            fallingRocks.Ready();
        }        
	}

	public virtual void Step3()
	{
				
	}
}
