// Stand-in for the game engine: the player loop that drives frames of simulated time, invokes,
// coroutines, tweens and scene loads, and records what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Networking;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 60f;

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<DG.Tweening.Tween> tweens = new List<DG.Tweening.Tween>();
        internal static readonly List<string> sounds = new List<string>();
        internal static readonly List<string> openedUrls = new List<string>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static long frame;
        internal static bool quit;

        public static double time { get; private set; }
        public static string SceneName { get; private set; }
        public static bool HasQuit => quit;
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Sounds played and addresses opened since the last call.</summary>
        public static List<string> TakeSounds() => Take(sounds);
        public static List<string> TakeOpenedUrls() => Take(openedUrls);

        private static List<string> Take(List<string> list)
        {
            var copy = list.ToList();
            list.Clear();
            return copy;
        }

        public static void RegisterScene(string name, Action builder) => scenes[name] = builder;

        /// <summary>Forgets every object and pending call, as a fresh start of the engine.</summary>
        public static void Reset()
        {
            objects.ForEach(o => o.removed = true);
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            tweens.Clear();
            sounds.Clear();
            openedUrls.Clear();
            pendingScene = null;
            SceneName = null;
            quit = false;
        }

        public static void RunFor(double seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-6);
            for (int i = 0; i < frames && !quit; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            time += FrameTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in Behaviours().ToList())
            {
                if (!b.gameObject.removed && b.gameObject.activeSelf) b.Send("Update");
            }
            foreach (Invocation i in invokes.Where(i => i.due <= time + 1e-9).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat < 0) invokes.Remove(i);
                else i.due += i.repeat;
                var method = FindMethod(i.owner.GetType(), i.method, 0);
                if (method == null) Console.Error.WriteLine($"Trying to Invoke method: {i.owner.GetType().Name}.{i.method} couldn't be called.");
                else Call(i.owner, method, new object[0]);
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.done && c.resumeFrame <= frame && c.resumeTime <= time + 1e-9 && (c.waitingFor == null || c.waitingFor.done)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (DG.Tweening.Tween t in tweens.Where(t => t.end <= time + 1e-9).ToList())
            {
                tweens.Remove(t);
                t.Finish();
            }
            if (pendingScene != null) LoadPendingScene();
        }

        public static void SendFocus(bool focus)
        {
            foreach (MonoBehaviour b in Behaviours().ToList()) b.Send("OnApplicationFocus", focus);
        }

        internal static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        internal static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.Where(o => !o.keptOnLoad).ToList()) DestroyObject(go);
            SceneName = name;
            scenes[name]();
        }

        internal static void DestroyObject(GameObject go)
        {
            if (go.activeSelf) go.SetActive(false);
            objects.Remove(go);
            go.removed = true;
            invokes.RemoveAll(i => i.owner.gameObject == go);
            coroutines.RemoveAll(c => c.owner.gameObject == go);
            tweens.RemoveAll(t => t.target.gameObject == go);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, due = time + delay, repeat = repeat });

        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
            {
                methods[(type, name, parameters)] = found = Lookup(type, name, parameters);
            }
            return found;
        }

        private static MethodInfo Lookup(Type type, string name, int parameters)
        {
            for (; type != null; type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                if (method != null) return method;
            }
            return null;
        }

        /// <summary>Calls a script method; an exception is logged and ends only that call, as the engine does.</summary>
        internal static void Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        /// <summary>Runs a coroutine up to its next yield and records what it waits for.</summary>
        internal static void Step(Coroutine c)
        {
            c.waitingFor = null;
            while (true)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    c.done = true;
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        c.done = true;
                        return;
                    }
                    continue;
                }
                switch (top.Current)
                {
                    case WaitForSeconds wait:
                        c.resumeFrame = frame + 1;
                        c.resumeTime = time + wait.seconds;
                        return;
                    case Coroutine other:
                        c.waitingFor = other;
                        c.resumeFrame = frame + 1;
                        return;
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        continue;
                    default:
                        c.resumeFrame = frame + 1;
                        c.resumeTime = 0;
                        return;
                }
            }
        }
    }
}
