/*
 * Plays clips on the required Animation component and reports when they end through a callback.
 * Each Play method stores its callback in _onEnded and checks that the clip exists. When a
 * callback is given, it also makes sure the clip has an AnimationEvent named OnAnimationEnded at
 * its last frame, then plays the clip. Unity then calls OnAnimationEnded on this object, which
 * clears _currentAnimation and runs the stored callback. Only one callback is held at a time, so a
 * new Play call replaces any pending one.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
[RequireComponent(typeof(Animation))]
public class AnimationCallback : MonoBehaviour
{
	/// <summary>
	/// Filled in Awake from the required Animation component. Every Play, Stop, Pause and Resume
	/// call goes through it, so they depend on Awake having run.
	/// </summary>
	[HideInInspector]
	public Animation animationComponent =  null;
	public string animationInName = string.Empty;
	public string animationOutName = string.Empty;

	/// <summary>
	/// Callback of the latest Play call. Each Play method overwrites it first, even when it then
	/// returns early.
	/// </summary>
	private Action _onEnded;

	private AnimationEvent _eventIn;
	private AnimationEvent _eventOut;
	private AnimationEvent _eventCustom;
	/// <summary>
	/// Name of the clip last started. OnAnimationEnded sets it to empty, and Pause and Resume skip
	/// work while it is empty.
	/// </summary>
	private string _currentAnimation;

	void Awake()
	{
		animationComponent = GetComponent<Animation>();
	}

	public void PlayFadeIn(Action onEnded)
	{
		_onEnded = onEnded;
		// The placeholder name stops before playing. Unlike PlayAnimation, this early return does
		// not invoke the callback.
		if(animationInName == "defaultIn")
		{
			Debug.Log("In animation is called defaultIn. Remember to change it to the screen animation name");
			return;
		}
		AnimationClip animation = animationComponent.GetClip(animationInName);
		if(animation == null)
		{
			Debug.Log("Clip ["+animationInName+"] is not in the Animation list. Please Drag and drop an animation with that name");
			return;
		}
		_currentAnimation = animationInName;
		if(onEnded != null)
		{
			// AddEvent changes the clip itself, so the event stays on the clip across calls.
			// Scanning by function name keeps repeated calls from adding a second end event.
			bool found = false;
			AnimationEvent[] list = animationComponent.GetClip(animationInName).events;
			_eventIn = new AnimationEvent();
			_eventIn.functionName = "OnAnimationEnded";
			for(int i=0;i<list.Length ;i++)
			{
				if(list[i].functionName == _eventIn.functionName)
				{
					found = true;
					break;
				}
			}
			if(!found)
			{
				// Setting the time to the clip length makes the event fire on the last frame; for
				// example, a 1.5 s clip gets its event at 1.5.
				_eventIn.time = animationComponent.GetClip(animationInName).length;
				animationComponent.GetClip(animationInName).AddEvent(_eventIn);
			}
		}
		animationComponent.Play(animationInName);
	}

	public void PlayFadeOut(Action onEnded)
	{
		_onEnded = onEnded;
		if(animationOutName == "defaultOut")
		{
			Debug.Log("Out animation is called defaultOut. Remember to change it to the screen animation name");
			return;
		}
		AnimationClip animation = animationComponent.GetClip(animationOutName);
		if(animation == null)
		{
			Debug.Log("Clip ["+animationOutName+"] is not in the Animation list. Please Drag and drop an animation with that name");
			return;
		}
		_currentAnimation = animationOutName;
		if(onEnded != null)
		{
			bool found = false;
			AnimationEvent[] list = animationComponent.GetClip(animationOutName).events;
			_eventOut = new AnimationEvent();
			_eventOut.functionName = "OnAnimationEnded";
			for(int i=0;i<list.Length ;i++)
			{
				if(list[i].functionName == _eventOut.functionName)
				{
					found = true;
					break;
				}
			}
			if(!found)
			{
				_eventOut.time = animationComponent.GetClip(animationOutName).length;
				animationComponent.GetClip(animationOutName).AddEvent(_eventOut);
			}
		}
		animationComponent.Play(animationOutName);
	}

	public void PlayAnimation(string animationName, Action onEnded = null)
	{
		_onEnded = onEnded;
		AnimationClip animation = animationComponent.GetClip(animationName);
		if(animation == null)
		{
			Debug.Log("Clip ["+animationName+"] is not in the Animation list. Please Drag and drop an animation with that name");
			// A missing clip still runs the callback at once, so the caller's flow goes on instead
			// of waiting for an end event that never comes.
			if(_onEnded != null)
			{
				_onEnded();
			}
			return;
		}
		_currentAnimation = animationName;
		if(onEnded != null)
		{
			bool found = false;
			AnimationEvent[] list = animationComponent.GetClip(animationName).events;
			_eventCustom = new AnimationEvent();
			_eventCustom.functionName = "OnAnimationEnded";
			for(int i=0;i<list.Length ;i++)
			{
				if(list[i].functionName == _eventCustom.functionName)
				{
					found = true;
					break;
				}
			}
			if(!found)
			{
				_eventCustom.time = animationComponent.GetClip(animationName).length;
				animationComponent.GetClip(animationName).AddEvent(_eventCustom);
			}
		}
		animationComponent.Play(animationName);
	}
	/// <summary>
	/// Target of the end events added above, reached by name through Unity's animation event
	/// dispatch. It runs whatever the latest Play call stored, which may be null when that call
	/// passed no callback.
	/// </summary>
	public void OnAnimationEnded()
	{
		_currentAnimation = string.Empty;
		if(_onEnded!= null)
		{
			_onEnded();
		}
	}

	public void Stop()
	{
		if(animationComponent.isPlaying)
		{
			animationComponent.Stop();
		}
	}

	public void Pause()
	{
		// Speed 0 freezes the clip without stopping it, so Resume continues from the same time by
		// setting the speed back to 1.
		if(animationComponent.isPlaying && _currentAnimation != string.Empty)
		{	
			animationComponent[_currentAnimation].speed = 0;
		}
	}

	public void Resume()
	{
		if(animationComponent.isPlaying && _currentAnimation != string.Empty)
		{	
			animationComponent[_currentAnimation].speed = 1;
		}
	}

	public  void CountDownFX()
	{
		// Only these two level names get a countdown sound. Any other level plays nothing.
		if(GameController.Instance.inGameData.LevelName == "SUBMARINE")
		{
			GameController.Instance.AudioManager.PlaySound(Audios.UI.COUNTDOWN);
		}
		else if(GameController.Instance.inGameData.LevelName == "DESERT")
		{
			GameController.Instance.AudioManager.PlaySound(Audios.UI.COUNTDOWN_SAND);
		}
	}
}
