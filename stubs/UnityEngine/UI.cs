// Stand-in for the Unity engine's UI: images and buttons, with only what src/ and its host use.
using System;

namespace UnityEngine.UI;

public class Image : Behaviour
{
    public Sprite sprite;
}

public class Button : Behaviour
{
    public ButtonClickedEvent onClick = new ButtonClickedEvent();

    /// <summary>
    /// Invoke stands for a click: every listener is called.
    /// </summary>
    public class ButtonClickedEvent
    {
        private Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}
