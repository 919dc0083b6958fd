using UnityEngine;

/// <summary>
/// Keeps the player immortal for duration seconds; the time stands still while the level is paused.
/// </summary>
public class PowerUpInmortal : PowerUp
{
	public float duration = 2f;

	private float _timer;

	public override void Activate()
	{
		_player.IsInmortal = true;
		_timer = 0;
		enabled = true;
	}

	void Update()
	{
		if (BaseLevelManager.instance.isPaused)
		{
			return;
		}

		_timer += Time.deltaTime;
		if (_timer >= duration)
		{
			_player.IsInmortal = false;
			enabled = false;
		}
	}
}
