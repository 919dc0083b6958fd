/*
 * Debrief item that stays visible in both layouts and lets subclasses adjust its RectTransform for
 * each one.
 */
using UnityEngine;

public class BothDebriefItems : DebriefItems {
	public override void Init(bool _isWithBoss){
		this.gameObject.SetActive(true);
		// _rect is set before the setting hooks run, so overrides can use it.
		_rect = GetComponent<RectTransform>();

		if(_isWithBoss){
			WithBossSetting();
		}else{
			WithoutBossSetting();
		}
	}

	protected virtual void WithBossSetting(){}

	protected virtual void WithoutBossSetting(){}

}
