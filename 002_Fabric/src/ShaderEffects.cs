/*
 * Base class for material effects. It declares the animation types, the shared duration and
 * renderer list, virtual no-op hooks that subclasses override, and the state their Update loops
 * share.
 */
using UnityEngine;

public class ShaderEffects : MonoBehaviour
{
    public enum AnimationType
    {
        LERP_CLAMP,
        PING_PONG,
        CHANGE_VALUE,
        FLASH,
        LERP_VALUE,
    }

    public AnimationType aType;

    public float time;

    public Renderer[] renderers;

    protected bool _useUpdate;
    protected float _timeSinceStarted;
    protected float _timeLapsed;
    protected float _value;

    public virtual void Activate()
    {
    }

    public virtual void Lerp(float value)
    {

    }

    public virtual void Lerp3Colors(float value)
    {

    }

    public virtual void LerpCurrentToColor(Color color, float value)
    {
    }

    public virtual void ForceColor(Color color, float alpha = 1)
    {

    }

    public virtual void Deactivate()
    {

    }

    public virtual void Blocked()
    {

    }

    public virtual void ResetEffect()
    {

    }

    protected float LerpClamp(float valuePercent)
    {
        return Mathf.Clamp01(valuePercent);
    }

    protected float LerpClamp(float time, float from, float to)
    {
        // Mathf.Lerp clamps its factor to 0..1, so the result stays between from and to once time
        // passes 1.
        return Mathf.Lerp(from, to, time);
    }

    protected float PingPong(float valuePercent)
    {
        // Mathf.PingPong with length 1 rises from 0 to 1 and falls back, one full cycle for every
        // 2 units of input.
        return Mathf.PingPong(valuePercent, 1);
    }
}
