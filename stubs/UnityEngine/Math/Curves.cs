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

/// <summary>Colour keys over [0, 1]; a new gradient is white at 0 and 1.</summary>
public class Gradient {
    GradientColorKey[] _colorKeys = {
        new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };

    /// <summary>Copy of the colour keys, sorted by time.</summary>
    public GradientColorKey[] colorKeys {
        get => (GradientColorKey[])_colorKeys.Clone();
        set {
            _colorKeys = (GradientColorKey[])value.Clone();
            Array.Sort(_colorKeys, (a, b) => a.time.CompareTo(b.time));
        }
    }
}
