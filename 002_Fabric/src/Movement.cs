using UnityEngine;

/// <summary>
/// How a player moves while in StateMoving. The state starts and ends it and updates it each
/// frame; subclasses do the moving.
/// </summary>
public class Movement : MonoBehaviour
{
	protected PlayerBase _player;
	protected bool _isMoving;
	protected bool _isPaused;

	public void Initialize(PlayerBase player)
	{
		_player = player;
	}

	public virtual void StartMovement()
	{
		_isMoving = true;
		_isPaused = false;
	}

	/// <summary>
	/// Hook for movements that act every frame.
	/// </summary>
	public virtual void UpdateMovement()
	{
	}

	public virtual void Pause()
	{
		_isPaused = true;
	}

	public virtual void Resume()
	{
		_isPaused = false;
	}

	public virtual void EndMovement()
	{
		_isMoving = false;
	}
}
