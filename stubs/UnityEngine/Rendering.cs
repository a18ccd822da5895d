// Stand-in for the Unity engine: sprites, animator, audio, input, logging and asset attributes, with only what src/ and its host use.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Sprite : Object
{
}

public class AudioClip : Object
{
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public bool flipX;
}

/// <summary>
/// Keeps the parameters scripts set; a trigger reads as true once set, as in the engine.
/// </summary>
public class Animator : Behaviour
{
    private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

    public void SetBool(string name, bool value) => parameters[name] = value;

    public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;

    public void SetTrigger(string name) => parameters[name] = true;
}

/// <summary>
/// There is no sound device: playing does nothing audible.
/// </summary>
public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip)
    {
    }
}

/// <summary>
/// Reports what the host set with SetAxis and SetButton; a button is "down" only in its first frame.
/// </summary>
public static class Input
{
    private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    private static readonly Dictionary<string, int> pressedInFrame = new Dictionary<string, int>();
    internal static int frame;

    public static void SetAxis(string axisName, float value) => axes[axisName] = value;

    public static void SetButton(string buttonName, bool down)
    {
        if (!down)
        {
            pressedInFrame.Remove(buttonName);
        }
        else if (!pressedInFrame.ContainsKey(buttonName))
        {
            pressedInFrame[buttonName] = frame + 1;
        }
    }

    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

    public static bool GetButton(string buttonName) => pressedInFrame.ContainsKey(buttonName);

    public static bool GetButtonDown(string buttonName) => pressedInFrame.TryGetValue(buttonName, out int pressed) && pressed == frame;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    public static void LogError(object message) => Console.Error.WriteLine(message);
}

public class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}

[AttributeUsage(AttributeTargets.Class)]
public class CreateAssetMenuAttribute : Attribute
{
    public string fileName;
    public string menuName;
    public int order;
}

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute
{
}
