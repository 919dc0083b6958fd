/*
 * The scorpion boss: it maps events to states and attacks in two steps. Attack stores the alert
 * and plays the Attack animation. ThrowObstacle then launches the bullet found by the BossBullet
 * tag from bulletStartingPos toward that alert. Attack must therefore come before ThrowObstacle.
 * Break sends the boss off screen.
 */
using UnityEngine;

public class Scorpion : PlayerBase 
{
	private BossBullet _bullet;
	public Transform bulletStartingPos;
	private AlertAnimation _alert;

	public override void Initliaze()
	{
		stateManager.Initialize(this);
		
		stateManager.SetStateTransition<StateInitialize,StateIdle>();
		
		// A single bullet object is looked up once and reused for every throw; Init hides it.
		_bullet = GameObject.FindGameObjectWithTag("BossBullet").GetComponent<BossBullet>();
		_bullet.Init ();
	}

	public override void Intro()
	{
		stateManager.SetState<StateIntro>();
	}

	public override void Break()
	{
		MoveToPosition();
	}

	public override void Move()
	{
		stateManager.SetState<StateMoving>();
	}
	public override void ReadyToAttack()
	{
		// ReadyToAttack reuses StateMoving, passing "MoveAttack" as data.
		stateManager.SetState<StateMoving>("MoveAttack");
	}
	

	public override void Attack(AlertAnimation aa)
	{
		_alert = aa;
		animationManager.PlayAnimation("Attack",1);
	}


	public override void ThrowObstacle()
	{
		if(GameController.Instance.inGameData.LevelName == "DESERT")
		{
			GameController.Instance.AudioManager.PlaySound(1,1);
		}
		// The bullet travels to the alert's shadow and activates the alert obstacle when it lands.
		_bullet.Throw(bulletStartingPos.position,_alert);
	}

	public override void MoveToPosition()
	{
		stateManager.SetState<StateBossOutOfScreen>();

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
		stateManager.SetState<StateScorpionEnding>(data);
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

	public void JumpFX()
	{
		GameController.Instance.AudioManager.PlaySound(15,1);
	}
}
