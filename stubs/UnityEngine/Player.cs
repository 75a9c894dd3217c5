// Stand-in for the Unity engine's player loop: the scene's objects, the messages sent to scripts,
// coroutines and a fixed-step clock. UnityEngine.Player runs frames; the host program drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    internal static class SceneObjects
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is always step times timeScale here, a fixed length per Frame; in Unity it is
        /// the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        /// <summary>
        /// realtimeSinceStartup advances only by step each Frame, paced or not, so
        /// WaitForSecondsRealtime counts game steps; in Unity it follows the wall clock.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1f;
    }

    /// <summary>The frame loop. Each frame advances the clock by <see cref="step"/> seconds.</summary>
    public static class Player
    {
        /// <summary>Seconds of game time per frame.</summary>
        public static float step = 0.05f;
        /// <summary>When set, a frame waits for the wall clock, so game time follows real time.</summary>
        public static bool paced;
        /// <summary>Runs at the start of each frame (the device stand-ins hook in here).</summary>
        public static event Action beforeFrame;
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static System.Diagnostics.Stopwatch clock;

        internal static void DestroyLater(Object obj, float at) { pendingDestroy.Add(new KeyValuePair<Object, float>(obj, at)); }

        public static void Frame()
        {
            if (paced)
            {
                if (clock == null) clock = System.Diagnostics.Stopwatch.StartNew();
                var wait = (Time.unscaledTime + step) - clock.Elapsed.TotalSeconds;
                if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            Time.frameCount++;
            Time.unscaledDeltaTime = step;
            Time.unscaledTime += step;
            Time.time += Time.deltaTime;
            beforeFrame?.Invoke();
            foreach (var b in SceneObjects.behaviours.ToArray())
                if (!b.started && b.isActiveAndEnabled) Lifecycle.StartBehaviour(b);
            Lifecycle.Broadcast("Update");
            Coroutines.Resume(false);
            Lifecycle.Broadcast("LateUpdate");
            Coroutines.Resume(true);
            var now = Time.time;
            foreach (var d in pendingDestroy.Where(d => d.Value <= now).ToArray())
            {
                pendingDestroy.Remove(d);
                Lifecycle.DestroyNow(d.Key);
            }
        }

        /// <summary>Runs frames until Application.Quit.</summary>
        public static void Run() { while (!Application.quitting) Frame(); }

        /// <summary>Drops every object and resets the clock (a host starting over, as the tests do).</summary>
        public static void Reset()
        {
            foreach (var go in SceneObjects.objects.ToArray()) if (go.transform.parent == null) Lifecycle.DestroyNow(go);
            foreach (var so in ScriptableObject.live.ToArray()) Lifecycle.DestroyNow(so);
            SceneObjects.objects.Clear();
            SceneObjects.behaviours.Clear();
            pendingDestroy.Clear();
            Coroutines.all.Clear();
            Time.frameCount = 0; Time.time = 0; Time.unscaledTime = 0; Time.unscaledDeltaTime = 0; Time.timeScale = 1f;
            clock = null;
            Application.quitting = false;
        }

        /// <summary>Drops the scene's objects but those marked DontDestroyOnLoad (a scene load).</summary>
        internal static void UnloadScene()
        {
            foreach (var go in SceneObjects.objects.ToArray())
                if (Object.IsAlive(go) && go.transform.parent == null && !go.dontDestroyOnLoad) Lifecycle.DestroyNow(go);
        }
    }

    internal static class Lifecycle
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod);
            methods[(type, name)] = m;
            return m;
        }

        internal static object Call(MonoBehaviour b, string name, object arg)
        {
            var m = Find(b.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Send(MonoBehaviour b, string name, object arg)
        {
            var r = Call(b, name, arg);
            if (r is IEnumerator e) b.StartCoroutine(e);
        }

        internal static void Added(MonoBehaviour b)
        {
            if (b.gameObject.isAsset) return;
            SceneObjects.behaviours.Add(b);
            if (b.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (b.enabled && !b.enableCalled && Object.IsAlive(b) && b.gameObject.activeInHierarchy)
            {
                b.enableCalled = true;
                Call(b, "OnEnable", null);
            }
        }

        static void Sleep(MonoBehaviour b)
        {
            if (b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, "OnDisable", null);
            }
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (go.isAsset) return;
            if (active)
            {
                foreach (var b in Hierarchy(go).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()))
                    if (Object.IsAlive(b) && b.gameObject.activeInHierarchy) Wake(b);
            }
            else
            {
                foreach (var b in Hierarchy(go).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()))
                {
                    foreach (var c in b.coroutines.ToArray()) c.Stop();
                    Sleep(b);
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (b.gameObject == null || !b.gameObject.activeInHierarchy || !Object.IsAlive(b)) return;
            if (b.enabled) Wake(b); else Sleep(b);
        }

        internal static void StartBehaviour(MonoBehaviour b)
        {
            b.started = true;
            var r = Call(b, "Start", null);
            if (r is IEnumerator e && Object.IsAlive(b)) b.StartCoroutine(e);
        }

        internal static void Broadcast(string message)
        {
            foreach (var b in SceneObjects.behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled) Call(b, message, null);
        }

        static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (var c in go.transform.children.ToArray())
                if (Object.IsAlive(c)) foreach (var g in Hierarchy(c.gameObject)) yield return g;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!Object.IsAlive(obj)) return;
            Player.DestroyLater(obj, Time.time + t);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            switch (obj)
            {
                case GameObject go:
                    foreach (var g in Hierarchy(go).Reverse().ToArray()) DestroyObject(g);
                    break;
                case Transform tr:
                    // Destroying a Transform here destroys its whole GameObject; Unity refuses
                    // this with an error and destroys nothing.
                    DestroyNow(tr.gameObject);
                    break;
                case Component c:
                    DestroyComponent(c);
                    c.gameObject.components.Remove(c);
                    break;
                default:
                    if (obj is ScriptableObject so) { so.CallMessage("OnDisable"); so.CallMessage("OnDestroy"); ScriptableObject.live.Remove(so); }
                    obj.destroyed = true;
                    break;
            }
        }

        static void DestroyObject(GameObject go)
        {
            foreach (var c in go.components.ToArray()) DestroyComponent(c);
            var p = go.transform.parent;
            if (p != null) p.children.Remove(go.transform);
            go.destroyed = true;
            SceneObjects.objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b)
            {
                foreach (var co in b.coroutines.ToArray()) co.Stop();
                Sleep(b);
                if (b.awoken) Call(b, "OnDestroy", null);
                SceneObjects.behaviours.Remove(b);
            }
            c.destroyed = true;
        }
    }

    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; } = true;
    }

    /// <summary>A running coroutine: a stack of iterators resumed once a frame.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float waitUntil;
        int yieldFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine) { return stack.Contains(routine); }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }

        bool Waiting(bool endOfFrame)
        {
            if (waitingOn is WaitForEndOfFrame) return !endOfFrame;
            if (endOfFrame || yieldFrame == Time.frameCount) return true;
            switch (waitingOn)
            {
                case WaitForSeconds _: return Time.time < waitUntil;
                case Coroutine c: return !c.done;
                case AsyncOperation op: return !op.isDone;
                case WWW w: return !w.isDone;
                default: return false;
            }
        }

        /// <summary>Runs the coroutine until its next yield; endOfFrame tells which point of the frame this is.</summary>
        internal void Step(bool endOfFrame)
        {
            if (done || (yieldFrame >= 0 && Waiting(endOfFrame))) return;
            waitingOn = null;
            while (!done && stack.Count > 0)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                if (y is WaitForSeconds ws) waitUntil = Time.time + ws.seconds;
                waitingOn = y;
                yieldFrame = Time.frameCount;
                return;
            }
            if (stack.Count == 0) Stop();
        }
    }

    internal static class Coroutines
    {
        internal static readonly List<Coroutine> all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            var c = new Coroutine(owner, routine, methodName);
            // On an inactive object the coroutine is marked done and returned without running and
            // without any message; Unity logs an error instead.
            if (!owner.gameObject.activeInHierarchy) { c.done = true; return c; }
            owner.coroutines.Add(c);
            all.Add(c);
            c.Step(false);
            return c;
        }

        internal static void Resume(bool endOfFrame)
        {
            all.RemoveAll(c => c.done);
            foreach (var c in all.ToArray()) c.Step(endOfFrame);
        }
    }
}
