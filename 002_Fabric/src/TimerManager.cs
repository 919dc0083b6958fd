using System;
using UnityEngine;

/// <summary>
/// Timer manager.
/// Makes countdown timers. Each Timer is a component on the manager's object, which is kept across
/// scene loads, so the frame loop counts it down whatever scene is on.
/// </summary>
public class TimerManager : MonoBehaviour
{
	private static TimerManager _instance;

	/// <summary>
	/// The instance, made with its kept object on first use.
	/// </summary>
	public static TimerManager Instance {
		get {
			if (_instance == null) {
				GameObject timerObject = new GameObject ("USM_TimerManager");
				_instance = timerObject.AddComponent<TimerManager> ();
				timerObject.AddComponent<DontDestroyMe> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Creates a timer that calls onDone once, seconds from now, and then is gone.
	/// </summary>
	/// <returns>The timer, to pause, resume or destroy it.</returns>
	/// <param name="seconds">Seconds to wait.</param>
	/// <param name="onDone">Called when the time is up.</param>
	public Timer CreatTimer (float seconds, Action onDone)
	{
		Timer timer = gameObject.AddComponent<Timer> ();
		timer.Init (seconds, onDone);
		return timer;
	}
}
