/*
 * Moves a twister transform back and forth along z, between objects tagged MinDepth and MaxDepth,
 * while spinning it. The particle effect is kept in step with pause, resume and reset. Init and
 * Start both read the depth bounds, so either entry sets them up. Disabling the component stops
 * Update and freezes the motion.
 */
using UnityEngine;

public class ObstacleTwistMovement : ObstacleAnimation {

	public Transform _twister;
	public ParticleSystem _particle;

	private float _timer;
	private float _fromPos;
	private float _toPos;
	private float _zPos;
	private float _twistSpeed = 20;
	private float _speed = 0.5f;

	private Vector3 _twisterPos;

	public override void Init(GameObject obstacle)
	{
		base.Init(obstacle);

		_zPos = 0;

		_fromPos = GameObject.FindGameObjectWithTag("MinDepth").transform.position.z;
		_toPos = GameObject.FindGameObjectWithTag("MaxDepth").transform.position.z;

	}

	void Start ()
	{
		_zPos = 0;
		
		_fromPos = GameObject.FindGameObjectWithTag("MinDepth").transform.position.z;
		_toPos = GameObject.FindGameObjectWithTag("MaxDepth").transform.position.z;

		_particle.Play();
	}

	public override void OnDestroyObstacle(System.Action callback)
	{
		
	}

	void End()
	{
		_particle.Stop();
		enabled = false;
	}

	void Update ()
	{
		_timer += Time.deltaTime;

		// PingPong of _timer times 0.5 rises from 0 to 1 and falls back every 4 seconds. At _timer
		// 1 the factor is 0.5, halfway between the depths.
		_zPos = Mathf.Lerp(_fromPos, _toPos, Mathf.PingPong(_timer * _speed, 1));

		_twisterPos = transform.position;
		_twisterPos.z = _zPos;

		_twister.position = _twisterPos;

		// Rotation is a fixed 20 degrees per frame and is not scaled by deltaTime, so the spin
		// rate follows the frame rate.
		_twister.Rotate(Vector3.forward * _twistSpeed);
	}

	public override void OnPause()
	{
		_particle.Pause();
		enabled = false;
	}

	public override void OnResume ()
	{
		enabled = true;
		_particle.Play();

	}

	public override void Reset()
	{
		base.Reset();
		_particle.Play();
	}

	void OnEnable()
	{
		_particle.Play();
	}

}
