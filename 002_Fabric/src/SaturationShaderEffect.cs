/*
 * Sets a _Saturation float on the shared material of each assigned renderer. CHANGE_VALUE jumps
 * straight to valueTo, while other types turn on Update. There, PING_PONG swings saturation
 * between 0 and 1, and LERP_CLAMP moves it from valueFrom to valueTo over time seconds and then
 * stops. ResetEffect restores valueFrom.
 */
using UnityEngine;

public class SaturationShaderEffect : ShaderEffects
{
    public string animationUnderAttack;
    public string animationHappy;
    public float valueFrom = 1;
    public float valueTo = 0.3f;

    public override void Activate()
    {
        if (aType == AnimationType.CHANGE_VALUE)
        {
            ChangeSaturation(valueTo);
            _useUpdate = false;
        }
        else
        {
            _useUpdate = true;
        }
    }

    public override void Deactivate()
    {
        ResetEffect();
    }

    public override void ResetEffect()
    {
        ChangeSaturation(valueFrom);
        _useUpdate = false;
    }

    void Update()
    {
        if (!_useUpdate)
        {
            return;
        }
        if (aType == AnimationType.PING_PONG)
        {
            _value = PingPong(Time.time);
        }
        else if (aType == AnimationType.LERP_CLAMP)
        {
            _timeSinceStarted += Time.deltaTime;
            _timeLapsed = _timeSinceStarted / time;
            // With the defaults of 1 and 0.3 and time 1, half a second in gives 0.65.
            _value = LerpClamp(_timeLapsed, valueFrom, valueTo);
            if (_value == valueTo)
            {
                _useUpdate = false;
            }
        }

        ChangeSaturation(_value);
    }

    private void ChangeSaturation(float saturation)
    {
        // With no renderers there is nothing to set, so the value is dropped.
        if (renderers.Length == 0)
        {
            return;
        }

        for (int i = 0; i < renderers.Length; i++)
        {
            if (renderers[i] != null)
            {
                renderers[i].sharedMaterial.SetFloat("_Saturation", saturation);
            }
        }
    }
}
