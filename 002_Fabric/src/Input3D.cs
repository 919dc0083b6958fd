/*
 * Turns a drag that begins on one chosen object into a smoothed per-frame movement delta for
 * subclasses to use. Start hooks three handlers onto the BaseInput events. A touch start that
 * lands on touchArea sets _accessGranted, records the newest finger id and that finger's position.
 * Hold events then update _touchDelta and _prevPosition, and the up event clears the flag. While
 * the flag is set and input is enabled, Update calls OnUpdate every frame.
 */
using UnityEngine;

public class Input3D:MonoBehaviour
{
	public BaseInput baseInput;
	public Camera cameraInvolved;
    public GameObject touchArea;
    public float maxXDelta;
    public float maxYDelta;
    

    protected Vector3 _touchDelta;
    protected Vector3 _prevPosition;
    protected bool _enabled = true;

	private RaycastHit _rHit;
	private Ray _ray;

    protected bool _accessGranted;
    private int touchId;

	void Start() 
	{
		InitializeIt();
	}

	void Update() 
	{
		if(!_enabled) return;
		if(_accessGranted) OnUpdate();

	}
    
	protected virtual void InitializeIt()
	{
		baseInput.ON_TOUCH_START += TouchStart;
		baseInput.ON_TOUCH_HOLD += TouchHold;
		baseInput.ON_TOUCH_UP += TouchEnd;
	}
	
	public virtual void Enable(bool _enable)
    {
		_enabled = _enable;
	}
	
	public virtual void ExecuteState()
    {
		if(!_enabled) return;
	}
	

	void TouchStart(InputObject obj) 
	{
		if(!_enabled) return;
        if (!CheckTouchArea(obj.pickedObject)) return;

        // The delta is reset so smoothing in CalculateDelta starts fresh instead of carrying over
        // the last drag.
        _touchDelta = Vector3.zero;

        // The newest finger is followed by its id; with no touch (the mouse) the id matches none.
        touchId = Input.touchCount > 0 ? Input.GetTouch(Input.touchCount - 1).fingerId : -1;
        _prevPosition = GetInputTouch(touchId);

        OnTouchDown();
    }

    void TouchHold(InputObject obj)
    {
        if (!_enabled) return;
        if (!_accessGranted) return;

        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.touches[i];
            if (touch.fingerId == touchId)
            {
                // The delta is computed before _prevPosition moves, so it measures the step since
                // the previous hold event.
                _touchDelta = CalculateDelta();
                OnTouchHold();

                _prevPosition = GetInputTouch(touchId);
            }
        }
    }


    void TouchEnd(InputObject obj) 
	{
        if (!_enabled || !_accessGranted) return;

        // Clearing the flag first stops OnUpdate and further hold handling until a new start lands
        // on touchArea.
        _accessGranted = false;

        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.touches[i];
            if (touch.fingerId == touchId)
            {
                OnTouchUp();
            }
        }
    }

    protected virtual bool CheckTouchArea(GameObject obj)
    {
        _accessGranted = false;
        _accessGranted = obj == touchArea;

        return _accessGranted;
    }

    private Vector3 CalculateDelta()
    {
        Vector3 offset = Vector3.zero;

        Vector3 curPosition = Vector3.zero;
        curPosition = new Vector3(GetInputTouch(touchId).x, GetInputTouch(touchId).y, 0);

        // This keeps two thirds of the old delta and adds a third of the new step, which is
        // previous minus current and so points against the finger's motion. For example, with an
        // old x of 6 and a step of 100 to 91, the result is (12 + 9) / 3 = 7.
        offset = (_touchDelta * 2.0f + (_prevPosition - curPosition)) / 3.0f;
        if (maxXDelta == 0f && maxYDelta == 0f) return offset;

        // A limit of zero or below leaves that axis unclamped.
        if (maxXDelta > 0f)
            offset.x = Mathf.Clamp(offset.x, -maxXDelta, maxXDelta);

        if (maxYDelta > 0f)
            offset.y = Mathf.Clamp(offset.y, -maxYDelta, maxYDelta);

        return offset;
    }

    /// <summary>
    /// The position of the finger with this id, or the mouse's when no touch has it.
    /// </summary>
    private Vector2 GetInputTouch(int touchId)
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).fingerId == touchId)
                return Input.GetTouch(i).position;
        }
        return GetEditorMousePosition();
    }

    protected Vector2 GetEditorMousePosition()
    {
        return Input.mousePosition;
    }

    protected virtual void OnTouchDown() { }

	protected virtual void OnTouchHold() { }

	protected virtual void OnTouchUp() { }

	protected virtual void OnNoTouch() { }

	protected virtual void OnUpdate() { }
	
}
