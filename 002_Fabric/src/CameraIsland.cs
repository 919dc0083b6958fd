/*
 * Moves the camera along a curve between initialPos and finalPos as the slider changes, and
 * separately glides a pivot transform to a new target. Awake places finalPos at curve(0.6) of the
 * way toward the parent and keeps Update off until SetNewTarget starts a glide.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraIsland : MonoBehaviour {
	
	private const float PIVOT_SPEED = 3.5f;

	public Slider mainSlider;
	
	public AnimationCurve curve;

	public Transform initialPos,finalPos,pivotPos;

	float _sliderUp;
	Vector3 _newPivotPos,_oldPivotPos;

	float _timerPivot, _translatePivot;
	float _maxZoom = 0.6f;

	void Awake () {
		
		mainSlider.onValueChanged.AddListener(( float a) => {
			ZoomIt();
		});
		
		finalPos.position = Vector3.Lerp(initialPos.position, transform.parent.transform.position,  curve.Evaluate(_maxZoom));

		// The camera faces the zoom end point once, at Awake; zooming then moves it without
		// turning it.
		transform.LookAt(finalPos.position);

		this.enabled = false;
		
	}

	public void ZoomIt(){

		transform.position = Vector3.Lerp(initialPos.position, finalPos.position, curve.Evaluate(mainSlider.value));

	}

	public void ZoomIt(float value){

		mainSlider.value = value;
		ZoomIt();
	}

	public void SetNewTarget(Vector3 newTarget){
		
		_newPivotPos = newTarget;
		_oldPivotPos = pivotPos.position;
		_timerPivot = Time.time;
        this.enabled = true;
	}

	void Update(){
		
		// Progress advances at 3.5 per second, so a glide lasts about 0.29 s before Update
		// disables itself.
		_translatePivot = (Time.time - _timerPivot) * PIVOT_SPEED;
		
		pivotPos.position = Vector3.Lerp(_oldPivotPos, _newPivotPos, curve.Evaluate(_translatePivot));

		if(_translatePivot >= 1){this.enabled = false;}
	}
}
