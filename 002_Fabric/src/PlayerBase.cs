using UnityEngine;

/// <summary>
/// Base of every player and boss. It holds the state machine, the animation and the power-ups
/// found on its own object; each action the level asks of it is a state change that subclasses
/// may replace.
/// </summary>
public class PlayerBase : MonoBehaviour
{
	[HideInInspector]
	public StateManager stateManager;
	[HideInInspector]
	public AnimationManager animationManager;
	[HideInInspector]
	public PowerUpManager powerUpManager;
	/// <summary>
	/// While true, obstacles do not hit the player.
	/// </summary>
	[HideInInspector]
	public bool IsInmortal;

	void Awake()
	{
		stateManager = GetComponent<StateManager>();
		animationManager = GetComponent<AnimationManager>();
		powerUpManager = GetComponent<PowerUpManager>();
	}

	/// <summary>
	/// Called once by the level manager before the intro.
	/// </summary>
	public virtual void Initliaze()
	{
		stateManager.Initialize(this);
		powerUpManager.Initialize(this);
		stateManager.SetState<StateInitialize>();
	}

	public virtual void Intro()
	{
		stateManager.SetState<StateIntro>();
	}

	public virtual void Break()
	{
		stateManager.SetState<StateIdle>();
	}

	public virtual void Move()
	{
		stateManager.SetState<StateMoving>();
	}

	/// <summary>
	/// Hook for bosses that get ready before they attack.
	/// </summary>
	public virtual void ReadyToAttack()
	{
	}

	/// <summary>
	/// A boss attack on an alert: the alert obstacle shows at once. Bosses that throw something
	/// show it when the throw lands.
	/// </summary>
	public virtual void Attack(AlertAnimation aa)
	{
		aa.ActivateAlertObstacle();
	}

	/// <summary>
	/// Hook for bosses that throw an obstacle, called from their attack animation.
	/// </summary>
	public virtual void ThrowObstacle()
	{
	}

	public virtual void MoveToPosition()
	{
		stateManager.SetState<StateMoveTo>();
	}

	/// <summary>
	/// Hook for the player's reaction to an obstacle; each player sets its own hit state.
	/// </summary>
	public virtual void Hit(BaseObstacle ob)
	{
	}

	public virtual void End()
	{
		End(null);
	}

	public virtual void End(object data)
	{
		stateManager.SetState<StateEnding>(data);
	}

	/// <summary>
	/// States and animation are paused together so they stay in step.
	/// </summary>
	public virtual void Pause()
	{
		stateManager.PauseSate();
		animationManager.Pause();
	}

	public virtual void Resume()
	{
		stateManager.ResumeState();
		animationManager.Resume();
	}

	/// <summary>
	/// Hook for vehicles that speed the level up on turbo ramps.
	/// </summary>
	public virtual void TurboSpeed(bool b)
	{
	}
}
