// Stand-in for the Unity engine: 2D bodies, colliders and contacts; the host reports contacts through Engine.Touch.
using System.Collections.Generic;

namespace UnityEngine;

public enum ForceMode2D
{
    Force,
    Impulse
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1f;
    public float mass = 1f;

    /// <summary>
    /// An impulse changes velocity by force / mass at once; a force does so over this frame's time.
    /// </summary>
    public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
    {
        velocity += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime);
    }
}

public class Collider2D : Behaviour
{
    public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1f, 1f);

    public override Bounds bounds => new Bounds(transform.position, size);
}

public struct ContactPoint2D
{
    public Vector2 normal;
}

public class Collision2D
{
    public GameObject gameObject;
    public Collider2D collider;
    public ContactPoint2D[] contacts;
    public Transform transform => gameObject.transform;
}

public static class Physics2D
{
    internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

    public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
    {
        if (ignore)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }
        else
        {
            ignored.Remove((collider1, collider2));
            ignored.Remove((collider2, collider1));
        }
    }
}
