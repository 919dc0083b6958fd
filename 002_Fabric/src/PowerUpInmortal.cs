using UnityEngine;

/// <summary>
/// Keeps the player immortal for duration seconds, blinking its renderers every blinkInterval
/// seconds; the time stands still while the level is paused.
/// </summary>
public class PowerUpInmortal : PowerUp
{
	public float duration = 2f;
	public float blinkInterval = 0.1f;

	private Renderer[] _renderers;
	private float _timer;
	private float _blinkTimer;
	private bool _visible = true;

	public override void Initialize(PlayerBase player)
	{
		base.Initialize(player);
		_renderers = player.GetComponentsInChildren<Renderer>();
	}

	public override void Activate()
	{
		_player.IsInmortal = true;
		_timer = 0;
		_blinkTimer = 0;
		enabled = true;
	}

	void Update()
	{
		if (BaseLevelManager.instance.isPaused)
		{
			return;
		}

		_timer += Time.deltaTime;
		_blinkTimer += Time.deltaTime;
		if (_timer >= duration)
		{
			ShowRenderers(true);
			_player.IsInmortal = false;
			enabled = false;
		}
		else if (_blinkTimer >= blinkInterval)
		{
			_blinkTimer = 0;
			ShowRenderers(!_visible);
		}
	}

	void ShowRenderers(bool show)
	{
		_visible = show;
		for (int i = 0; i < _renderers.Length; i++)
		{
			_renderers[i].enabled = show;
		}
	}
}
