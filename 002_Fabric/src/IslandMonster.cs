/*
 * A tappable monster that moves along a path. Each tap plays a sound and a particle effect, turns
 * the collider off and starts a move. When the move ends, the collider comes back and the attack
 * trigger plays. Unless endless is set, the tapsToHide-th tap sends it along finalPaths to hide,
 * idle and with its collider off. With autoMovement set, it also moves by itself on a timer.
 */
using UnityEngine;

using System.Collections.Generic;
public class IslandMonster : MonoBehaviour 
{
	public PathMovement movement;
	public float movementDelay;
	public List<Transform> finalPaths;
	public bool endless;
	public int tapsToHide;
	public bool autoMovement;
	public Collider collider;
	public string idleAnimation;
	public string attackingAnimation;
	public string movementAnimation;
	public Transform particlePos;
	public ParticleSystem particle;
	public AnimationManager aManager;
	private float _timer;
	private bool _onTransition = false;
	private int _tapCount = 0;
	private bool _attacking = false;
	private void Awake()
	{
		// Starting at movementDuration + 1 makes the first Update move at once whenever that value
		// exceeds 3.
		if(autoMovement)
			_timer = movement.movementDuration+1;
	}

	public void Attack()
	{
		if(!_attacking)
		{
			aManager.PlayTrigger(attackingAnimation);
			_attacking = true;
		}
	}
	private void OnDisable()
	{
		_attacking = false;
	}


	private void Update()
	{
		if(!autoMovement)
			return;

		// The wait between automatic moves is a fixed 3 seconds of game time.
		if(_timer < 3)
		{
			_timer += Time.deltaTime;
		}
		else
		{
			_timer = 0;
			movement.MoveToNextPosition(MovementEnd);
		}
	}

	public void MoveToNextPosition()
	{
		// Taps during a move are ignored; the collider stays off until MovementEnd.
		if(_onTransition)
			return;
		// The sound is chosen by the GameObject's name.
		if(name == "DesertMonster")
		{
			GameController.Instance.AudioManager.PlaySound(14,1);
		}
		else if(name == "CliffMonster")
		{
			GameController.Instance.AudioManager.PlaySound(13,1);
		}

		if(particle != null)
		{
			particle.transform.position = particlePos.position;
			particle.Play ();
		}

		GameController.Instance.UserAnalytics.monsterTouched++;
		collider.enabled = false;
		_tapCount ++;	
		// Clearing the flag lets MovementEnd play the attack trigger again.
		_attacking = false;
		aManager.PlayTrigger(movementAnimation);
		_onTransition = true;
		if(!endless)
		{
			if(_tapCount < tapsToHide)
			{
				movement.MoveToNextPosition(MovementEnd);
			}
			else
			{
				// The counter resets, so the next cycle needs tapsToHide taps again.
				_tapCount = 0;
				movement.MoveToPosition(finalPaths,MonsterInCave);
			}
		}
		else
		{
			movement.MoveToNextPosition(MovementEnd);
		}
	}

	private void MovementEnd()
	{
		if(!_attacking)
		{
			aManager.PlayTrigger(attackingAnimation);
			_attacking = true;
		}
		collider.enabled = true;
		_onTransition = false;
	}

	private void MonsterInCave()
	{
		aManager.PlayTrigger(idleAnimation);
		collider.enabled = false;
	}
}
