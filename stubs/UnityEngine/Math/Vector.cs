// Stand-in for the Unity engine (UnityEngine maths types): only what the game calls.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2 {
    public float x;
    public float y;

    public Vector2(float x, float y) {
        this.x = x;
        this.y = y;
    }

    public static Vector2 zero => new Vector2(0f, 0f);
    public static Vector2 one => new Vector2(1f, 1f);

    /// <summary>Drops z, as Unity does.</summary>
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    /// <summary>Sets z to 0, as Unity does.</summary>
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

    public override string ToString() =>
        string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
}

public struct Vector3 : IEquatable<Vector3> {
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => new Vector3(0f, 0f, 0f);
    public static Vector3 one => new Vector3(1f, 1f, 1f);
    public static Vector3 up => new Vector3(0f, 1f, 0f);
    public static Vector3 right => new Vector3(1f, 0f, 0f);
    public static Vector3 left => new Vector3(-1f, 0f, 0f);
    public static Vector3 forward => new Vector3(0f, 0f, 1f);
    public static Vector3 back => new Vector3(0f, 0f, -1f);

    public float sqrMagnitude => x * x + y * y + z * z;
    public float magnitude => MathF.Sqrt(sqrMagnitude);

    /// <summary>Unit vector in the same direction, or zero for a (near) zero vector.</summary>
    public Vector3 normalized {
        get {
            float m = magnitude;
            return m > 1e-5f ? this / m : zero;
        }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

    /// <summary>Approximate equality, as in Unity: the squared distance is below 1e-10.</summary>
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

    public bool Equals(Vector3 other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
    public override bool Equals(object other) => other is Vector3 v && Equals(v);
    public override int GetHashCode() => HashCode.Combine(x, y, z);

    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    public static Vector3 Cross(Vector3 a, Vector3 b) =>
        new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

    /// <summary>Component-wise product.</summary>
    public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    /// <summary>Linear interpolation; t is clamped to [0, 1].</summary>
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
        t = Mathf.Clamp01(t);
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }

    /// <summary>
    /// Spherical interpolation with t clamped to [0, 1]: the direction turns from a toward b
    /// about their common normal while the length moves linearly between the two lengths.
    /// </summary>
    public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
        t = Mathf.Clamp01(t);
        float lenA = a.magnitude, lenB = b.magnitude;
        if (lenA < 1e-6f || lenB < 1e-6f) return Lerp(a, b, t);
        Vector3 dirA = a / lenA, dirB = b / lenB;
        float angle = MathF.Acos(Math.Clamp(Dot(dirA, dirB), -1f, 1f));
        if (angle < 1e-5f) return Lerp(a, b, t);
        Vector3 axis = Cross(dirA, dirB);
        if (axis.sqrMagnitude < 1e-12f) {
            // Opposite directions: any axis perpendicular to a gives a valid half turn.
            axis = Cross(dirA, MathF.Abs(dirA.x) < 0.9f ? right : up);
        }
        Vector3 dir = Quaternion.AngleAxis(angle * t * Mathf.Rad2Deg, axis) * dirA;
        return dir * (lenA + (lenB - lenA) * t);
    }

    public override string ToString() =>
        string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
}
