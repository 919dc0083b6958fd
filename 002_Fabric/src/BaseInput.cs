using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Touch input base. Each frame it follows one finger (or the mouse), picks the collider under it
/// with a ray from inputCamera, raises the touch events and calls the subclass hooks. A touch
/// that lifts soon and near where it began is also a Tap.
/// </summary>
public abstract class BaseInput : MonoBehaviour
{
	/// <summary>
	/// The inputs that can be switched off. The type is TOUCH_START while the finger is down and
	/// TOUCH_END once it lifts.
	/// </summary>
	public enum INPUT_TYPE
	{
		TOUCH_START,
		TOUCH_END
	}

	const float TAP_MAX_TIME = 0.5f;

	public delegate void OnInput_Event(InputObject iObject);
	public event OnInput_Event ON_TOUCH_START;
	public event OnInput_Event ON_TOUCH_HOLD;
	public event OnInput_Event ON_TOUCH_UP;

	/// <summary>
	/// The camera whose rays pick; Camera.main when not set. The board's input uses the board
	/// camera.
	/// </summary>
	public Camera inputCamera;

	/// <summary>
	/// The tutorial that drives this input, or null.
	/// </summary>
	[HideInInspector]
	public TutoManager tuto;

	List<INPUT_TYPE> _inputs = new List<INPUT_TYPE>();
	bool _enabled = true;
	bool _touching = false;
	InputObject _iObject;
	Vector3 _startPosition;
	Vector3 _lastPosition;
	float _startTime;

	void Start()
	{
		InitializeInput();
	}

	void Update()
	{
		if(!_enabled)
			return;

		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began)
				TouchStart(touch.position);
			else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				TouchEnd(touch.position);
			else
				TouchHold(touch.position);
		}
		else if(Input.GetMouseButtonDown(0))
			TouchStart(Input.mousePosition);
		else if(Input.GetMouseButtonUp(0))
			TouchEnd(Input.mousePosition);
		else if(Input.GetMouseButton(0))
			TouchHold(Input.mousePosition);
	}

	#region Touch phases
	void TouchStart(Vector3 position)
	{
		_touching = true;
		_startPosition = _lastPosition = position;
		_startTime = Time.time;

		_iObject = new InputObject();
		_iObject.inputType = INPUT_TYPE.TOUCH_START;
		Pick(position);

		if(_inputs.Contains(INPUT_TYPE.TOUCH_START))
		{
			if(ON_TOUCH_START != null)
				ON_TOUCH_START(_iObject);
			OnTouchStart(_iObject);
		}
	}

	/// <summary>
	/// The hold keeps the object picked at the start and goes with TOUCH_START.
	/// </summary>
	void TouchHold(Vector3 position)
	{
		// A touch that began while this input was off is ignored until it lifts.
		if(!_touching)
			return;

		Measure(position);

		if(_inputs.Contains(INPUT_TYPE.TOUCH_START))
		{
			if(ON_TOUCH_HOLD != null)
				ON_TOUCH_HOLD(_iObject);
			OnTouchHold(_iObject);
		}
	}

	/// <summary>
	/// The release picks again, so Tap gets the object under the finger when it lifts. Tap is
	/// not one of the INPUT_TYPEs and is never switched off.
	/// </summary>
	void TouchEnd(Vector3 position)
	{
		if(!_touching)
			return;
		_touching = false;

		Measure(position);
		_iObject.inputType = INPUT_TYPE.TOUCH_END;
		Pick(position);

		if(_inputs.Contains(INPUT_TYPE.TOUCH_END))
		{
			if(ON_TOUCH_UP != null)
				ON_TOUCH_UP(_iObject);
			OnTouchEnd(_iObject);
		}

		// A tap moves less than a twentieth of the screen height, the swipe tolerance, e.g.
		// 36 px on a 720 px screen.
		if(_iObject.inputLenght <= TAP_MAX_TIME && Vector3.Distance(_startPosition, position) <= Screen.height / 20f)
		{
			Tap(_iObject);
		}
	}

	/// <summary>
	/// deltaVector is the move since the last frame; inputLenght the seconds since the touch
	/// began.
	/// </summary>
	void Measure(Vector3 position)
	{
		_iObject.deltaVector = position - _lastPosition;
		_iObject.deltaMagnitude = _iObject.deltaVector.magnitude;
		_iObject.inputLenght = Time.time - _startTime;
		_lastPosition = position;
	}

	void Pick(Vector3 position)
	{
		Camera rayCamera = inputCamera != null ? inputCamera : Camera.main;
		RaycastHit hit;
		if(Physics.Raycast(rayCamera.ScreenPointToRay(position), out hit))
		{
			_iObject.pickedCollider = hit.collider;
			_iObject.pickedObject = hit.collider.gameObject;
		}
		else
		{
			_iObject.pickedCollider = null;
			_iObject.pickedObject = null;
		}
	}
	#endregion

	#region Hooks
	protected abstract void Tap(InputObject iObject);

	protected abstract void OnTouchStart(InputObject iObject);

	protected virtual void OnTouchHold(InputObject iObject)
	{
	}

	protected abstract void OnTouchEnd(InputObject iObject);
	#endregion

	#region Enabling
	/// <summary>
	/// Turning the input off drops the touch in progress, so its release gives no end event and no
	/// tap.
	/// </summary>
	public virtual void Enable(bool b = true)
	{
		_enabled = b;
		_touching &= b;
	}

	/// <summary>
	/// Turns the input off without going through the Enable overrides.
	/// </summary>
	public void Disable()
	{
		_enabled = false;
		_touching = false;
	}

	public bool GetEnableInput()
	{
		return _enabled;
	}

	/// <summary>
	/// Called from Start: turns touch start and touch end on and drops any touch in progress.
	/// </summary>
	public virtual void InitializeInput()
	{
		_inputs.Clear();
		_inputs.Add(INPUT_TYPE.TOUCH_START);
		_inputs.Add(INPUT_TYPE.TOUCH_END);
		_touching = false;
	}

	public void AddInput(INPUT_TYPE inputType)
	{
		if(!_inputs.Contains(inputType))
		{
			_inputs.Add(inputType);
		}
	}

	public void RemoveInput(INPUT_TYPE inputType)
	{
		_inputs.Remove(inputType);
	}

	/// <summary>
	/// The primary inputs are touch start (with its hold) and touch end; Tap stays on.
	/// </summary>
	public virtual void PausePrimaryInputs()
	{
		RemoveInput(INPUT_TYPE.TOUCH_START);
		RemoveInput(INPUT_TYPE.TOUCH_END);
	}

	public virtual void ResumePrimaryInputs()
	{
		AddInput(INPUT_TYPE.TOUCH_START);
		AddInput(INPUT_TYPE.TOUCH_END);
	}
	#endregion

	#region Tutorial
	/// <summary>
	/// Starts the tutorial coin groups on the level's speed; without a tutorial there are none.
	/// </summary>
	public virtual void StartTutoCoins(ObstacleGenerator levelGenerator)
	{
		if(tuto != null)
		{
			tuto._tutoObstacles.Initialize(levelGenerator);
			tuto._tutoObstacles.StartScrolling();
		}
	}

	public virtual void ShowTutoHint(TutoEnum _tutoEnum)
	{
		if(tuto != null)
		{
			tuto.ShowHint(_tutoEnum);
		}
	}
	#endregion
}
