using UnityEngine;

/// <summary>
/// Moves a Matchbox up to maxDepth while its status is MovinUp and down to minDepth while it is
/// MovingDown, at most upSpeed units a second. The speed eases in and slows within the last unit,
/// and the player tilts on z up to maxRotation with it.
/// </summary>
public class SmoothUpAndDown : Movement
{
	public float minDepth = -3.5f;
	public float maxDepth = 5.5f;
	public float maxRotation = 20f;
	public float upSpeed = 8f;
	[Tooltip("How fast the vertical speed follows the status")]
	public float smoothing = 5f;

	private float _verticalSpeed;

	public override void UpdateMovement()
	{
		if (!_isMoving || _isPaused)
		{
			return;
		}

		Vector3 pos = _player.transform.position;
		float target = ((Matchbox)_player)._playerStatus == PlayerStatus.MovinUp ? maxDepth : minDepth;
		float wantedSpeed = Mathf.Clamp(target - pos.y, -1f, 1f) * upSpeed;
		_verticalSpeed = Mathf.Lerp(_verticalSpeed, wantedSpeed, Time.deltaTime * smoothing);

		pos.y = Mathf.Clamp(pos.y + _verticalSpeed * Time.deltaTime, minDepth, maxDepth);
		_player.transform.position = pos;

		Vector3 angles = _player.transform.eulerAngles;
		angles.z = maxRotation * _verticalSpeed / upSpeed;
		_player.transform.eulerAngles = angles;
	}

	public override void EndMovement()
	{
		base.EndMovement();
		_verticalSpeed = 0;
	}
}
