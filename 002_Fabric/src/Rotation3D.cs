/*
 * Rotates a 3D object by touch drag, keeps it turning with fading inertia after release, and can
 * spin it slowly on its own. While a touch is down, the island input is disabled. Drag deltas turn
 * the main object about world X and its own Y, while the inner and extra objects get their own
 * sign and space choices. Each frame, a leftover delta above 0.6 on either axis keeps the rotation
 * going; otherwise auto rotation runs if it is on. Tilt is kept between 5 and 45 degrees by
 * setting the Y delta to zero.
 */
using UnityEngine;

public class Rotation3D : Input3D
{
	public BaseInput islandInput;

	public GameObject objectToRotate;
	public GameObject extraObjectToRotate;
	public GameObject insideObjectToRotate;
	public bool playAutoRotationOnAwake = false;
	public bool autoRotation = false;
	public float autorateSpeed;
	/// <summary>
	/// Remembers the sign of the last horizontal inertia so that auto rotation keeps turning the
	/// same way.
	/// </summary>
	int _inertiaXDirection = -1;

	/// <summary>
	/// Pitch limits in degrees for objectToRotate's euler X, checked by CalculateYLimits.
	/// </summary>
	private const int MINY_ROTATION = 5;
	private const int MAXY_ROTATION = 45;

	protected override void OnTouchDown ()
	{
		islandInput.Disable ();
		// A touch cancels the spin started on awake; autoRotation keeps its value.
		playAutoRotationOnAwake = false;
	}

	protected override void OnTouchHold ()
	{
		// The limit is checked before rotating so that this frame's Y delta cannot push pitch out
		// of range.
		CalculateYLimits();

		objectToRotate.transform.Rotate (Vector3.right, _touchDelta.y * 1f, Space.World);
		objectToRotate.transform.Rotate (Vector3.up, _touchDelta.x * -1f, Space.Self);

		if (insideObjectToRotate != null) {
			insideObjectToRotate.transform.Rotate (Vector3.right, _touchDelta.y * -1f, Space.Self);
			insideObjectToRotate.transform.Rotate (Vector3.up, _touchDelta.x * 1f, Space.World);
		}

		if (extraObjectToRotate != null) {
			extraObjectToRotate.transform.Rotate (Vector3.up, _touchDelta.x, Space.Self);
			extraObjectToRotate.transform.Rotate (Vector3.right, _touchDelta.y, Space.World);
		}

	}

	protected override void OnTouchUp ()
	{
		islandInput.Enable (true);
	}

	protected override void OnUpdate ()
	{
		CalculateInertia ();
	}

	private void CalculateInertia()
	{
		// Each frame removes 0.5 from each axis, whatever the frame time. For example, an x delta
		// of 2 turns by 1.5, then 1, then 0.5, after which the check fails and the object stops or
		// auto-rotates. Deltas between 0.5 and 0.6 are never reduced.
		if (_touchDelta.x > 0.6f || _touchDelta.x < -0.6f || _touchDelta.y > 0.6f || _touchDelta.y < -0.6f) {
			
			if (_touchDelta.x > 0.5f)
            {
                _touchDelta.x -= 0.5f;
                _inertiaXDirection = 1;
            }
            else if (_touchDelta.x < -0.5f)
            {
                _touchDelta.x += 0.5f;
                _inertiaXDirection = -1;
            }
            if (_touchDelta.y > 0.5f)
            {
                _touchDelta.y -= 0.5f;
            }
            else if (_touchDelta.y < -0.5f)
            {
                _touchDelta.y += 0.5f;
            }

            CalculateYLimits();

            objectToRotate.transform.Rotate (Vector3.up, _touchDelta.x * -1f, Space.Self);
            objectToRotate.transform.Rotate (Vector3.right, _touchDelta.y * 1f, Space.World);
            if (insideObjectToRotate != null)
            {
                insideObjectToRotate.transform.Rotate (Vector3.right, _touchDelta.y * -1f, Space.Self);
                insideObjectToRotate.transform.Rotate (Vector3.up, _touchDelta.x * 1f, Space.World);
            }
            if (extraObjectToRotate != null)
            {
                extraObjectToRotate.transform.Rotate (Vector3.up, _touchDelta.x, Space.Self);
                extraObjectToRotate.transform.Rotate (Vector3.right, _touchDelta.y, Space.World);
            }
		} else if (autoRotation || playAutoRotationOnAwake) {
			AutoRotation ();
		}
	}

	void CalculateYLimits()
	{
		// The Y delta is set to zero only when it would push pitch above 45 while rising or below
		// 5 while falling, so moving back toward the range is still allowed.
		if ((	(objectToRotate.transform.eulerAngles.x + _touchDelta.y > MAXY_ROTATION) &&
		     _touchDelta.y > 0) ||
			((objectToRotate.transform.eulerAngles.x + _touchDelta.y < MINY_ROTATION) &&
				_touchDelta.y < 0)) {
			_touchDelta.y = 0;
		}
		else
			_touchDelta.y = _touchDelta.y;
	}

	void AutoRotation()
	{
		// The speed is scaled by frame time, so autorateSpeed is in degrees per second, applied in
		// the last inertia direction.
		_touchDelta.x = autorateSpeed * _inertiaXDirection * Time.deltaTime;
		objectToRotate.transform.Rotate (Vector3.up, _touchDelta.x * -1f, Space.Self);
		if (insideObjectToRotate != null)
		{
			insideObjectToRotate.transform.Rotate (Vector3.up, _touchDelta.x * 1f, Space.World);							
		}

		if (extraObjectToRotate != null) {
			extraObjectToRotate.transform.Rotate (Vector3.up, _touchDelta.x, Space.Self);
		}
	}


	/// <summary>
	/// Sets playAutoRotationOnAwake to the given value; true starts the spin.
	/// </summary>
	public void StopOnAwakeAutoRotation(bool enable)
	{
		playAutoRotationOnAwake = enable;
	}

	/// <summary>
	/// Sets both flags, so passing false also stops a spin that started on awake.
	/// </summary>
	public void AutoRotate(bool enable)
	{
		autoRotation = enable;
		playAutoRotationOnAwake = enable;
	}
}
