/*
 * Runs one tappable house in a region's detail view: it shows happy or sad graphics, reacts to a
 * tap, and then stays hidden for a cooldown. SetId must run first, because _id is the key under
 * which GameController stores and reads the tap times, and SetId also finds the shared
 * HouseParticle. A mood arrives through OnRegionOpened or SetHouseState, and UpdateState then
 * chooses the graphics and the collider. A tap sets a _dontRespawn flag and records the current
 * time. While _update is on, Update polls CheckTimer, which clears the flag once the cooldown has
 * passed and redraws the house.
 */
using UnityEngine;
using System;

public class IslandHouse : MonoBehaviour
{
    public Animator animator;
    public Collider collider;
    public Animator houseAnimator;
    public GameObject happyGraphics;
    public GameObject sadGraphics;
    public Transform particleFromPosition;
    public int happinessQty = 3;
    /// <summary>
    /// Cooldown length in seconds, compared with the elapsed times GameController returns. With 0,
    /// no reading falls below it, so the cooldown ends on the next check.
    /// </summary>
    public float resetTimer;

    private Timer houseTimer;

    /// <summary>
    /// Each flag is true while a tapped house of that mood stays hidden. UpdateState and CheckTimer
    /// both read them, and a tap sets them.
    /// </summary>
    private bool _dontRespawnHappy = false;
    private bool _dontRespawnSad = false;

    private House_State _houseState;

    private HouseParticle _houseParticle;

    /// <summary>
    /// Set by OnRegionOpened and cleared by OnExit, so the cooldown is only polled while the
    /// details are open.
    /// </summary>
    private bool _update = false;

    private string _id;

    /// <summary>
    /// RegionDetailManager calls this in Awake with prefix plus index, so ids repeat across
    /// sessions for the same house.
    /// </summary>
    public void SetId(string id)
    {
        _id = id;
        _houseParticle = FindObjectOfType<HouseParticle>();
    }

    public void OnRegionOpened(House_State state)
    {
        _update = true;
        SetHouseState(state);
    }

    public void SetHouseState(House_State state)
    {
        // CheckTimer runs before the new state is stored. If a cooldown has expired it may redraw
        // with the old state, and the UpdateState below then redraws with the new one.
        CheckTimer();
        _houseState = state;
        UpdateState();        
    }

    public void OnTapped(Action happyCallback, Action sadCallback)
    {
        // Only HAPPY and SAD respond; an IDLE house ignores the tap. In both branches the collider
        // is disabled first, so a second tap can't repeat the reward while the animation plays.
        if(_houseState == House_State.HAPPY){
            collider.enabled = false;
            GameController.Instance.UserAnalytics.happyHouseTouched++;
            GameController.Instance.AudioManager.PlaySound( SOUNDS.HAPPY_HOUSE_TOUCHED);
            animator.SetTrigger("HappyTouched");
            if(happyCallback != null){
                happyCallback();
            }

            _dontRespawnHappy = true;

            // The tap time is stored under this house's id, so CheckTimer can later read back how
            // many seconds have passed.
            GameController.Instance.AddHappyHouseTimer(_id, DateTime.Now.ToFileTime());

        }else if(_houseState == House_State.SAD){
            collider.enabled = false;
            GameController.Instance.UserAnalytics.sadHouseTouched++;
            GameController.Instance.AudioManager.PlaySound( SOUNDS.SAD_HOUSE_TOUCHED);
            animator.SetTrigger("SadTouched");
            if(sadCallback != null){
                sadCallback();
            }

            // A sad tap plays its particles at once. Happy particles come later, from
            // HappyEffectFromAnimation.
            if(_houseParticle != null){
                _houseParticle.SadParticles(particleFromPosition.position);
            }

            _dontRespawnSad = true;

            GameController.Instance.AddSadHouseTimer(_id, DateTime.Now.ToFileTime());

        } 
    }

    /// <summary>
    /// Drives only houseAnimator, apart from the tap flags and graphics. IDLE fires no trigger.
    /// </summary>
    public void SetDecorationAnimatios(House_State state)
    {
        if(state == House_State.HAPPY)
        {
            if(houseAnimator != null)   
                houseAnimator.SetTrigger("Happy");
        }else if(state == House_State.SAD)
        {
            if(houseAnimator != null )  
                houseAnimator.SetTrigger("Sad");
        }
    }

    void Update()
    {
        if(!_update)
            return;

        // Polls only while a cooldown is pending; otherwise Update does nothing.
        if(_dontRespawnSad || _dontRespawnHappy)
        {
           CheckTimer();
        }
    }

    /// <summary>
    /// Adds happinessQty at the particle origin, plays the happy particles, and then SetIdle hides
    /// the house and blocks taps.
    /// </summary>
    public void HappyEffectFromAnimation()
    {
        if (IslandB.instance != null)
        {
            IslandB.instance.AddHappiness(happinessQty, particleFromPosition.position, true);
        }

        if (_houseParticle != null)
        {
            _houseParticle.HappyParticles(particleFromPosition.position);
        }
        SetIdle();
    }

    private void ResetHappyState()
    {
        _dontRespawnHappy = false;
        UpdateState();
    }

    private void ResetSadState()
    {
        _dontRespawnSad = false;
        UpdateState();
    }

    public House_State GetHouseState()
    {
        return _houseState;
    }

    /// <summary>
    /// Leaves _houseState unchanged, so a later UpdateState can bring the graphics back.
    /// </summary>
    public void SetIdle()
    {
        collider.enabled = false;
        sadGraphics.SetActive(false);
        happyGraphics.SetActive(false);
    }

    /// <summary>
    /// The collider follows the state, but a house hidden by its cooldown takes no taps until the
    /// cooldown ends.
    /// </summary>
    private void UpdateState()
    {
        collider.enabled = (_houseState != House_State.IDLE);

        if(_houseState == House_State.HAPPY)
        {
            if(_dontRespawnHappy)
            {
                collider.enabled = false;
                sadGraphics.SetActive(false);
                happyGraphics.SetActive(false);
                return;
            }

            happyGraphics.SetActive(true);
            sadGraphics.SetActive(false);
            animator.SetTrigger("HappyIdle");

        }else if(_houseState == House_State.SAD)
        {
            if(_dontRespawnSad)
            {
                collider.enabled = false;
                sadGraphics.SetActive(false);
                happyGraphics.SetActive(false);
                return;
            }

            sadGraphics.SetActive(true);
            happyGraphics.SetActive(false);
            animator.SetTrigger("SadIdle");
        }
    }
    private void CheckTimer()
    {
        // Both elapsed times are read on every call, even when only one flag is set.
        float _currentSadTime = GameController.Instance.GetSadHouseTimeInSec(_id);
        float _currentHappyTime = GameController.Instance.GetHappyHouseTimeInSec(_id);

        if(_dontRespawnSad)
        {
            // Example: with resetTimer 60, a reading of 30 keeps the house hidden. A reading of
            // 75, or any negative reading, ends the cooldown, removes the stored time and redraws
            // the house.
            if(_currentSadTime >= 0 && _currentSadTime < resetTimer)
            {
                _dontRespawnSad = true;
            }else
            {
                _dontRespawnSad = false;

                GameController.Instance.RemoveSadHouseTimer(_id);

                // Redraws only if the house currently shows the matching mood; a sad cooldown
                // ending doesn't disturb a happy house.
                if(_houseState == House_State.SAD)
                {
                    UpdateState();
                }
            }
        }
        
        if(_dontRespawnHappy)
        {
            if(_currentHappyTime >= 0 && _currentHappyTime < resetTimer)
            {
                _dontRespawnHappy = true;
            }else
            {   
                _dontRespawnHappy = false;
                GameController.Instance.RemoveHappyHouseTimer(_id);
                if(_houseState == House_State.HAPPY)
                {
                    UpdateState();
                }
            }
        }
    }

    /// <summary>
    /// Only polling stops here. The flags and stored times remain, so the next SetHouseState call
    /// catches up on the elapsed time.
    /// </summary>
    public void OnExit()
    {
        _update = false;
    }
}
