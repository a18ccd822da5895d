// Stand-in for the Unity engine: vectors, bounds, colour and time, with only what src/ and its host use.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public float magnitude => (float)Math.Sqrt(x * x + y * y);
    /// <summary>
    /// A zero vector stays zero here, but any other length, however small, is scaled to one; Unity
    /// returns a zero vector below a small threshold.
    /// </summary>
    public Vector2 normalized => magnitude == 0f ? this : this / magnitude;

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

    public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

    public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
    {
        t = Math.Clamp(t, 0f, 1f);
        return a + (b - a) * t;
    }

    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) => Vector3.MoveTowards(current, target, maxDistanceDelta);
}

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => new Vector3(0f, 0f, 0f);
    public static Vector3 forward => new Vector3(0f, 0f, 1f);
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude == 0f ? this : this / magnitude;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

    /// <summary>
    /// Steps at most maxDistanceDelta toward target and lands exactly on it when within reach.
    /// </summary>
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 gap = target - current;
        float distance = gap.magnitude;
        return distance <= maxDistanceDelta || distance == 0f ? target : current + gap / distance * maxDistanceDelta;
    }

    /// <summary>
    /// Critically damped approach to target over about smoothTime, per axis, never passing it.
    /// </summary>
    public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
    {
        // Overshoot is checked and stopped per axis here; Unity's Vector3.SmoothDamp checks it
        // once for the whole vector.
        return new Vector3(Damp(current.x, target.x, ref currentVelocity.x, smoothTime),
            Damp(current.y, target.y, ref currentVelocity.y, smoothTime),
            Damp(current.z, target.z, ref currentVelocity.z, smoothTime));
    }

    private static float Damp(float current, float target, ref float velocity, float smoothTime)
    {
        float omega = 2f / Math.Max(0.0001f, smoothTime), x = omega * Time.deltaTime;
        float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
        float change = current - target, step = (velocity + omega * change) * Time.deltaTime;
        velocity = (velocity - omega * step) * decay;
        float result = target + (change + step) * decay;
        if ((target - current > 0f) == (result > target) && result != target)
        {
            velocity = 0f;
            return target;
        }
        return result;
    }
}

public struct Bounds
{
    public Vector3 center;
    public Vector3 extents;

    public Bounds(Vector3 center, Vector3 size)
    {
        this.center = center;
        extents = size / 2f;
    }
}

public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a = 1f)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }
}

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
}
