// Stand-in for the Unity engine: the host's part, which runs frames, reports contacts and quits.
using System;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    /// <summary>
    /// Advances time, then sends Start (once), FixedUpdate and Update and resumes due coroutines.
    /// </summary>
    public static void Frame(float seconds)
    {
        Time.time += seconds;
        Time.deltaTime = seconds;
        Input.frame++;
        Each(behaviour =>
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        });
        Each(behaviour => Send(behaviour, "FixedUpdate"));
        Each(behaviour => Send(behaviour, "Update"));
        Each(behaviour => behaviour.ResumeCoroutines());
    }

    /// <summary>
    /// Reports a contact: each side gets OnCollisionEnter2D naming the other, with normal for a and reversed for b.
    /// </summary>
    public static void Touch(GameObject a, GameObject b, Vector2 normal)
    {
        Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
        if (Physics2D.ignored.Contains((colliderA, colliderB)))
        {
            return;
        }
        Collide(a, b, colliderB, normal);
        Collide(b, a, colliderA, -normal);
    }

    public static void Quit() => Each(behaviour => Send(behaviour, "OnApplicationQuit"));

    private static void Collide(GameObject self, GameObject other, Collider2D otherCollider, Vector2 normal)
    {
        Collision2D collision = new Collision2D { gameObject = other, collider = otherCollider, contacts = new[] { new ContactPoint2D { normal = normal } } };
        Each(self, behaviour => Send(behaviour, "OnCollisionEnter2D", collision));
    }

    private static void Each(Action<MonoBehaviour> send)
    {
        foreach (GameObject go in GameObject.live.ToArray())
        {
            Each(go, send);
        }
    }

    /// <summary>
    /// Sends to the object's enabled behaviours that are still alive when their turn comes.
    /// </summary>
    private static void Each(GameObject go, Action<MonoBehaviour> send)
    {
        foreach (Component component in go.components.ToArray())
        {
            if (component is MonoBehaviour behaviour && behaviour != null && behaviour.enabled && go.activeSelf)
            {
                send(behaviour);
            }
        }
    }

    /// <summary>
    /// Calls the message by name, private ones too, only where the script defines it.
    /// </summary>
    internal static void Send(Component target, string message, params object[] args)
    {
        MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
