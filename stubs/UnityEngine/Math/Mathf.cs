// Stand-in for the Unity engine (UnityEngine maths types): only what the game calls.
using System;

namespace UnityEngine;

public static class Mathf {
    public const float Deg2Rad = MathF.PI / 180f;
    public const float Rad2Deg = 180f / MathF.PI;

    public static float Abs(float f) => MathF.Abs(f);

    public static float Clamp(float value, float min, float max) =>
        value < min ? min : value > max ? max : value;

    public static int Clamp(int value, int min, int max) =>
        value < min ? min : value > max ? max : value;

    public static float Clamp01(float value) => Clamp(value, 0f, 1f);

    /// <summary>a + (b - a) * t with t clamped to [0, 1].</summary>
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

    /// <summary>Wraps t into [0, length), so Repeat(-1, 3) is 2.</summary>
    public static float Repeat(float t, float length) =>
        Clamp(t - MathF.Floor(t / length) * length, 0f, length);

    /// <summary>Goes from 0 up to length and back down as t grows, e.g. PingPong(1.5, 1) is 0.5.</summary>
    public static float PingPong(float t, float length) {
        t = Repeat(t, length * 2f);
        return length - MathF.Abs(t - length);
    }

    /// <summary>Nearest integer; a value halfway between two integers goes to the even one.</summary>
    public static float Round(float f) => MathF.Round(f);
}

/// <summary>Unity's global random generator, backed by one seedable System.Random.</summary>
public static class Random {
    static System.Random _rng = new System.Random();

    /// <summary>Restarts the sequence from seed, so the same seed gives the same values.</summary>
    public static void InitState(int seed) => _rng = new System.Random(seed);

    /// <summary>Float in [min, max], both ends included.</summary>
    public static float Range(float min, float max) {
        float t = (float)(_rng.Next() / (double)(int.MaxValue - 1));
        return min + (max - min) * t;
    }

    /// <summary>Integer in [min, max): max is excluded; min is returned when they are equal.</summary>
    public static int Range(int min, int max) {
        if (min == max) return min;
        return min < max ? _rng.Next(min, max) : min - _rng.Next(0, min - max);
    }
}
