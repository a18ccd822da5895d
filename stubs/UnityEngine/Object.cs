// Stand-in for the Unity engine: objects, components and behaviours, with only what src/ and its host use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    /// <summary>
    /// As in the engine, a destroyed object compares equal to null.
    /// </summary>
    public static bool operator ==(Object a, Object b)
    {
        bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
        return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) => !(a == b);

    public override bool Equals(object other) => base.Equals(other);

    public override int GetHashCode() => base.GetHashCode();

    /// <summary>
    /// Removes a GameObject with all its components, or one component, at once.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        if (obj is GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Destroy(c);
            }
            GameObject.live.Remove(go);
        }
        else if (obj is Component component)
        {
            component.gameObject.components.Remove(component);
            if (component is MonoBehaviour behaviour && behaviour.enabled)
            {
                Engine.Send(behaviour, "OnDisable");
            }
            Engine.Send(component, "OnDestroy");
        }
        obj.destroyed = true;
    }
}

public class GameObject : Object
{
    internal static readonly List<GameObject> live = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();

    public string name;
    public string tag = "Untagged";
    public Transform transform { get; private set; }
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        live.Add(this);
        transform = AddComponent<Transform>();
    }

    /// <summary>
    /// Sends Awake then OnEnable to a new behaviour. A RectTransform replaces the Transform.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        if (component is Transform t && transform != null)
        {
            components.Remove(transform);
            transform = t;
        }
        components.Add(component);
        if (component is MonoBehaviour)
        {
            Engine.Send(component, "Awake");
            Engine.Send(component, "OnEnable");
        }
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    public void SetActive(bool value) => activeSelf = value;

    public static GameObject FindGameObjectWithTag(string tag) => live.Find(go => go.activeSelf && go.CompareTag(tag));
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    private readonly List<(IEnumerator routine, float resumeAt)> routines = new List<(IEnumerator, float)>();

    /// <summary>
    /// Runs the coroutine to its first yield; the engine resumes it in later frames.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Step(routine);

    public void StopAllCoroutines() => routines.Clear();

    private void Step(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((routine, routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time));
        }
    }

    internal void ResumeCoroutines()
    {
        foreach (var waiting in routines.ToArray())
        {
            if (this != null && Time.time >= waiting.resumeAt)
            {
                routines.Remove(waiting);
                Step(waiting.routine);
            }
        }
    }
}

public class ScriptableObject : Object
{
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 localScale = new Vector3(1f, 1f, 1f);

    /// <summary>
    /// With no parents in this stand-in, the local position is the position.
    /// </summary>
    public Vector3 localPosition
    {
        get => position;
        set => position = value;
    }

    /// <summary>
    /// Turns the position around point about axis; a positive angle about Vector3.forward is counterclockwise.
    /// </summary>
    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        Vector3 k = axis.normalized, v = position - point;
        float radians = angle * (float)System.Math.PI / 180f, cos = (float)System.Math.Cos(radians), sin = (float)System.Math.Sin(radians);
        Vector3 cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
        float dot = k.x * v.x + k.y * v.y + k.z * v.z;
        position = point + v * cos + cross * sin + k * (dot * (1f - cos));
    }
}

public class RectTransform : Transform
{
}
