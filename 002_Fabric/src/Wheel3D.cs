/*
 * A touch wheel that turns and drives the camera zoom. Horizontal drag is added to a sum clamped
 * to 0..maxDeltaSum, which Utils.RuleOfThree turns into a zoom value. The wheel turns freely while
 * that value is strictly between 0 and 1; at either end it can be dragged only for a short
 * extra-torque allowance. After release, inertia slows the delta by 5 per second and caps it at
 * 2.5 once zoom reaches an end, where the wheel also turns backwards. A looping sound plays while
 * the wheel is moving.
 */
using UnityEngine;

public class Wheel3D : Input3D
	{
	const float REBOUND_AMOUNT = 2.5f;
	const float EXTRA_TORQUE_TOLERANCE = 2.5f;
	const int ADD_TORQUE_SPEED = 8;

	public BaseInput islandInput;

	public GameObject objectToRotate;
	public CameraZoom cameraZoom;
	public float maxDeltaSum;

	float _extraTorque = 0;
	bool _audioTorque = false;
	float _deltaSum = 0;
	int _wheelDirection = 1;

	protected override void OnTouchDown ()
	{
		// Each new touch gets a fresh extra-torque allowance.
		_extraTorque = 0;
		islandInput.Disable ();
	}

	protected override void OnTouchHold ()
	{
		float zoomPercent = NormalizedZoom();
		
        // At a zoom end, each held frame adds 2.5 * 8 * deltaTime to the extra torque. Past 2.5,
        // which is about an eighth of a second of dragging, further hold frames return early.
        if (!CheckBoundries (zoomPercent) && !IsInTorqueToleranceRange ())
        {
			return;
		}

        if (_touchDelta.x != 0) {
            if (!_audioTorque)
            {
                GameController.Instance.AudioManager.PlaySoundLoop(0);
                _audioTorque = true;
            }
            cameraZoom.ZoomIt(zoomPercent);
        }

		objectToRotate.transform.Rotate (Vector3.forward, _touchDelta.x * -1, Space.World);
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
		// A leftover delta under 1 means the wheel is at rest: the loop sound stops and nothing
		// turns.
		if (Mathf.Abs (_touchDelta.x) < 1) {
            if (_audioTorque)
            {
                GameController.Instance.AudioManager.StopSound();
                _audioTorque = false;
            }
            return;
		}

		float zoomPercent = NormalizedZoom();

		if (!CheckBoundries (zoomPercent) && Mathf.Abs (_touchDelta.x) > REBOUND_AMOUNT) {
			InertiaRebound ();
		}

		// Outside the open zoom range the direction becomes -1, which reverses the inertia turn.
		_wheelDirection = CheckBoundries (zoomPercent) ? 1 : -1;

        if (Mathf.Abs (_touchDelta.x) > 1) {

			if (_touchDelta.x > 1)
            {
                // The slowdown depends on frame time; at 60 fps, a delta of 4 loses about 0.083
                // each frame.
                _touchDelta.x -= 5*Time.deltaTime;
            }
            else if (_touchDelta.x < -1)
            {
                _touchDelta.x += 5*Time.deltaTime;
            }

            objectToRotate.transform.Rotate (Vector3.forward, _touchDelta.x * -1 * _wheelDirection, Space.World);
            cameraZoom.ZoomIt (zoomPercent);
		}
	}

	void InertiaRebound()
	{
		if (_touchDelta.x > REBOUND_AMOUNT) {
			_touchDelta.x = REBOUND_AMOUNT;
		}
		else if (_touchDelta.x < -REBOUND_AMOUNT) {
			_touchDelta.x = -REBOUND_AMOUNT;
		}
	}

    bool CheckBoundries(float zoomPercent)
	{
        return zoomPercent > 0f && zoomPercent < 1f;
    }

    bool IsInTorqueToleranceRange()
    {
        _extraTorque += (REBOUND_AMOUNT * Time.deltaTime) * ADD_TORQUE_SPEED;
        return _extraTorque <= EXTRA_TORQUE_TOLERANCE;
    }

    private float NormalizedZoom()
	{
        // Negative x drag increases the sum, and the clamp keeps zoom from running past either
        // end.
        _deltaSum += _touchDelta.x * -1;
		
        if (_deltaSum > maxDeltaSum)
            _deltaSum = maxDeltaSum;
        else if (_deltaSum < 0)
            _deltaSum = 0;
		
        float zoomNormalized = Utils.RuleOfThree (maxDeltaSum, _deltaSum, 1);
		
        return zoomNormalized;
	}
}
