/*
 * Shows the pan direction with four arrow renderers and an Animator. Each call smooths the heading
 * and feeds it to HorizontalHeading and VerticalHeading. It then scrolls the texture of one arrow
 * per axis and zeroes the opposite one. ResetArrowRotationAhead clears the heading and all
 * offsets.
 */
using UnityEngine;

public class PanArrow : MonoBehaviour {
	
	public Animator anim;
	/// <summary>
	/// Indexed as 0 north, 1 south, 2 east, 3 west; at least four renderers are needed.
	/// </summary>
	public Renderer[] arrowRenderer;
	Vector3 _oldDir = Vector3.zero;
	float _arrowSpeed = 0.5f;
	public float tolerance = 0.75f;
	Vector2 _verticalOffset = Vector2.zero;
	Vector2 _horizontalOffset = Vector2.zero;

	public void SetRendererEnabled (bool b) {
		foreach (Renderer r in arrowRenderer) {
			r.enabled = b;
		}
	}

	public void SetArrowRotationAhead (Vector3 _dir) {

		_dir *= _arrowSpeed;
		// Example per axis, tolerance 0.75: old 0 and scaled new 1.2 give (1.2+0)/3 = 0.4. A
		// change of 0.75 or less keeps the old value.
		_dir.x = Mathf.Abs (_dir.x - _oldDir.x) > tolerance ? (_dir.x + _oldDir.x * 2) / 3 : _oldDir.x;
		_dir.z = Mathf.Abs (_dir.z - _oldDir.z) > tolerance ? (_dir.z + _oldDir.z * 2) / 3 : _oldDir.z;
		_oldDir = _dir;
		
		anim.SetFloat ("HorizontalHeading", _dir.x);
		anim.SetFloat ("VerticalHeading", _dir.z);
		
		if (_dir.z >= 0) {
			setNorthArrowOn (_dir.z);
		} else {
			setSouthArrowOn (_dir.z);
		}

		if(_dir.x >= 0) {
			setEastArrowOn (_dir.x);
		} else {
			setWestArrowOn (_dir.x);
		}
	}

	public void ResetArrowRotationAhead () {
		_oldDir = Vector3.zero;
		anim.SetFloat ("HorizontalHeading", _oldDir.x);
		anim.SetFloat ("VerticalHeading", _oldDir.z);
		
		foreach (Renderer myRender in arrowRenderer) {
			myRender.material.SetTextureOffset ("_MainTex", Vector2.zero);
		}
	}

	void setNorthArrowOn(float f){
		_verticalOffset.y = f;
		arrowRenderer [0].material.SetTextureOffset ("_MainTex", _verticalOffset);
		arrowRenderer [1].material.SetTextureOffset ("_MainTex", Vector2.zero);
	}
	
	void setSouthArrowOn(float f){		
		// Negated so the south and west offsets stay positive like north and east.
		_verticalOffset.y = f * -1;
		arrowRenderer [1].material.SetTextureOffset ("_MainTex", _verticalOffset);
		arrowRenderer [0].material.SetTextureOffset ("_MainTex", Vector2.zero);
	}

	void setEastArrowOn(float f){
		_horizontalOffset.y = f;
		arrowRenderer[2].material.SetTextureOffset ("_MainTex", _horizontalOffset);
		arrowRenderer [3].material.SetTextureOffset ("_MainTex", Vector2.zero);
	}
	
	void setWestArrowOn(float f){
		_horizontalOffset.y = f * -1;
		arrowRenderer [3].material.SetTextureOffset ("_MainTex", _horizontalOffset);
		arrowRenderer [2].material.SetTextureOffset ("_MainTex", Vector2.zero);
	}



}
