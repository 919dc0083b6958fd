using UnityEngine;

/// <summary>
/// Starts the power-ups found on the player's object.
/// </summary>
public class PowerUpManager : MonoBehaviour
{
	private PowerUp[] _powerUps;

	public void Initialize(PlayerBase player)
	{
		_powerUps = GetComponents<PowerUp>();
		for (int i = 0; i < _powerUps.Length; i++)
		{
			_powerUps[i].Initialize(player);
		}
	}

	public void Activate<T>() where T : PowerUp
	{
		for (int i = 0; i < _powerUps.Length; i++)
		{
			if (_powerUps[i] is T)
			{
				_powerUps[i].Activate();
			}
		}
	}
}
