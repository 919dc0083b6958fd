/*
 * The desert-run vehicle on top of Matchbox. It routes intro, move, break, hits, attack and ending
 * to the state manager and the vehicle component, and some sounds play only when the level is
 * named DESERT. A ramp sends it into a jump, and a turbo ramp also starts turbo speed on the level
 * generator. Any other obstacle puts it into the hit state with the obstacle as data and turns the
 * vehicle component off.
 */
using UnityEngine;

public class DesertVehicle : Matchbox
{
	public ParticleSystem pSystem;

	public override void Initliaze()
	{
		stateManager.Initialize(this);
		powerUpManager.Initialize(this);
		// The first state is set only after both managers have been given this vehicle.
		stateManager.SetState<StateInitialize>();
	}

	public override void Intro()
	{
		base.Intro();
		TurnOnVehicleComponent();
	}
	
	public override void Break()
	{
		base.Break();
		TurnOffVehicleComponent();
	}
	
	public override void Move()
	{
		if(GameController.Instance.inGameData.LevelName == "DESERT")
		{
			GameController.Instance.AudioManager.PlaySound(5,1);
		}
		base.Move();
		TurnOnVehicleComponent();
	}
	
	public override void Hit(BaseObstacle ob)
	{
		if(ob.oType == Obstacle_Type.RAMP)
		{
			GameController.Instance.AudioManager.PlaySound(11,1);
			stateManager.SetState<StateJump>();
		}
		else if (ob.oType == Obstacle_Type.RAMP_TURBO)
		{
			TurboSpeed (true);
			stateManager.SetState<StateJump>();
		}
		else
		{
		stateManager.SetState<StateHit>(ob);
		
		TurnOffVehicleComponent();
		
			// Only rocks and twisters have a hit sound; other obstacles still go through the hit
			// state silently.
			if(ob.oType == Obstacle_Type.ROCK)
			{
				GameController.Instance.AudioManager.PlaySound(9,1);
			}
			else if(ob.oType == Obstacle_Type.TWISTER)
			{
				GameController.Instance.AudioManager.PlaySound(13,1);
			}
		}
		
	
	}

	/// <summary>
	/// True starts turbo on the level generator and false ends it; within this class it is called
	/// only with true, from a turbo ramp.
	/// </summary>
	public override void TurboSpeed (bool b)
	{
		if(b)
		{
			BaseLevelManager.instance.levelGenerator.StartTurboSpeed();
		}
		else
		{
			BaseLevelManager.instance.levelGenerator.EndTurboSpeed ();
		}
	}
	public override void PreEnd()
	{
		if(GameController.Instance.inGameData.LevelName == "DESERT")
		{
			GameController.Instance.AudioManager.PlaySound(7,1);
		}
		TurnOffVehicleComponent();
		stateManager.SetState<StatePreEnd>();
	}
	
	public override void Attack ()
	{
		if(GameController.Instance.inGameData.LevelName == "DESERT")
		{
			GameController.Instance.AudioManager.PlaySound(4,1);
		}
		// Attack does not change state; it only plays the drift trigger and the particle system.
		animationManager.PlayTrigger("VehicleDrifting");
		pSystem.Play ();
	}

	public override void End(object data)
	{
		stateManager.SetState<StateDesertEnding>(data);
	}
}
