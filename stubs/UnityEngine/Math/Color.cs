// Stand-in for the Unity engine (UnityEngine maths types): only what the game calls.
using System.Globalization;

namespace UnityEngine;

/// <summary>RGBA colour with components in [0, 1].</summary>
public struct Color {
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a) {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color white => new Color(1f, 1f, 1f, 1f);
    public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1f);
    public static Color green => new Color(0f, 1f, 0f, 1f);
    public static Color cyan => new Color(0f, 1f, 1f, 1f);

    /// <summary>Component-wise linear blend; t is clamped to [0, 1].</summary>
    public static Color Lerp(Color a, Color b, float t) {
        t = Mathf.Clamp01(t);
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }

    public override string ToString() =>
        string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
}
