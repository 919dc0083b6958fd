/*
 * Turns repeated presses into a smash meter. Each DoAction adds smashDamage to an internal value,
 * and that value drains at smashResistence per second. UpdateInput is run every frame by the base
 * class while the input is active, and it ends the input once the value reaches numberTarget.
 */
using UnityEngine;

public class ButtonSmash : SpecialInput {

    public float numberTarget;
    public float smashDamage;
    public float smashResistence;
    public ShaderEffects rockEffect;
    public ParticleSystem pSystem;

    private float _animationLength;
    private float _internalSmash;

	public override void DoAction ()
    {
        Smash();
    }

    public void Smash()
    {
        _internalSmash += smashDamage;        
        if(pSystem != null)
        {
            pSystem.Play();
        }
    }

    public override void StartInput ()
    {
        base.StartInput ();
    }

    public override void UpdateInput ()
    {
        // Draining happens only after the target check. A value already at or above numberTarget
        // therefore ends the input before any decay is applied that frame.
        if (_internalSmash > 0)
        {
            if (_internalSmash >= numberTarget)
            {
                if(rockEffect != null)
                {
                    rockEffect.ResetEffect();
                }
                EndInput();
                return;
            }
            _internalSmash -= smashResistence * Time.deltaTime;
        }
        else {
            // A value drained below zero is only reset to zero here, on the following frame.
            _internalSmash = 0;
        }

        if(graphic != null)
        {
            // The ratio tracks progress toward the target; for example, a meter of 3 with a target
            // of 10 sends 0.3.
            graphic.UpdateGraphics(_internalSmash / numberTarget);
        }

        if(rockEffect != null)
        {
            rockEffect.Lerp(_internalSmash / numberTarget);
        }
    }
}
