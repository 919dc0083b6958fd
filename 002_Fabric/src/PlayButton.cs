/*
 * Pressing the button disables island input and plays the pressed clip. Releasing re-enables input
 * and plays the release clip, whose completion callback fires playDelegate once per press.
 * ExecuteState opens or closes the lid to match the enabled state.
 */
using UnityEngine;

public class PlayButton : Input3D {
	bool onClickBegin;
	public BaseInput islandInput;
	public Renderer _myRenderer;
	
	public AnimationCallback buttonAnimation;
	public Animation buttonTopAnimation;

	public delegate void OnPlay_Event ();
	public event OnPlay_Event playDelegate;
	
	bool _opened = false;

	protected override void OnTouchDown () {
		GameController.Instance.UserAnalytics.boardBeforePlay = true;
		onClickBegin = true;
		islandInput.Disable ();
		buttonAnimation.PlayAnimation("ButtonPressed");
	}
	
	protected override void OnTouchHold () {

	}
	
	protected override void OnTouchUp () {  
		islandInput.Enable (true);
		buttonAnimation.PlayAnimation("ButtonReleased", OnClickBegin);
	}
	
	protected override void OnUpdate () {

	}

	void OnClickBegin () {
		// The flag makes sure one press fires Play at most once.
		if (onClickBegin) {
			onClickBegin = false;
			if (playDelegate!=null){
				playDelegate();
			}
		}
	}
	
	public override void ExecuteState(){
		base.ExecuteState();
	
		buttonTopAnimation.Stop ();

		// _opened stops the open or close clips from replaying when the state has not changed.
		if(_enabled && !_opened){
			buttonTopAnimation.Play("TapaOpen");
			buttonAnimation.PlayAnimation("ButtonUnlock");
			_opened = true;
		}else if(!_enabled && _opened){
			buttonTopAnimation.Play("TapaClose");
			buttonAnimation.PlayAnimation("ButtonPressed");
			_opened = false;
		}
		
	}
	
}
