/*
 * A Matchbox that toggles its vehicle component on intro, move, hit, break and end. It plays a
 * clamp animation for coins and attacks, and resets its rotation on break and end.
 */
using UnityEngine;

public class Submarine : Matchbox {

	public ParticleSystem attackParticles;
	public Animator ClampsAnimator;

	public override void Intro ()
	{
		base.Intro ();

		TurnOnVehicleComponent ();
	}

	public override void Break ()
	{
		// Angles above 300 turn up to 360 instead of down to 0; for example, 350 turns 10 degrees
		// rather than 350.
		LerpManager.Instance.CreateLerp(gameObject, gameObject.transform.eulerAngles, gameObject.transform.eulerAngles.z > 300 ? new Vector3(0, 0, 360) : Vector3.zero, 0.2f, null, null, 0, false, LERP_TYPE.ROTATION);		
		TurnOffVehicleComponent ();

		base.Break ();
	}

	public override void Move ()
	{
		TurnOnVehicleComponent ();

		base.Move ();
	}	

	public override void CollectCoin ()
	{
		ClampsAnimator.SetTrigger ("Pick");
	}

	public override void Hit (BaseObstacle ob)
	{
		
		if (GameController.Instance.inGameData.LevelName == "SUBMARINE")
		{
			GameController.Instance.AudioManager.PlaySound(3, 1);
		}
		
		// The obstacle is passed as StateHit's data, which StateHit reads to choose its reaction.
		stateManager.SetState<StateHit> (ob);

		TurnOffVehicleComponent ();

		base.Hit (ob);
	}

	public override void End (object data)
	{
		LerpManager.Instance.CreateLerp(gameObject, gameObject.transform.eulerAngles, gameObject.transform.eulerAngles.z > 300 ? new Vector3(0, 0, 360) : Vector3.zero, 0.2f, null, null, 0, false, LERP_TYPE.ROTATION);

		TurnOnVehicleComponent ();
		stateManager.SetState<StateEnding>(data);
	}

	public override void Attack ()
	{
		ClampsAnimator.SetTrigger ("Pick");
		GameController.Instance.AudioManager.PlaySound (2, 1);
		attackParticles.Play ();
	}

	public override void Pause()
	{
		base.Pause ();
		// Status is set to MovinUp after the base pause, the same status a released touch gives in
		// SubmarineInput.
		ChangeStatus (PlayerStatus.MovinUp);
	}
}
