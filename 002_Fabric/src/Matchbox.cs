using UnityEngine;

/// <summary>
/// The player's vehicle. It heads up or down as its status says, shows its vehicle components
/// while it runs, collects the coins it touches and is hit by the other obstacles unless it is
/// immortal; obstacles react only to taps. Touching the special obstacle's initial collider, which
/// must sit under the ObastacleSpecial, starts the level's end.
/// </summary>
public abstract class Matchbox : PlayerBase
{
	[HideInInspector]
	public PlayerStatus _playerStatus;
	/// <summary>
	/// Objects shown only while the vehicle runs, such as its propeller or its dust.
	/// </summary>
	public GameObject[] vehicleComponents;
	/// <summary>
	/// Coins collected in this level.
	/// </summary>
	[HideInInspector]
	public int coins;

	public void ChangeStatus(PlayerStatus status)
	{
		_playerStatus = status;
	}

	public void TurnOnVehicleComponent()
	{
		ShowVehicleComponents(true);
	}

	public void TurnOffVehicleComponent()
	{
		ShowVehicleComponents(false);
	}

	void ShowVehicleComponents(bool show)
	{
		for (int i = 0; i < vehicleComponents.Length; i++)
		{
			vehicleComponents[i].SetActive(show);
		}
	}

	/// <summary>
	/// The player's attack on a tapped obstacle.
	/// </summary>
	public abstract void Attack();

	/// <summary>
	/// Hook for the feedback of a collected coin; the count is kept by the collision.
	/// </summary>
	public virtual void CollectCoin()
	{
	}

	/// <summary>
	/// Gets the player ready for the level's end once the special obstacle is set up.
	/// </summary>
	public virtual void PreEnd()
	{
		stateManager.SetState<StatePreEnd>();
	}

	void OnTriggerEnter(Collider col)
	{
		BaseObstacle ob = col.GetComponentInParent<BaseObstacle>();
		if (ob == null)
		{
			return;
		}

		if (ob.oType == Obstacle_Type.COIN)
		{
			coins++;
			CollectCoin();
			ob.Collide();
			return;
		}

		// Only the initial collider starts the level's end; the tap collider belongs to the input.
		ObastacleSpecial special = ob as ObastacleSpecial;
		if (special != null)
		{
			if (col == special.initialCollider)
			{
				BaseLevelManager.instance.ReachSpecialObstacle(special);
			}
			return;
		}

		// Immortality covers hits, not ramps.
		if (IsInmortal && ob.oType != Obstacle_Type.RAMP && ob.oType != Obstacle_Type.RAMP_TURBO)
		{
			return;
		}

		Hit(ob);
	}
}
