/*
 * Cycles the boss between hiding and showing. For interval seconds it eases toward hidePos. It
 * then moves from the position captured at start toward showPos and stays for intervalOnSight
 * seconds, after which both timers reset and the cycle restarts.
 */
using UnityEngine;

public class StateBossMoving : State {

	public Transform showPos;
	public Transform hidePos;
	public float interval;
	public float intervalOnSight;
	public AnimationCurve curve;
	
	private float _timer;
	private float _timerOnSight;
	private float _hideSpeed;
	private float _showSpeed;

	private Vector3 _actualPos;

	public override void StartState (State nextState)
	{
		PlayStateAnimation();
		_actualPos = _player.transform.position;
	}

	public override void UpdateState ()
	{
		if (_timer < interval)
		{
			_showSpeed = 0;
			_timer += Time.deltaTime;
			HideBoss();
		}
		else {
			_hideSpeed = 0;
			ShowBoss();			
		}
	}

	void HideBoss()
	{
		_hideSpeed += Time.deltaTime * 0.5f;
		// Lerping from the current position each frame makes the approach ease out. The curve
		// input grows by half a unit per second and resets whenever the show phase runs.
		_player.transform.position = Vector3.Lerp(_player.transform.position, hidePos.transform.position, curve.Evaluate(_hideSpeed));
	}

	void ShowBoss()
	{
		_showSpeed += Time.deltaTime * 0.5f;
		_player.transform.position = Vector3.Lerp(_actualPos, showPos.transform.position, curve.Evaluate(_showSpeed));

		if(_timerOnSight < intervalOnSight)
		{
			_timerOnSight += Time.deltaTime;
		}
		else {
			_timer = 0;
			_timerOnSight = 0;
		}
	}
}
