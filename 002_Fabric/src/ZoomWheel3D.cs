/*
 * A vertical swipe switches zoom between two fixed ends instead of following the finger. When a
 * held touch moves more than 1.5 from where it started and no zoom is running, the swipe direction
 * picks the start value. If that start differs from the previous one, LerpManager animates from
 * start to end over 0.5, driving the camera zoom and the wheel's Z angle from 0 to 120 degrees. A
 * loop sound plays during the animation, and events fire at its start and end.
 */
using UnityEngine;

public class ZoomWheel3D : Input3D
{
    const float REBOUND_AMOUNT = 2.5f;
    const float EXTRA_TORQUE_TOLERANCE = 2.5f;
    const float INPUT_TOLERANCE = 1.5f;
    const int ADD_TORQUE_SPEED = 8;

    public BaseInput islandInput;

    public GameObject objectToRotate;
    public CameraZoom cameraZoom;
    public float maxDeltaSum;

    float _extraTorque = 0;
    bool _audioTorque = false;
    float _deltaSum = 0;
    int _wheelDirection = 1;

    float _initialInput;
    public bool _isZooming = false;

    /// <summary>
    /// _zoomStartLastPos starts at 1, so the first zoom that runs has to begin at 0, which means a
    /// swipe toward a higher y.
    /// </summary>
    int _zoomStart, _zoomStartLastPos = 1, _zoomEnd = 1;
    float _zoomValue;

    public delegate void OnZoom_Event(bool lockd);
    public event OnZoom_Event zoomDelegate;
    public event OnZoom_Event startingZoomDelegate;

    protected override void OnTouchDown()
    {
        _extraTorque = 0;
        _initialInput = GetEditorMousePosition().y;
    }

    protected override void OnTouchHold()
    {
        if (Mathf.Abs(_initialInput - GetEditorMousePosition().y) > INPUT_TOLERANCE && _isZooming == false)
        {
            _zoomStart = _initialInput > GetEditorMousePosition().y ? 1 : 0;
            _zoomEnd = 1 - _zoomStart;
            _zoomValue = 0;

            // Repeating the same swipe direction does nothing, so successive zooms alternate
            // between the two ends.
            if (_zoomStartLastPos != _zoomStart)
            {

                _isZooming = true;
                _zoomStartLastPos = _zoomStart;
                LerpManager.Instance.LerpValue(_zoomStart, _zoomEnd, 0.5f, OnZooming, OnZoomEnd);
                GameController.Instance.AudioManager.PlaySoundLoop(0);
                if (startingZoomDelegate != null)
                {
                    // Both events receive true when the zoom ends at 0.
                    startingZoomDelegate(_zoomEnd == 0);
                }
            }
        }
    }

    protected override void OnTouchUp()
    {
    }

    protected override void OnUpdate()
    {

    }

    void OnZooming(float f)
    {
        _zoomValue = f;
        this.cameraZoom.ZoomIt(_zoomValue);
        // A zoom value of 1 turns the wheel to 120 degrees on Z; X and Y keep their current
        // values.
        objectToRotate.transform.eulerAngles = new Vector3(objectToRotate.transform.eulerAngles.x, objectToRotate.transform.eulerAngles.y, _zoomValue * 120);
    }

    void OnZoomEnd()
    {
        if (zoomDelegate != null)
        {
            zoomDelegate(_zoomEnd == 0);
        }
        _isZooming = false;
        GameController.Instance.AudioManager.StopSound();
    }

    public override void Enable(bool _enable)
    {
        _enabled = _enable;
    }

}
