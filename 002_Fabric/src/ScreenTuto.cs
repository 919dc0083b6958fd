/*
 * Drives tutorial hints through Animator triggers. ShowTutoHint moves the hint target and fires
 * the trigger named by the clip, and HideTutoHint fires the None trigger. OnOkShown raises
 * okHintShown to any listeners.
 */
using UnityEngine;

public class ScreenTuto : MonoBehaviour 
{
	private string _currentClip = "None";
	private static string HIDE_TUTO = "None";
	public Animator myAnimator;
	public RectTransform toPos;

	public delegate void OkHintShown_Event();
	public event OkHintShown_Event okHintShown;

	public void ShowTutoHint(string animationClip, Vector3 pos)
	{
		// Both pending triggers are reset first, so a hide or an earlier hint set before this call
		// does not fire after the new one.
		myAnimator.ResetTrigger(HIDE_TUTO);
		myAnimator.ResetTrigger(_currentClip);
		// Z is forced to 0, so only the x and y of the caller's point are used.
		pos.z = 0;
		toPos.transform.position = pos;
		_currentClip = animationClip;
		myAnimator.SetTrigger(_currentClip);
	}

	public void HideTutoHint()
	{
		myAnimator.ResetTrigger(_currentClip);
		myAnimator.SetTrigger(HIDE_TUTO);
	}

	public void OnOkShown()
	{
		if(okHintShown != null)
		{
			okHintShown();
		}
	}
}
