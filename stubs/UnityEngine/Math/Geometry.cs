// Stand-in for the Unity engine (UnityEngine maths types): only what the game calls.
using System;

namespace UnityEngine;

/// <summary>Axis-aligned box given by its center and size.</summary>
public struct Bounds {
    Vector3 _center;
    Vector3 _extents;

    public Bounds(Vector3 center, Vector3 size) {
        _center = center;
        _extents = size * 0.5f;
    }

    public Vector3 center { get => _center; set => _center = value; }
    public Vector3 size { get => _extents * 2f; set => _extents = value * 0.5f; }
    public Vector3 min => _center - _extents;
    public Vector3 max => _center + _extents;

    /// <summary>Grows the box just enough to contain point.</summary>
    public void Encapsulate(Vector3 point) {
        Vector3 lo = min, hi = max;
        SetMinMax(new Vector3(MathF.Min(lo.x, point.x), MathF.Min(lo.y, point.y), MathF.Min(lo.z, point.z)),
                  new Vector3(MathF.Max(hi.x, point.x), MathF.Max(hi.y, point.y), MathF.Max(hi.z, point.z)));
    }

    /// <summary>Grows the box just enough to contain bounds.</summary>
    public void Encapsulate(Bounds bounds) {
        Encapsulate(bounds.min);
        Encapsulate(bounds.max);
    }

    void SetMinMax(Vector3 lo, Vector3 hi) {
        _extents = (hi - lo) * 0.5f;
        _center = lo + _extents;
    }
}

/// <summary>Half-line from origin along a unit direction.</summary>
public struct Ray {
    public Vector3 origin;
    Vector3 _direction;

    public Ray(Vector3 origin, Vector3 direction) {
        this.origin = origin;
        _direction = direction.normalized;
    }

    public Vector3 direction { get => _direction; set => _direction = value.normalized; }
}

/// <summary>2D rectangle given by its minimum corner (x, y) and its width and height.</summary>
public struct Rect {
    public Rect(float x, float y, float width, float height) {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    public float x { get; set; }
    public float y { get; set; }
    public float width { get; set; }
    public float height { get; set; }
}
