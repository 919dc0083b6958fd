using UnityEngine;

/// <summary>
/// A power-up on the player's object. It stays off until the PowerUpManager activates it.
/// </summary>
public abstract class PowerUp : MonoBehaviour
{
	protected PlayerBase _player;

	void Awake()
	{
		enabled = false;
	}

	public virtual void Initialize(PlayerBase player)
	{
		_player = player;
	}

	public abstract void Activate();
}
