using System;
using UnityEngine;

/// <summary>
/// A countdown made by TimerManager.CreatTimer. It counts down while not paused and, when the time
/// is up, destroys itself and calls back. A destroyed timer compares equal to null, so its owner can
/// tell it has to make a new one.
/// </summary>
public class Timer : MonoBehaviour
{
	private float _secondsLeft;
	private Action _onDone;
	private bool _isPaused;

	/// <summary>
	/// Sets the seconds to wait and what to call then.
	/// </summary>
	public void Init (float seconds, Action onDone)
	{
		_secondsLeft = seconds;
		_onDone = onDone;
	}

	void Update ()
	{
		if (_isPaused || _onDone == null) {
			return;
		}

		_secondsLeft -= Time.deltaTime;
		if (_secondsLeft <= 0f) {
			Action onDone = _onDone;
			// Cleared first so the callback runs once even though the component lives to the end of
			// the frame.
			_onDone = null;
			Destroy (this);
			onDone ();
		}
	}

	/// <summary>
	/// Stops the countdown where it is.
	/// </summary>
	public void Pause ()
	{
		_isPaused = true;
	}

	/// <summary>
	/// Goes on counting down from where Pause left it.
	/// </summary>
	public void Resume ()
	{
		_isPaused = false;
	}

	/// <summary>
	/// Stops the timer for good: it will not call back.
	/// </summary>
	public void Destroy ()
	{
		_onDone = null;
		Destroy (this);
	}
}
