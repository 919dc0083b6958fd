/*
 * The octopus boss as a player: each event maps straight onto a state, and MoveToPosition and the
 * no-argument End chain into StateBossEnding. Pause and Resume act on both the state manager and
 * the animation manager. SwimFX plays a sound.
 */
using UnityEngine;

public class Octopus : PlayerBase
{
	public override void Initliaze()
	{
		stateManager.Initialize(this);
		
		// It starts in StateInitialize with StateMoving set as the next state.
		stateManager.SetStateTransition<StateInitialize,StateMoving>();
	}
	
	public override void Intro()
	{
		stateManager.SetState<StateIntro>();
	}
	
	public override void Break()
	{
		stateManager.SetState<StateIdle>();
	}
	
	public override void Move()
	{
		stateManager.SetState<StateMoving>();
	}
	
	public override void MoveToPosition()
	{
		stateManager.SetStateTransition<StateMoveTo,StateBossEnding>();
	}
	
	public override void Hit(BaseObstacle ob)
	{
		stateManager.SetState<StateHit>();
	}
	
	public override void End()
	{
		stateManager.SetStateTransition<StateBossOutOfScreen,StateBossEnding>();
	}

	public override void End(object data)
	{
		stateManager.SetState<StateOctopusEnding>(data);
	}

	public override void Pause()
	{
		stateManager.PauseSate();
		animationManager.Pause();
	}
	
	public override void Resume()
	{
		stateManager.ResumeState();
		animationManager.Resume();
	}

	public void SwimFX()
	{
		GameController.Instance.AudioManager.PlaySound(4,1);
	}

}
