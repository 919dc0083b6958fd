/*
 * Drives the region-selection ball. While locked, a horizontal drag steps the selected index one
 * region left or right; while unlocked, drags and their decaying inertia rotate the navigation
 * object and pan the camera. Each step tells the island the region, slides in the region's icon,
 * and waits for the camera's overNewTarget event. OverNewRegion then continues a straight jump one
 * step at a time. After arrivals and lock changes, regions under fire on each side of the current
 * index are raised through regionSelectedDelegate for the warning arrows.
 */
using UnityEngine;
using System.Collections.Generic;

public class IslandBall3D : Input3D {

	#region Fields
	/// <summary>
	/// Current index into iRegion; _iRegionNewIndex is the target that a straight jump walks
	/// toward.
	/// </summary>
	int _iRegionIndex = 1;
	int _iRegionNewIndex;
	public IslandB island;
	
	const int MINY_ROTATION = 5;
	const int MAXY_ROTATION = 45;
	/// <summary>
	/// Minimum horizontal touch travel before a locked drag counts as a step.
	/// </summary>
	const int TOLERANCE = 1;

	Vector3 _initialAngle;
	Vector2 _initialTouch;
	List<IslandRegion> _leftRegion = new List<IslandRegion>();
	List<IslandRegion> _rightRegion = new List<IslandRegion>();

	public IslandRegion[] iRegion;

	public IslandRegion myRegion;
	
	public Renderer myRenderer;
	
	public GameObject navigation3DControl;
	public CameraZoom cameraZoom;

	public Renderer internalIcon;
	public Texture arrowTexture;
	public Texture regionTexture;
	public Texture arrowBallTexture;
	public Texture regionBallTexture;	
	
	public PanArrow panArrow;
	
	public IconSwitch iconSwitch;
	
	/// <summary>
	/// _isSwiping allows one step per touch and is reset on touch down; _isTravelling blocks steps
	/// until the camera reports arrival.
	/// </summary>
	bool _isGoStraightToRegion;
	bool _isSwiping;
	bool _isTravelling;
	
	//Ball Rotation
	Vector3 _pan = Vector3.zero;

	int _inertiaXDirection = -1;
	
	public float panSpeed;
	#endregion
	
	#region Delegates
	
	public delegate void MoveBallToNextRegio_Event ();
	public delegate void OnRegionSelected_Event (List<IslandRegion> lr, List<IslandRegion> rr);
	
	public event MoveBallToNextRegio_Event moveBallToNextRegion;
	public event OnRegionSelected_Event regionSelectedDelegate;
	#endregion
	
	#region Getters/Setters
	public bool _isLocked;
	public bool IsLocked {
		get { return _isLocked; } 
		// Unlocking raises the current side lists. Locking rebuilds them through CrisisArrow
		// unless the current region is itself under fire.
		set {  
			_isLocked = value; 
			if(!_isLocked){
				regionSelectedDelegate(_leftRegion, _rightRegion);
			}else{
				if(!iRegion[_iRegionIndex].CheckIfIsUnderFire()){
					CrisisArrow();
				}
			}			
		}
	}
	#endregion

	public void SetRegionIndex(int i){
		_iRegionIndex = i+1;
		_iRegionNewIndex = i;
	}

	public void Init () {
		_isGoStraightToRegion = false;
		// The camera's arrival event ends each step.
		cameraZoom.overNewTarget += () => {
			OverNewRegion();
		};
		
		// Captured so resetAngle can restore the navigation object.
		_initialAngle = navigation3DControl.transform.eulerAngles;
	}
	
	protected override void OnTouchDown () {
		GameController.Instance.UserAnalytics.boardBeforePlay = true;
		_isSwiping = false;
		_initialTouch = GetEditorMousePosition ();
	}
	
	protected override void OnTouchHold () {

		if (navigation3DControl != null) {
			if (!IsLocked) {		
				PanAcrossRegion ();
			} else {
			
				moveBallToNextRegion();
				
				// Vertical drag is dropped while locked; only yaw around local up is applied.
				_touchDelta.y = 0;
				navigation3DControl.transform.Rotate(Vector3.up, _touchDelta.x, Space.Self);

				// Example: touch began at x=100 and is now at 98. The difference of 2 is at least
				// 1 and positive, so the target is index-1, clamped to [0, Length-1].
				if( Mathf.Abs(_initialTouch.x - GetEditorMousePosition().x) >= TOLERANCE && !_isSwiping && !_isTravelling){
					_iRegionNewIndex = Mathf.Clamp( (_initialTouch.x - GetEditorMousePosition().x) > 0 ? 
					                               _iRegionIndex - 1 : 
					                               _iRegionIndex + 1, 0, iRegion.Length-1);
					
					GoToNextRegion(_iRegionNewIndex);
				}

			}
		}
	}
	
	protected override void OnTouchUp () {
		if (!IsLocked) {
			panArrow.ResetArrowRotationAhead ();			
		}
	}
	
	protected override void OnUpdate () {

		CalculateInertia ();
	
	}
	
	void CalculateInertia () {
		// Each frame, a delta component beyond ±0.6 shrinks by 0.5 toward zero. For example, x=2.0
		// goes to 1.5, then 1.0, then 0.5, after which both components are zeroed. y only decays
		// when unlocked.
		if (_touchDelta.x > 0.6f || _touchDelta.x < -0.6f || _touchDelta.y > 0.6f || _touchDelta.y < -0.6f) {
			if (_touchDelta.x > 0.6f) {
				_touchDelta.x -= 0.5f;
				_inertiaXDirection = 1;
			} else if (_touchDelta.x < -0.6f) {
				_touchDelta.x += 0.5f;
				_inertiaXDirection = -1;
			}
			
			if (!IsLocked) {
				if (_touchDelta.y > 0.6f) {
					_touchDelta.y -= 0.5f;
				} else if (_touchDelta.y < -0.6f) {
					_touchDelta.y += 0.5f;
				}
			}
			
			if (navigation3DControl != null && !IsLocked) {
				PanAcrossRegion ();
			}
		} else {
			_touchDelta.x = 0;
			_touchDelta.y = 0;
		}
	}

	public void GoToStraightToRegion (string regName) {
		_isGoStraightToRegion = true;
		GoToNextRegion(regName);
	}

	/// <summary>
	/// Matches regName against object names; each match starts a step.
	/// </summary>
	public void GoToNextRegion (string regName) {
		for (int i = 0; i < iRegion.Length; i++) {
			if(regName == iRegion[i].name){
				_iRegionNewIndex = i;
				GoToNextRegion (_iRegionNewIndex);
			}
		}
		
	}

	public void GoToNextRegion (int i) {
		//AUDIO
		GameController.Instance.AudioManager.PlaySound(GameSoundType.CONTROLBOARD_ROTATION_ICONS);
		
		if (_iRegionIndex != i) {
			// Moves only one index toward i; OverNewRegion repeats the call while a straight jump
			// is active. Going from 1 to 4 steps through 2, 3 and 4 on successive arrivals.
			_iRegionIndex = i > _iRegionIndex ? _iRegionIndex + 1 : _iRegionIndex - 1;
			
			_isSwiping = true;
			_isTravelling = true;
			
			island.RegionSelected(iRegion[_iRegionIndex]);
			regionTexture = iRegion[_iRegionIndex].GetRegionCarTexture();
			// The slide direction comes from the drag since the last touch down: a leftward drag
			// gives 1, anything else -1.
			iconSwitch.NewIconCar(regionTexture, ((_initialTouch.x - GetEditorMousePosition().x) > 0)?1:-1);
		}else{
			// Already at i: ends any straight jump and just refreshes the selection and the icon.
			_isGoStraightToRegion = false;
			island.RegionSelected(iRegion[_iRegionIndex]);
			regionTexture = iRegion[_iRegionIndex].GetRegionCarTexture();
			iconSwitch.NewIconCar(regionTexture, ((_initialTouch.x - GetEditorMousePosition().x) > 0)?1:-1);
		}
	
	}

	public void OverNewRegion () {
		// Cleared first, so a next step of a straight jump keeps its own travel flag.
		_isTravelling = false;
		if(_isGoStraightToRegion){			
			GoToNextRegion(_iRegionNewIndex);	
		}
		if(!iRegion[_iRegionIndex].CheckIfIsUnderFire())
			CrisisArrow ();
		else{
			regionSelectedDelegate(_leftRegion, _rightRegion);
		}
	}
	
	void PanAcrossRegion() {
		// Horizontal drag rolls around world forward and vertical drag around world left; the
		// negated deltas become the pan vector for the arrow and the camera.
		navigation3DControl.transform.Rotate(Vector3.forward, _touchDelta.x, Space.World);
		navigation3DControl.transform.Rotate(Vector3.left, _touchDelta.y, Space.World);
		
		_pan.x = _touchDelta.x * -1;
		_pan.z = _touchDelta.y * -1;
		
		panArrow.SetArrowRotationAhead (_pan);
		cameraZoom.SetPanOffset(_pan * panSpeed);
	}
	
	
	void CrisisArrow () {
		// The region at the current index is excluded. The lists are cleared right after the
		// event, so receivers must read them during the call.
		for (int i = 0; i < iRegion.Length; i++) {
			if(iRegion[i].CheckIfIsUnderFire()){
				if(i < _iRegionIndex){
					_leftRegion.Add(iRegion[i]);
				}else if(i > _iRegionIndex){
					_rightRegion.Add(iRegion[i]);
				}
			}
		}
		regionSelectedDelegate(_leftRegion, _rightRegion);
		_leftRegion.Clear();
		_rightRegion.Clear();
	}

	public int GetIndexRegion () {
		return _iRegionIndex;
	}

	public bool IsSelectedRegionBlocked () {
		return iRegion[_iRegionIndex].GetRegionState() == RegionStates.Blocked;
	}
	
	public void resetAngle () {
		navigation3DControl.transform.eulerAngles = _initialAngle;
	}

}
