// Stand-in for the game engine's UI widgets and text: the state the game's scripts read and write.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        private readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) => listeners.Add(call);
        public void Invoke(T arg) => listeners.ForEach(l => l(arg));
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Selectable : Behaviour
    {
        public static Selectable selected { get; private set; }
        public bool interactable { get; set; } = true;
        public void Select() => selected = this;
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Password }

        public string text { get; set; } = "";
        public ContentType contentType { get; set; }
        public int caretPosition { get; set; }
        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) { this.text = text; }
        }

        public int value { get; set; }
        public List<OptionData> options { get; } = new List<OptionData>();
        public UnityEvent<int> onValueChanged { get; } = new UnityEvent<int>();
        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> labels) => options.AddRange(labels.Select(l => new OptionData(l)));
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshProUGUI : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        /// <summary>Width of the text at a fixed 10 units a character.</summary>
        public float preferredWidth => text.Length * 10f;
    }
}
