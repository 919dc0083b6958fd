// Stand-in for the Unity engine (UnityEngine maths types): only what the game calls.
using System;

namespace UnityEngine;

/// <summary>One key of an AnimationCurve: a value at a time, with the slopes entering and leaving it.</summary>
public struct Keyframe {
    public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }

    public Keyframe(float time, float value, float inTangent, float outTangent) {
        this.time = time;
        this.value = value;
        this.inTangent = inTangent;
        this.outTangent = outTangent;
    }

    public float time { get; set; }
    public float value { get; set; }
    public float inTangent { get; set; }
    public float outTangent { get; set; }
}

/// <summary>Curve through keyframes, interpolated as a cubic Hermite spline by the keys' tangents.</summary>
public class AnimationCurve {
    Keyframe[] _keys;

    public AnimationCurve(params Keyframe[] keys) {
        this.keys = keys;
    }

    /// <summary>Copy of the keys, sorted by time.</summary>
    public Keyframe[] keys {
        get => (Keyframe[])_keys.Clone();
        set {
            _keys = value == null ? Array.Empty<Keyframe>() : (Keyframe[])value.Clone();
            Array.Sort(_keys, (a, b) => a.time.CompareTo(b.time));
        }
    }

    /// <summary>
    /// Value at time. Before the first key and after the last the end values hold; an empty
    /// curve gives 0. An infinite tangent on either side of a span makes it a step.
    /// </summary>
    public float Evaluate(float time) {
        int n = _keys.Length;
        if (n == 0) return 0f;
        if (time <= _keys[0].time) return _keys[0].value;
        if (time >= _keys[n - 1].time) return _keys[n - 1].value;
        int i = 1;
        while (_keys[i].time < time) i++;
        Keyframe k0 = _keys[i - 1], k1 = _keys[i];
        float dt = k1.time - k0.time;
        if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;
        float s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
        return (2f * s3 - 3f * s2 + 1f) * k0.value
             + (s3 - 2f * s2 + s) * k0.outTangent * dt
             + (-2f * s3 + 3f * s2) * k1.value
             + (s3 - s2) * k1.inTangent * dt;
    }
}

public struct GradientColorKey {
    public Color color;
    public float time;

    public GradientColorKey(Color color, float time) {
        this.color = color;
        this.time = time;
    }
}

public struct GradientAlphaKey {
    public float alpha;
    public float time;

    public GradientAlphaKey(float alpha, float time) {
        this.alpha = alpha;
        this.time = time;
    }
}

/// <summary>
/// Colour over [0, 1] from colour keys and alpha keys, each blended linearly between its keys.
/// A new gradient is opaque white: white at 0 and 1, alpha 1 at 0 and 1.
/// </summary>
public class Gradient {
    GradientColorKey[] _colorKeys = {
        new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
    GradientAlphaKey[] _alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

    /// <summary>Copy of the colour keys, sorted by time.</summary>
    public GradientColorKey[] colorKeys {
        get => (GradientColorKey[])_colorKeys.Clone();
        set {
            _colorKeys = (GradientColorKey[])value.Clone();
            Array.Sort(_colorKeys, (a, b) => a.time.CompareTo(b.time));
        }
    }

    /// <summary>Copy of the alpha keys, sorted by time.</summary>
    public GradientAlphaKey[] alphaKeys {
        get => (GradientAlphaKey[])_alphaKeys.Clone();
        set {
            _alphaKeys = (GradientAlphaKey[])value.Clone();
            Array.Sort(_alphaKeys, (a, b) => a.time.CompareTo(b.time));
        }
    }

    /// <summary>Colour at time: the blended colour keys' rgb with the blended alpha keys' alpha.</summary>
    public Color Evaluate(float time) {
        Color c = Color.white;
        int n = _colorKeys.Length;
        if (n > 0) {
            int i = 0;
            while (i < n && _colorKeys[i].time < time) i++;
            if (i == 0) c = _colorKeys[0].color;
            else if (i == n) c = _colorKeys[n - 1].color;
            else {
                GradientColorKey k0 = _colorKeys[i - 1], k1 = _colorKeys[i];
                c = Color.Lerp(k0.color, k1.color, (time - k0.time) / (k1.time - k0.time));
            }
        }
        float alpha = 1f;
        n = _alphaKeys.Length;
        if (n > 0) {
            int i = 0;
            while (i < n && _alphaKeys[i].time < time) i++;
            if (i == 0) alpha = _alphaKeys[0].alpha;
            else if (i == n) alpha = _alphaKeys[n - 1].alpha;
            else {
                GradientAlphaKey k0 = _alphaKeys[i - 1], k1 = _alphaKeys[i];
                alpha = Mathf.Lerp(k0.alpha, k1.alpha, (time - k0.time) / (k1.time - k0.time));
            }
        }
        c.a = alpha;
        return c;
    }
}
