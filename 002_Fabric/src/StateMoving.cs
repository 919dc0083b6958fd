/*
 * Hands the player's movement to an optional Movement component. It initializes the component with
 * the player, starts it from either start overload, updates it each frame and ends it when the
 * state ends.
 */
using UnityEngine;

public class StateMoving : State {
 
    public Movement movement;

    protected override void Initialize ()
    {
        if(movement != null)
        {
            movement.Initialize(_player);
        }
    }

    /// <summary>
    /// This overload plays the given animation name instead of animationName.
    /// </summary>
    public override void StartStateWitAnimationString (string _animationName)
    {
        PlayStateAnimation(_animationName);
        if(movement != null)
        movement.StartMovement();
    }

    public override void StartState (State nextState)
	{
		PlayStateAnimation();
        if(movement != null)
        movement.StartMovement();
    }

	public override void UpdateState ()
	{
        if (movement != null)
            movement.UpdateMovement();
    }    

	public override void ResumeState ()
	{
		_isPaused = false;
		if (movement != null)
			movement.Resume();
	}

	public virtual void PauseState()
	{
		_isPaused = true;
		if (movement != null)
			movement.Pause();
	}

	public override void EndState ()
	{
       if(movement != null)
         movement.EndMovement();
    }
}
