/*
 * Drives a camera with slider zoom, clamped panning and pivot glides. ZoomIt moves the camera
 * between initialPos and finalPos and scales the pan offset by the same curve value, and it clears
 * the offset when the slider is exactly zero. SetPanOffset accumulates offsets within plus or
 * minus the boundaries on x and z. SetNewTarget glides pivotPos to a new point over about 0.29 s,
 * then disables Update and raises overNewTarget.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraZoom : MonoBehaviour {
    private const float PIVOT_SPEED = 3.5f;
    bool onClickBegin;
    public Slider mainSlider;

    public AnimationCurve curve;
    Vector2 _panBoundaries;
    Vector3 _panPosOffset;
    public Transform initialPos, finalPos, pivotPos, panPos;

    float _sliderUp;
    Vector3 _newPivotPos, _oldPivotPos;

    float _timerPivot, _translatePivot;
    float _maxZoom = 0.6f;
    
    public event OverNewTarget_Event overNewTarget;
    public delegate void OverNewTarget_Event();

    void Awake() {

        mainSlider.onValueChanged.AddListener((float a) => {
            ZoomIt();
        });

        // finalPos is the zoom end point, placed at curve(0.6) of the way from initialPos to the
        // parent.
        finalPos.position = Vector3.Lerp(initialPos.position, transform.parent.transform.position,  curve.Evaluate(_maxZoom));

        _panPosOffset = Vector3.zero;

        transform.LookAt(finalPos.position);

        this.enabled = false;
    }

    public void ZoomIt(){

        transform.position = Vector3.Lerp(initialPos.position, finalPos.position, curve.Evaluate(mainSlider.value));
        panPos.localPosition = Vector3.Lerp(Vector3.zero, _panPosOffset, curve.Evaluate(mainSlider.value));

        // Only an exact zero clears the accumulated pan, so the next zoom in starts centred.
        if(mainSlider.value == 0){

            _panPosOffset = Vector3.zero;
        }

    }

    public void ZoomIt(float value){

        mainSlider.value = value;
        ZoomIt();
    }

    public void SetNewTarget(Vector3 newTarget){
        
        _newPivotPos = newTarget;
        // Starting from the pivot's current position lets a new target take over a glide in
        // progress without a jump.
        _oldPivotPos = pivotPos.position;
        _translatePivot = 0;
        _timerPivot = Time.time;
        this.enabled = true;
    }

    public void setPanBoundaries(Vector2 boundaries){

        _panBoundaries = boundaries;
    }

    public void SetPanOffset(Vector3 offset){
        
        _panPosOffset += offset;

        // For example, boundaries of (2, 3) clamp an accumulated x of 2.5 to 2; the y boundary
        // limits z.
        _panPosOffset.x = Mathf.Clamp(_panPosOffset.x, _panBoundaries.x * -1 ,_panBoundaries.x);
        _panPosOffset.z = Mathf.Clamp(_panPosOffset.z,  _panBoundaries.y * -1, _panBoundaries.y);
        
        // The visible pan is the offset scaled by the curve at the current slider value, the same
        // as in ZoomIt.
        panPos.localPosition = Vector3.Lerp(Vector3.zero, _panPosOffset, curve.Evaluate(mainSlider.value));
    }

    void Update(){
        
        _translatePivot = (Time.time - _timerPivot) * PIVOT_SPEED;
        
        pivotPos.position = Vector3.Lerp(_oldPivotPos, _newPivotPos, curve.Evaluate(_translatePivot));

        if(_translatePivot > 1){

            this.enabled = false;
            // The event fires once per glide, on the frame the component disables itself.
            overNewTarget();
        }
    }
}
