/*
 * Counts down secondsForCrisis through a single TimerManager timer and, when it runs out, destroys
 * the timer and calls the action given to Init. CheckTimeLapsed turns the elapsed time saved by
 * GameController into whole crisis periods.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class RegionTimer : MonoBehaviour 
{
    public float secondsForCrisis;
    private Action _timesUpCallback;
    private Timer _myTimer;
    private bool _isPaused;

    public void Init(Action timesUpCallback)
    {
        _timesUpCallback = timesUpCallback;
        StartTimer();
    }

    public void StartTimer()
    {
        // Only the first call creates the timer; later calls resume it if it is paused and
        // otherwise leave it running.
        if(_myTimer == null)
        {
            _myTimer = TimerManager.Instance.CreatTimer(secondsForCrisis, WeakRegion);
        }
        else if(_isPaused)
        {
            ResumeTimer();
        }
    }
    
    public void PauseTimer()
    {
        if (_myTimer != null)
        {
            _isPaused = true;
            _myTimer.Pause();
        }
    }
    
    public void ResumeTimer()
    {
        if (_myTimer != null)
        {
            _isPaused = false;
            _myTimer.Resume();
        }
    }

    public void DestroyTimer()
    {
        if (_myTimer != null)
        {
            _myTimer.Destroy();
        }
    }

    void WeakRegion()
    {
        DestroyTimer();
        
        if (_timesUpCallback != null)
            _timesUpCallback();
    }

    public int CheckTimeLapsed()
    {
        float secondsLapsed = GameController.Instance.GetRegionSavedTimer();
        float numberOfTimesOfCrisis = secondsLapsed / secondsForCrisis;
        DebugUtils.Log("Seconds Lapsed (Seconds): " + secondsLapsed);
        DebugUtils.Log("Times of Crisis: " + (int)numberOfTimesOfCrisis);
        // Only whole periods count: 250 saved seconds at 60 seconds per crisis gives 4.16, which
        // is returned as 4.
        return (int)Math.Floor(numberOfTimesOfCrisis);
    }

}
