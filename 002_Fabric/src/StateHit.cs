/*
 * Hit reaction. On start the player becomes immortal, and the obstacle passed as data selects the
 * reaction. Twister and alert obstacles report a collision with false and play their own
 * animations. Any other obstacle reports true and plays the state animation. EndState activates
 * PowerUpInmortal. Initialize caches the player's renderers.
 */
using UnityEngine;

public class StateHit : State {

	private MeshRenderer[] _renderers;
	private SkinnedMeshRenderer[] _skinnedRenderers;
	private float _intervals;
	private bool _showRenderer;

    public float animationInterval = 0.1f;

    protected override void Initialize ()
	{
		_renderers = _player.GetComponentsInChildren<MeshRenderer>();
		_skinnedRenderers = _player.GetComponentsInChildren<SkinnedMeshRenderer>();
	}

	public override void StartState (object data)
	{
		_player.IsInmortal = true;

		// data must be a BaseObstacle: any other type fails the cast, and null fails when oType is
		// read.
		BaseObstacle ob = (BaseObstacle)data;

		if(ob.oType == Obstacle_Type.TWISTER)
		{
			BaseLevelManager.instance.PlayerCollision(false);
			_player.animationManager.PlayAnimation("VehicleDesertSpin", 1);
		}
		else if(ob.oType == Obstacle_Type.ALERT)
		{
			BaseLevelManager.instance.PlayerCollision(false);
			_player.animationManager.PlayAnimation("VehicleDesertVenomSlalom", 1);
		}
		else {
			BaseLevelManager.instance.PlayerCollision(true);
			PlayStateAnimation();
		}
			

		_intervals = 0;
	}

	public override void UpdateState ()
	{
	}

	void EnableRenderers(bool enable)
	{
		_showRenderer = !_showRenderer;

		// Skinned renderers are paired with mesh renderers by index, so skinned ones beyond the
		// mesh renderer count are left unchanged.
		for (int i = 0; i < _renderers.Length; i++)
		{
			_renderers[i].enabled = enable;
			if(i < _skinnedRenderers.Length)
			{
				_skinnedRenderers[i].enabled = enable;
			}
		}
	}

	public override void EndState ()
	{
        _player.powerUpManager.Activate<PowerUpInmortal>();
	}	
}
