/*
 * Plays named animations through an Animator, by setting a trigger of that name, or else through a
 * legacy Animation component, by clip name and speed. Play, pause, resume and stop all use the
 * Animator whenever one is found. The last name played is kept so its trigger can be reset and its
 * legacy speed can be paused and restored. One overload adds an end event to the clip, which calls
 * back the caller's action.
 */
using System;
using UnityEngine;
#pragma warning disable 618

[RequireComponent(typeof(Animation))]
[ExecuteInEditMode]
public class AnimationManager : MonoBehaviour
{
    public GameObject childObject;
    public string defaultAnimationName;

    private Animation _animation;
    private string _currentAnimation;
    private AnimationEvent _eventCustom;
    private Action _onEnded;
    public Animator _animator;
									/// <summary>
									/// Speed of the last legacy play, which Resume restores after
									/// Pause has zeroed it.
									/// </summary>
									private float _currentSpeed = 1;

    private void Awake()
    {
        _animation = GetComponent<Animation>();
        // Clips start only when a PlayAnimation call names them.
        _animation.playAutomatically = false;

        if (_animator == null)
        {
            _animator = GetComponent<Animator>();
        }
    }

    public void ScaleAndHide(Vector3 size)
    {
        if (childObject == null)
            return;

        childObject.transform.localScale = size;
        childObject.SetActive(false);
    }

    #region Play Animation
    public void PlayAnimation()
    {
        ResetTrigger();
        _currentAnimation = defaultAnimationName;
        PlayAnimation(_currentAnimation);
    }



    public void PlayAnimation(string animationName, float animationSpeed = 1)
    {
        // This runs before the name changes, so it clears the previous animation's trigger rather
        // than the new one.
        ResetTrigger();
        _currentAnimation = animationName;

        if (_animator != null)
        {
            // With an Animator, the speed argument is ignored and the child object is not
            // activated.
            PlayTrigger(animationName);
            return;
        }

        if (childObject != null)
        {
            childObject.SetActive(true);
        }

        _currentAnimation = animationName;

        if (_animation == null)
            Debug.Log(name);

        _animation.Play(_currentAnimation);
        // A name missing from the Animation list has no state to take the speed.
        if (_animation[_currentAnimation] == null)
            return;
        _animation[_currentAnimation].speed = animationSpeed;
									_currentSpeed = _animation[_currentAnimation].speed;
    }

    public void Pause()
    {
        if(_animator != null)
        {
            _animator.speed = 0;
            return;
        }

        // Legacy clips are paused by setting their state speed to zero; nothing happens if no
        // animation has been played yet.
        if (!string.IsNullOrEmpty(_currentAnimation) && _animation[_currentAnimation] != null)
            _animation[_currentAnimation].speed = 0;
    }

    public void Resume()
    {
        if (_animator != null)
        {
            _animator.speed = 1;
            return;
        }

        // Restores the speed recorded by the last legacy PlayAnimation, for example 0.5 if the
        // clip was played at half speed.
        if (!string.IsNullOrEmpty(_currentAnimation) && _animation[_currentAnimation] != null)
									_animation[_currentAnimation].speed = _currentSpeed;
    }

    public void Stop()
    {
        if (_animator != null)
        {
            _animator.Stop();
            return;
        }

        _animation.Stop();
    }


    public void PlayAnimation(string animationName, Action onEnded)
    {
        ResetTrigger();
        _currentAnimation = animationName;
        _onEnded = onEnded;

        AnimationClip clip = _animation.GetClip(animationName);
        if (clip == null)
        {
            Debug.Log("Clip [" + animationName + "] is not in the Animation list. Please Drag and drop an animation with that name");
            return;
        }

        bool hasIt = false;
        // The event is added to the clip asset itself, so it stays for later plays. The search
        // keeps it from being added twice, while each call still replaces the completion action.
        AnimationEvent[] eventList = _animation.GetClip(animationName).events;
        _eventCustom = new AnimationEvent();
        _eventCustom.functionName = "OnAnimationEnded";

        for(int i = 0; i < eventList.Length; i++)
        {
            if (eventList[i].functionName == _eventCustom.functionName)
            {
                hasIt = true;
                break;
            }
        }

        if (!hasIt)
        { 
            // Placed at the clip's length so it fires when the last frame is reached.
            _eventCustom.time = _animation.GetClip(animationName).length;
            _animation.GetClip(animationName).AddEvent(_eventCustom);
        }

        _animation.Play(animationName);
    }

    public void OnAnimationEnded()
    {
        if (_onEnded != null)
            _onEnded();
    }

    #endregion

    #region Trigger Parameters

    public void PlayTrigger(string triggerName)
    {
        if (_animator == null)
            return;

        if (triggerName == string.Empty)
            return;

        // By this point the current name is already the new one, so any pending copy of this
        // trigger is cleared before it is set again.
        ResetTrigger();

        _animator.SetTrigger(triggerName);
    }

    void ResetTrigger()
    {
        if (_animator != null && _currentAnimation != null)
        {
            _animator.ResetTrigger(_currentAnimation);
        }
    }
    #endregion

}
