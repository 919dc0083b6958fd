/*
 * Holds one tutorial step: its id, the id of the step after it, the camera and board target it
 * points at, and whether it has been shown. Init caches the target tag as a string for
 * GetTargetTag.
 */
using UnityEngine;

public class TutoHint : MonoBehaviour
{
    public TutoEnum myTutoID;
    public TutoEnum nextTutoID;
    public CameraTagEnum cameraTag;
    public BoardTagEnum TargetTag;
    public bool _isAlreadyShown;
    public bool _isTheLastHint;
    private string _targetTag;

    public void Init()
    {
        _targetTag = TargetTag.ToString();
    }

    public bool ShowHint()
    {
        return !_isAlreadyShown;
    }

    public bool IsTheLastHint()
    {
        return _isTheLastHint;
    }

    public bool IsAlreadyShown
    {
        get
        {
            return _isAlreadyShown;
        }
        set
        {
            // Once the flag is true, this property cannot clear it.
            if (_isAlreadyShown)
            {
                return;
            }
            _isAlreadyShown = value;
        }
    }

    public string GetTargetTag()
    {
        return _targetTag;
    }
}
