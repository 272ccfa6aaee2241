// Stand-in for the game engine: objects, components and behaviours with the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name { get; set; }

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        internal virtual bool destroyed => false;

        public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.keptOnLoad = true;
        }

        public static void Destroy(Object target)
        {
            if (target is GameObject go) PlayerLoop.DestroyObject(go);
            else if (target is Component c)
            {
                c.detached = true;
                c.gameObject.components.Remove(c);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool removed;
        private bool active = true;

        internal override bool destroyed => removed;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public Transform transform => GetComponent<Transform>();

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (active && component is MonoBehaviour behaviour)
            {
                behaviour.Wake();
            }
            return component;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (value) behaviour.Wake();
                else if (behaviour.enabled) behaviour.Send("OnDisable");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool detached;
        internal override bool destroyed => gameObject.removed || detached;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal long resumeFrame;
        internal double resumeTime;
        internal Coroutine waitingFor;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            if (enabled && gameObject.activeSelf) Send("OnEnable");
        }

        internal void Send(string message, params object[] args)
        {
            var method = PlayerLoop.FindMethod(GetType(), message, args.Length);
            if (method != null) PlayerLoop.Call(this, method, args);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this };
            coroutine.stack.Push(routine);
            PlayerLoop.coroutines.Add(coroutine);
            PlayerLoop.Step(coroutine);
            return coroutine;
        }

        public void Invoke(string methodName, float time) => PlayerLoop.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public bool IsInvoking(string methodName) => PlayerLoop.invokes.Any(i => i.owner == this && i.method == methodName);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Camera : Behaviour
    {
        public float aspect { get; set; }
        public static Camera main => PlayerLoop.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public enum ScreenOrientation { Portrait, Landscape }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_DATA")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url) => PlayerLoop.openedUrls.Add(url);
        public static void Quit() => PlayerLoop.quit = true;
    }

    public static class Time
    {
        public static float deltaTime => PlayerLoop.FrameTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Ping
    {
        private readonly long frame = PlayerLoop.frame;
        public Ping(string address) { }
        public bool isDone => PlayerLoop.frame > frame;
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            PlayerLoop.sounds.Add(clip.name);
        }

        public void Stop() => isPlaying = false;
    }
}
