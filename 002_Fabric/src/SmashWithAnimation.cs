/*
 * A smash input that scrubs an Animation clip instead of a numeric meter. A DoAction opens a
 * window in which the meter rises at smashDamage per second; outside that window it drains at
 * smashResistence per second. The meter is used as the clip's playback time. StartInput reads the
 * target, so it must run before UpdateInput.
 */
using UnityEngine;

public class SmashWithAnimation : SpecialInput {
    public float smashDamage;
    public float smashResistence;
    public Animation animationByFrame;
    public string animationName;
    public ParticleSystem pSystem;

    private float numberTarget;
    private float _animationLength;
    private float _internalSmash;
    private bool _smashing;

    private float _internalTimer;

    public override void DoAction ()
    {
        Smash();
    }

    public void Smash()
    {
        _smashing = true;
        if (pSystem != null)
        {
            pSystem.Play();
        }
    }

    public override void StartInput()
    {
        base.StartInput();
        // The target is the clip length minus one second; for example, a 3 second clip gives a
        // target of 2.
        numberTarget = _animationLength = animationByFrame[animationName].length - 1;
    }

    public override void UpdateInput()
    {
        if(_smashing == true)
        {
            animationByFrame.Play(animationName);

            // Reaching the target clamps the meter to it and ends the input, skipping the graphics
            // update for that frame.
            if (_internalSmash + smashDamage * Time.deltaTime < numberTarget)
            {
                _internalSmash += smashDamage * Time.deltaTime;
            }
            else {
                _internalSmash = numberTarget;
                EndInput();
                return;
            }            
        }
        else if (_internalSmash > 0)
        {
            _internalSmash -= smashResistence * Time.deltaTime;
        }
        else
        {
            _internalSmash = 0;
        }

        // The timer runs every frame, not from the last press, so _smashing is cleared each time
        // it passes one second. A press keeps the meter rising only until that next reset, at most
        // about a second.
        if (_internalTimer < 1)
        {
            _internalTimer += Time.deltaTime;
        }
        else {
            _smashing = false;
            _internalTimer = 0;
        }

        if (graphic != null)
        {
            graphic.UpdateGraphics(_internalSmash / numberTarget);
        }

        if (animationByFrame != null)
        {
            // Setting time directly makes the clip show the pose found at the meter value, in
            // seconds.
            animationByFrame[animationName].time = _internalSmash;
        }
    }
}
