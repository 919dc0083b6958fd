/*
 * Drives tweens for GameObjects. LerpManager keeps pools of MyLerp and MyQLerp components on its
 * own host object, hands out an idle one or adds a new component when none is idle, and each
 * component then animates itself in its own Update. MyLerp moves a position or Euler angles
 * between two vectors, with optional delay, curve and Slerp; MyQLerp turns a rotation toward a
 * target quaternion. On finishing, a pooled component only deactivates, so its IsActive flag is
 * what marks it free for reuse. MyLerpValue tweens a single float, is added fresh per call and
 * destroys itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LerpManager : MonoBehaviour {

	static LerpManager _instance;   
	static GameObject _lerpObject;
	List<MyLerp> _lerps = new List<MyLerp>();
	List<MyQLerp> _Qlerps = new List<MyQLerp>();

	int _lerpsQty = 5;
	int _QlerpsQty = 5;

	int _fixedDistance = 10;

	public static LerpManager Instance
	{
		get
		{        
			// A new host is created only when both the component and its GameObject read as null.
			if(_instance == null && _lerpObject == null)
			{            
				_lerpObject = new GameObject("_LerpManager");
				_instance = _lerpObject.AddComponent<LerpManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Preallocates five idle MyLerp and five idle MyQLerp components; Deactivate disables each, so
	/// Unity skips its Update until it is handed out.
	/// </summary>
	void Awake()
	{
		for(int i=0;i<_lerpsQty;i++)
		{
			MyLerp lerp = gameObject.AddComponent<MyLerp> ();
			lerp.Deactivate ();
			_lerps.Add (lerp);
		}

		for(int i=0;i<_QlerpsQty;i++)
		{
			MyQLerp lerp = gameObject.AddComponent<MyQLerp> ();
			lerp.Deactivate ();
			_Qlerps.Add (lerp);
		}
	}

	/// <summary>
	/// Reuses the first idle MyLerp, or adds and pools a new one when all are busy, so the pool
	/// grows past five and shrinks only through DestroyLerp.
	/// </summary>
	public MyLerp CreateLerp(GameObject objectToMove, Vector3 from, Vector3 to, float time, Action callback, AnimationCurve curve = null, float delay = 0, bool useSlerp = false, LERP_TYPE lerpType = LERP_TYPE.POSITION)
	{
		MyLerp lerp = null;

		lerp = GetLerp ();

		if(lerp == null)
		{
			lerp = gameObject.AddComponent<MyLerp>();
			_lerps.Add (lerp);
		}

		lerp.SetLerp (objectToMove, from, to, time, callback, curve, delay, useSlerp, lerpType);



		return lerp;
	}

	public MyLerp CreateLerpWithSpeed(GameObject objectToMove, Vector3 _from, Vector3 _to, float speed, Action callback, AnimationCurve curve = null, float delay = 0, bool useSlerp = false, LERP_TYPE lerpType= LERP_TYPE.POSITION)
	{
		MyLerp lerp = null;

		lerp = GetLerp ();

		if(lerp == null)
		{
			lerp = gameObject.AddComponent<MyLerp>();
			_lerps.Add (lerp);
		}

		// Scales the full-path duration by the share of the path still left from the object's
		// current position; e.g. from (0,0,0) to (10,0,0) with speed 2 and the object at (5,0,0)
		// gives 5 * 2 / 10 = 1 second.
		speed = Vector3.Distance (objectToMove.transform.position, _to) * speed / Vector3.Distance (_from, _to);
	
		// The lerp starts from the current position; _from is used only in the scaling above.
		lerp.SetLerp (objectToMove, objectToMove.transform.position, _to, speed, callback, curve, delay, useSlerp, lerpType);
		
		return lerp;
	}

	public MyLerp CreateLerpWithFixedSpeed(GameObject objectToMove, Vector3 _from, Vector3 _to, float speed, Action callback, AnimationCurve curve = null, float delay = 0, bool useSlerp = false, LERP_TYPE lerpType= LERP_TYPE.POSITION)
	{
		MyLerp lerp = null;

		lerp = GetLerp ();

		if(lerp == null)
		{
			lerp = gameObject.AddComponent<MyLerp>();
			_lerps.Add (lerp);
		}

		// Duration grows with path length relative to _fixedDistance: a 20-unit path with speed 1
		// takes 20 * 1 / 10 = 2 seconds, and the move still starts at the object's current
		// position.
		speed = Vector3.Distance (_from, _to) * speed / _fixedDistance;
		
		lerp.SetLerp (objectToMove, objectToMove.transform.position, _to, speed, callback, curve, delay, useSlerp, lerpType);

		return lerp;
	}

	/// <summary>
	/// Same pooling as CreateLerp, but on completion the callback receives data.
	/// </summary>
	public MyLerp CreateLerpWithData(GameObject objectToMove, Vector3 from, Vector3 to, float time, Action<object> callback, object data, AnimationCurve curve = null, float delay = 0, bool useSlerp = false , LERP_TYPE lerpType = LERP_TYPE.POSITION)
	{
		MyLerp lerp = null;

		lerp = GetLerp ();
		
		if(lerp == null)
		{
			lerp = gameObject.AddComponent<MyLerp>();
			_lerps.Add (lerp);
		}

		lerp.SetLerpWithData (objectToMove, from, to, time, callback, data, curve, delay, useSlerp, lerpType);


		return lerp;
	}

	/// <summary>
	/// The start rotation is read from the object at the moment of this call, inside SetQLerp.
	/// </summary>
	public MyQLerp CreateQLerp(GameObject objectToMove, Quaternion rotationTo, float time, Action callback)
	{
		MyQLerp lerp = null;
		
		lerp = GetQLerp ();
		
		if(lerp == null)
		{
			lerp = gameObject.AddComponent<MyQLerp>();
			_Qlerps.Add (lerp);
		}

		lerp.SetQLerp (objectToMove, rotationTo, time, callback);

		return lerp;
	}

	/// <summary>
	/// Not pooled: a new MyLerpValue is added on every call and removes itself on completion or
	/// ForceStop.
	/// </summary>
	public MyLerpValue LerpValue(float valueFrom, float valueTo, float time, Action<float> onUpdate, Action onFinished)
	{
		MyLerpValue lerp = gameObject.AddComponent<MyLerpValue> ();

		lerp.SetValueLerp (valueFrom, valueTo, time, onUpdate, onFinished);

		return lerp;
	}

	/// <summary>
	/// Only MyLerp components are paused. Elapsed time is summed from deltaTime inside Update, so a
	/// disabled lerp freezes its progress instead of jumping ahead on Resume; MyQLerp and
	/// MyLerpValue keep running.
	/// </summary>
	public void Pause()
	{
		int max = _lerps.Count;
		for(int i=0;i<max;i++)
		{
			if(_lerps[i].IsActive)
			{
				_lerps[i].enabled = false;
			}
		}
	}

	/// <summary>
	/// A paused lerp still has IsActive true, so it is resumed here and GetLerp does not hand it
	/// out meanwhile.
	/// </summary>
	public void Resume()
	{
		int max = _lerps.Count;
		for(int i=0;i<max;i++)
		{
			if(_lerps[i].IsActive)
			{
				_lerps[i].enabled = true;
			}
		}
	}

	/// <summary>
	/// Returns the first pooled MyLerp whose IsActive is false, or null when every one is busy.
	/// </summary>
	public MyLerp GetLerp()
	{
		int max = _lerps.Count;
		for(int i=0;i<max;i++)
		{
			if(!_lerps[i].IsActive)
				return _lerps[i];
		}
		return null;
	}

	public MyQLerp GetQLerp()
	{
		int max = _Qlerps.Count;
		for(int i=0;i<max;i++)
		{
			if(!_Qlerps[i].IsActive)
				return _Qlerps[i];
		}
		return null;
	}

	/// <summary>
	/// Called by DestroyLerp so the pool drops a component that is about to be destroyed.
	/// </summary>
	public void RemoveFromList(MyLerp lerp)
	{
		_lerps.Remove (lerp);
	}

}

public class MyLerp : MonoBehaviour
{
	/// <summary>
	/// Marks the component as in use; Activate and Deactivate set it together with enabled, while
	/// Pause changes only enabled.
	/// </summary>
	bool _active = false;
	GameObject _objectToMove;
	Vector3 _from;
	Vector3 _to;
	float _timeTakenDuringLerp;
	Action _callback;
	Action<object> _specialCallback;
	object _data;
	float _percent;
	float _timeStartedLerping;
	float timeSinceStarted;
	AnimationCurve _curve;
	float _delay;
	float _delayTimer;
	bool _useSlerp;
	LERP_TYPE _lerpType;

	public bool IsActive
	{
		get{ return _active; }
	}

	public void SetLerp(GameObject objectToMove, Vector3 from, Vector3 to, float time, Action callback, AnimationCurve curve, float delay, bool useSlerp, LERP_TYPE lerpType)
	{
		_objectToMove = objectToMove;
		_from = from;
		_to = to;
		_timeTakenDuringLerp = time;
		_callback = callback;
		// A pooled lerp may still hold the callback of an earlier use with data.
		_specialCallback = null;
		_curve = curve;
		_timeStartedLerping = Time.time;
		_delay = delay;
		_useSlerp = useSlerp;
		_lerpType = lerpType;

		timeSinceStarted = 0f;
		_delayTimer = 0f;
		Activate ();
	}

	public void SetLerpWithData(GameObject objectToMove, Vector3 from, Vector3 to, float time, Action<object> callback, object data, AnimationCurve curve, float delay, bool useSlerp, LERP_TYPE lerpType)
	{
		_objectToMove = objectToMove;
		_from = from;
		_to = to;
		_timeTakenDuringLerp = time;
		_specialCallback = callback;
		_data = data;
		_callback = null;
		_curve = curve;
		_timeStartedLerping = Time.time;
		_delay = delay;
		_useSlerp = useSlerp;
		_lerpType = lerpType;
		
		timeSinceStarted = 0f;
		_delayTimer = 0f;
		Activate ();
	}
	
	void Update ()
	{
		// The delay is spent first; elapsed time starts counting only once _delayTimer reaches
		// _delay, and the object is not touched until then.
		if (_delayTimer < _delay)
		{
			_delayTimer += Time.deltaTime;
			return;
		}
		timeSinceStarted += Time.deltaTime;
		// A duration of 0 divides a positive elapsed time by zero, which clamps to 1, so the lerp
		// lands on _to and finishes on its first counted frame.
		float _percentageComplete = Mathf.Clamp01 (timeSinceStarted / _timeTakenDuringLerp);

		// Activates the object every frame after the delay, so an object hidden before the call
		// appears when motion begins.
		_objectToMove.SetActive (true);

		// The curve maps progress to a blend factor; Vector3.Lerp and Vector3.Slerp clamp it to
		// 0..1, so curve values outside that range do not overshoot. Any LERP_TYPE other than
		// POSITION writes eulerAngles instead.
		if(_curve != null)
		{
			if(!_useSlerp)
			{
				if(_lerpType == LERP_TYPE.POSITION)
					_objectToMove.transform.position = Vector3.Lerp (_from, _to, _curve.Evaluate (_percentageComplete));
				else
					_objectToMove.transform.eulerAngles = Vector3.Lerp (_from, _to, _curve.Evaluate (_percentageComplete));
			}
			else
			{
				if(_lerpType == LERP_TYPE.POSITION)
					_objectToMove.transform.position = Vector3.Slerp (_from, _to, _curve.Evaluate (_percentageComplete));
				else
					_objectToMove.transform.eulerAngles = Vector3.Slerp (_from, _to, _curve.Evaluate (_percentageComplete));
			}
		}
		else
		{
			if(!_useSlerp)
			{
				if(_lerpType == LERP_TYPE.POSITION)
					_objectToMove.transform.position = Vector3.Lerp (_from, _to, _percentageComplete);
				else
					_objectToMove.transform.eulerAngles = Vector3.Lerp (_from, _to, _percentageComplete);
			}
			else
			{
				if(_lerpType == LERP_TYPE.POSITION)
					_objectToMove.transform.position = Vector3.Slerp (_from, _to, _percentageComplete);
				else
					_objectToMove.transform.eulerAngles = Vector3.Slerp (_from, _to, _percentageComplete);
			}
		}

		// Finishing only deactivates the component and keeps it in the pool for reuse.
		if (_percentageComplete >= 1.0f)
		{
			DisableLerp();
		}
	}

	/// <summary>
	/// Changes the target mid-flight; since each frame blends from the fixed _from, the object
	/// shifts toward the new target at once from its current blend point.
	/// </summary>
	public void UpdateTo(Vector3 vector)
	{
		_to = vector;
	}

	/// <summary>
	/// Unlike DisableLerp, removes the component from the pool and destroys it; passing false skips
	/// both callbacks.
	/// </summary>
	public void DestroyLerp(bool executeCallBacks = true)
	{
		Deactivate ();
		if(_callback!=null && executeCallBacks)
			_callback ();
		
		if(_specialCallback!=null && executeCallBacks)
			_specialCallback (_data);

		LerpManager.Instance.RemoveFromList (this);
		Destroy (this);
	}

	/// <summary>
	/// Deactivating before the callbacks frees the component, so a lerp created inside a callback
	/// may reuse this very component.
	/// </summary>
	public void DisableLerp()
	{
		Deactivate ();
		if(_callback!=null)
			_callback();
		
		if(_specialCallback!=null)
			_specialCallback(_data);
	}

	public void Activate()
	{
		_active = true;
		enabled = true;
	}
	
	public void Deactivate()
	{
		_active = false;
		enabled = false;
	}
}

/// <summary>
/// Tweens one float over time, reporting each frame's value to onLerpUpdate; each component serves
/// a single tween.
/// </summary>
public class MyLerpValue : MonoBehaviour 
{
	float _valueFrom;
	float _valueTo;
	float _time;
	Action<float> _onLerpUpdate;
	Action _onLerpFinished;

	float _value;
	float timeSinceStarted;
	float _timeTakenDuringLerp;

	public void SetValueLerp(float valueFrom, float valueTo, float time, Action<float> onLerpUpdate, Action onLerpFinished)
	{
		_valueFrom = valueFrom;
		_valueTo = valueTo;
		_timeTakenDuringLerp = time;
		_onLerpUpdate = onLerpUpdate;
		_onLerpFinished = onLerpFinished;
	}

	void Update ()
	{
		timeSinceStarted += Time.deltaTime;
		float _percentageComplete = Mathf.Clamp01 (timeSinceStarted / _timeTakenDuringLerp);
		
		// Recomputed from _valueFrom each frame, so UpdateValueTo takes effect at once: from 0 to
		// 10 over 2 seconds gives 5 at 1 second, and retargeting to 20 then gives about 10 on the
		// next frame.
		_value = Mathf.Lerp (_valueFrom, _valueTo, _percentageComplete);
		
		if(_onLerpUpdate!=null)
			_onLerpUpdate(_value);
		
		if (_percentageComplete >= 1.0f)
		{
			if(_onLerpFinished!=null)
				_onLerpFinished();
			
			// Destroy takes effect at the end of the frame, after onLerpFinished has run.
			Destroy (this);
		}
		
	}

	public void UpdateValueTo(float value)
	{
		_valueTo = value;
	}

	/// <summary>
	/// Ends the tween at its current value; the finished callback runs only when shootCallback is
	/// true.
	/// </summary>
	public void ForceStop(bool shootCallback)
	{
		if (shootCallback && _onLerpFinished != null)
			_onLerpFinished ();

		Destroy (this);
	}
}

public class MyQLerp : MonoBehaviour {
	bool _active = false;
	GameObject _objectToMove;
	Quaternion _from;
	Quaternion _to;
	float _timeTakenDuringLerp;
	Action _callback;
	float _percent;
	float timeSinceStarted;
	
	public bool IsActive
	{
		get{ return _active; }
	}
	
	public void SetQLerp(GameObject objectToMove, Quaternion rotationTo, float time, Action callback)
	{
		_objectToMove = objectToMove;
		// _from is recorded, but Update blends from the object's current rotation instead.
		_from = _objectToMove.transform.rotation ;
		_to = rotationTo;
		_timeTakenDuringLerp = time;
		_callback = callback;
		
		timeSinceStarted = 0f;
		Activate ();
	}
	void Update ()
	{
		timeSinceStarted += Time.deltaTime;
		float _percentageComplete = Mathf.Clamp01 (timeSinceStarted / _timeTakenDuringLerp);
		
		// Blending from the current rotation with a growing fraction front-loads the turn; at a
		// fraction of 1 Slerp returns exactly _to.
		_objectToMove.transform.rotation = Quaternion.Slerp (_objectToMove.transform.rotation, _to, _percentageComplete);
		
		if (_percentageComplete >= 1.0f)
		{
			DisableLerp();
		}
	}
	
	public void DisableLerp()
	{
		Deactivate ();
		if(_callback!=null)
			_callback();
	}
	
	public void Activate()
	{
		_active = true;
		enabled = true;
	}
	
	public void Deactivate()
	{
		_active = false;
		enabled = false;
	}
}
