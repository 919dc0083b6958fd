/*
 * Animates a bar and a pair of green and red indicator images toward a target value. AddValue
 * raises the target, but the animation starts only when the ParticleManager calls back
 * EnableUpdate; RemoveValue lowers the target and starts the animation at once. Update
 * interpolates from the current value to the target over about `seconds`, then clamps the result
 * to 0..maxValue and uses it as the next starting value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bar2D : MonoBehaviour {
	public RectTransform barSprite;
	public float seconds;
	public float maxValue, maxBarValue;

	public ParticleManager particleManager;
	public bool useHeight;
	public Image redLight,greenLight;
	
	float _currentValue, _previousValue;
	float _nextValue, _valueCalculation;
	bool _update;
	float _time;
	float _finalHeight;
	float _finalMask;

	public virtual void Init(float happiness) {
		_currentValue = happiness;
		_nextValue = _currentValue;
		SetBar(_currentValue);
	}

	public void PositionParticles(Vector3 position) {
		particleManager.PositionParticles(position);
	}

	/// <summary>
	/// Zero or negative values are ignored; RemoveValue is the way to lower the bar.
	/// </summary>
	public virtual void AddValue(int value) {

		if(value <= 0) {
			return;
		}

		// A second call before the animation ends adds to the target, from the same start value.
		_nextValue += value;

		particleManager.AnimateParticles(value, EnableUpdate);

	}

	public virtual void RemoveValue(float value) {

		if(value <= 0) {
			return;
		}

		_nextValue -= value;

		EnableUpdate();
	}

	void EnableUpdate() {
		this.enabled = true;
		_update = true;
	}

	void DisableUpdate() {
		this.enabled = false;
		_update = false;
	}

	void Update() {
		if(!_update) { return; }

		// Progress grows by frame time divided by seconds, at most 1 per frame; with seconds = 0.5
		// at 60 fps it passes 1 after about 30 frames.
		_time += Mathf.Clamp01(Time.deltaTime / seconds);
		_finalHeight = Mathf.Lerp(_currentValue, _nextValue, _time);
		
		SetBar(_finalHeight);
		
		// Lerp clamps t at 1, so the frame that overshoots still draws the exact target.
		if(_time > 1.0f) {
			
			_time = 0.0f;
			_currentValue = _nextValue;
			_previousValue = 0;
			DisableUpdate();

			// Clamping happens only after the animation, so the bar can briefly draw outside the
			// 0..maxValue range; it is then redrawn at the clamped value, the next start.
			CheckMax();
			CheckMin();
			_nextValue = _currentValue;
			SetBar(_currentValue);
		}
	}

	protected virtual void SetBar(float cValue) {
		
		float _final = Utils.RuleOfThree(maxValue, cValue, maxBarValue);

		if(useHeight) {
			
			barSprite.sizeDelta = new Vector2(barSprite.sizeDelta.x, _final);
		} else {
		
			barSprite.sizeDelta = new Vector2(_final, barSprite.sizeDelta.y);
		}

		//calculate
		_finalMask = Utils.RuleOfThree(maxValue, cValue, 1f);
		// Red's alpha is one minus green's, so the two always sum to 1 and cross-fade as the value
		// changes.
		greenLight.color = new Color(1f, 1f, 1f, _finalMask);
		_finalMask = 1 - _finalMask;
		redLight.color = new Color(1f, 1f, 1f, _finalMask);
	}

	void CheckMax() {
		if(_currentValue >= maxValue) {
			_currentValue = maxValue;
		} else {
			return;
		}
	}

	void CheckMin() {
		if(_currentValue <= 0) {
			_currentValue = 0f;
		} else {
			return;
		}
	}
	
}
