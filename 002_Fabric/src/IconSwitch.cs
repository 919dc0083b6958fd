/*
 * Slides a new texture in by animating the material's horizontal texture offset. Because the timer
 * advances six times per second, the old image scrolls out over about a sixth of a second. The new
 * one then scrolls in from the opposite side, and the component disables itself.
 */
using UnityEngine;

public class IconSwitch : MonoBehaviour {
	
	public Renderer myRenderer;

	float _timer;
	float _intro;
	float _exit;
	Texture _regionTexture;
	bool _isEntering;
	Vector2 _offset = Vector2.zero;
	
	int _myDir = 1;
	
	
	public void NewIconCar (Texture _newCarTexture, int _dir) {
		// Passing the same texture again is ignored.
		if(_regionTexture != _newCarTexture){
			_regionTexture = _newCarTexture;
			_isEntering = false;
			_myDir = _dir;
			
			_intro = 0;
			_exit = -1 * _myDir;
			_timer = 0;
			enabled = true;
		}
	}
	
	
	void EnterNewTexture () {
		_timer = 0;		
		myRenderer.material.SetTexture("_MainTex", _regionTexture);
		_intro = 1 * _myDir;
		_exit = 0;
		_isEntering = true;
	}
	
	void Update () {
		_timer += Time.deltaTime * 6;
		_offset.x = Mathf.Lerp(_intro, _exit, _timer);
		myRenderer.material.SetTextureOffset("_MainTex", _offset);
				
		if(_timer > 1){		
			if(!_isEntering){
				EnterNewTexture ();
			}else{
				enabled = false;	
			}
		}
	
	}
	
}
