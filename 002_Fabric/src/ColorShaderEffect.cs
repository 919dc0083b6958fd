/*
 * Sets a color on each assigned renderer's shared material and on an optional UI Image, following
 * the animation type inherited from ShaderEffects. Activate either sets the selected color at
 * once, flashes it and then has a timer restore the unselected color, or turns on the per-frame
 * blend in Update. Deactivate and ResetEffect stop the blend and restore the unselected color. The
 * Lerp methods and ForceColor set a color straight from an outside value.
 */
using UnityEngine;
using UnityEngine.UI;
public class ColorShaderEffect : ShaderEffects
{
    public Image sprite;
    public Color selectedColor;
    public Color unselectedColor;
    public Color thirdColor;
    public Color blockedColor;
    public Gradient gradient;

    private Color _finalColor;
    private Color _tempColor;

    public override void Activate()
    {
        if (aType == AnimationType.CHANGE_VALUE)
        {
            ChangeRendererColor(selectedColor);
            _useUpdate = false;
        }
        else if (aType == AnimationType.FLASH)
        {
            ChangeRendererColor(selectedColor);
            // Passes time and ResetEffect to TimerManager.CreatTimer, so the flash ends by going
            // back to unselectedColor.
            TimerManager.Instance.CreatTimer(time, ResetEffect);
        }
        else
        {
            // Resetting the elapsed time lets LERP_CLAMP run its full duration on every
            // activation.
            _timeSinceStarted = 0f;
            _useUpdate = true;
        }
    }
    public override void Deactivate()
    {
        ResetEffect();
    }

    public override void Lerp(float value)
    {
        _useUpdate = false;
        _finalColor = Color.Lerp(unselectedColor, selectedColor, value);
        ChangeRendererColor(_finalColor);
    }

    public override void Lerp3Colors(float value)
    {
        // Reads gradient keys 0, 1 and 3, so the gradient needs at least four color keys. A value
        // of 1 gives key 0, 0.5 gives key 1 and 0 gives key 3; 0.75 blends halfway from key 1 to
        // key 0.
        if (value >= 0.5)
        {
            _finalColor = Color.Lerp(gradient.colorKeys[1].color, gradient.colorKeys[0].color, (value - 0.5f) * 2);
        }
        else
        {
            _finalColor = Color.Lerp(gradient.colorKeys[3].color, gradient.colorKeys[1].color, value * 2);
        }
        _tempColor = _finalColor;
        ChangeRendererColor(_finalColor);
    }

    public override void ForceColor(Color color, float alpha = 1)
    {
        ChangeRendererColor(new Color(color.r, color.g, color.b, alpha));
    }

    //Tween to other color
    public override void LerpCurrentToColor(Color color, float value)
    {
        if (sprite != null)
        {
            _finalColor = Color.Lerp(sprite.color, color, value);
            ChangeRendererColor(_finalColor);
        }
    }

    public override void ResetEffect()
    {
        _useUpdate = false;
        ChangeRendererColor(unselectedColor);
    }

    public override void Blocked()
    {
        ChangeRendererColor(blockedColor);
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
            // With time 2, half a second in gives 0.25. With time 0 the ratio becomes infinite and
            // is clamped to 1, so the blend ends on its first frame.
            _timeSinceStarted += Time.deltaTime;
            _timeLapsed = _timeSinceStarted / time;
            _value = LerpClamp(_timeLapsed);
            if (_value >= 1f)
            {
                _useUpdate = false;
            }
        }

        _finalColor = Color.Lerp(unselectedColor, selectedColor, _value);
        ChangeRendererColor(_finalColor);

    }

    private void ChangeRendererColor(Color color)
    {

        for (int i = 0; i < renderers.Length; i++)
        {
            if (renderers[i] != null)
            {
                // Writing to sharedMaterial changes the material asset itself, so every renderer
                // that uses that material changes too.
                renderers[i].sharedMaterial.SetColor("_Color", color);
            }
        }
        if (sprite != null)
        {
            sprite.color = color;
        }
    }
}
