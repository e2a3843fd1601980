// Stand-in for Unity's player loop: keeps the live scene objects and calls the MonoBehaviour
// messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutines,
// Invoke and deferred Destroy, one frame at a time when the host calls Engine.Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float waitUntil;
        internal bool done;
    }

    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly HashSet<Component> awoken = new HashSet<Component>(), started = new HashSet<Component>(), enabledCalled = new HashSet<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour target, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs between frames (the host's part: input scripts, scene loads).</summary>
        public static event Action BeforeFrame;
        public static event Action<Exception> Error;

        internal static IEnumerable<GameObject> Roots() { return roots.ToArray(); }
        internal static IEnumerable<GameObject> SceneRoots() { return roots; }
        internal static bool IsLive(GameObject go) { return roots.Contains(go); }

        internal static void Register(GameObject go)
        {
            if (go.transform.parent != null || roots.Contains(go)) return;
            roots.Add(go);
            ActiveChanged(go, false);
        }
        internal static void Activate(GameObject go) { if (go.transform.parent == null) Register(go); }
        internal static void Unregister(GameObject go) { roots.Remove(go); }

        internal static void RootChanged(GameObject go, bool wasRoot, bool isRoot)
        {
            if (go == null) return;
            if (!isRoot) roots.Remove(go);
        }
        internal static void Detach(GameObject go, bool wasLive)
        {
            if (wasLive && !go.destroyed && go.transform.parent == null && !roots.Contains(go)) roots.Add(go);
        }

        static bool Enabled(Component c) { return !(c is Behaviour b) || b.enabled; }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now) return;
            if (now) Wake(go); else Sleep(go);
        }
        static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            go.awoken = true;
            foreach (var c in go.components.ToArray())
            {
                if (c.destroyed) continue;
                if (awoken.Add(c)) Message(c, "Awake");
                if (!go.activeInHierarchy) return;
                if (Enabled(c) && !c.destroyed && enabledCalled.Add(c)) Message(c, "OnEnable");
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.selfActive) Wake(child.gameObject);
        }
        static void Sleep(GameObject go)
        {
            foreach (Transform child in go.transform)
                if (child.gameObject.selfActive) Sleep(child.gameObject);
            foreach (var c in go.components.ToArray())
                Disable(c);
        }
        static void Disable(Component c)
        {
            if (enabledCalled.Remove(c)) Message(c, "OnDisable");
            if (c is MonoBehaviour m) StopCoroutines(m);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!c.gameObject.activeInHierarchy) return;
            if (awoken.Add(c)) Message(c, "Awake");
            if (Enabled(c) && c.gameObject.activeInHierarchy && enabledCalled.Add(c)) Message(c, "OnEnable");
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (b.gameObject == null || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) { if (awoken.Add(b)) Message(b, "Awake"); if (enabledCalled.Add(b)) Message(b, "OnEnable"); }
            else Disable(b);
        }
        internal static void ComponentDestroyed(Component c, bool wasActive)
        {
            if (c.destroyed) return;
            Disable(c);
            if (awoken.Remove(c)) Message(c, "OnDestroy");
            started.Remove(c);
            invokes.RemoveAll(i => i.target == c);
        }

        internal static void ScheduleDestroy(Object o, float t) { destroys.Add((o, Time.time + t)); }

        /// <summary>Destroys every live object that is not kept with DontDestroyOnLoad.</summary>
        public static void ClearScene()
        {
            foreach (var go in roots.ToArray()) if (!go.dontDestroy) go.DestroyNow();
        }

        /// <summary>The player closes: OnApplicationQuit to every running behaviour, then every object is destroyed.</summary>
        public static void Quit()
        {
            foreach (var c in Behaviours()) if (Runs(c)) Message(c, "OnApplicationQuit");
            foreach (var go in roots.ToArray()) go.DestroyNow();
            Application.isQuitting = false;
        }

        /// <summary>
        /// Each frame here sends Start, Update, coroutine steps, Invoke calls and LateUpdate, but
        /// never FixedUpdate, unlike Unity, which calls FixedUpdate on its own fixed timestep; a
        /// behaviour that relies on FixedUpdate does nothing in this stub.
        /// </summary>
        public static void Frame()
        {
            BeforeFrame?.Invoke();
            SceneManagement.SceneManager.Update();
            Time.Advance();
            Input.NextFrame();
            foreach (var c in Behaviours())
                if (!started.Contains(c) && Runs(c)) { started.Add(c); Guard(() => { var r = Call(c, "Start", null) as IEnumerator; if (r != null) StartCoroutine((MonoBehaviour)c, r); }); }
            foreach (var c in Behaviours()) if (started.Contains(c) && Runs(c)) Guard(() => Call(c, "Update", null));
            foreach (var co in coroutines.ToArray()) if (!co.done) Guard(() => Step(co));
            coroutines.RemoveAll(co => co.done);
            foreach (var inv in invokes.ToArray().Where(i => i.at <= Time.time))
            {
                invokes.Remove(inv);
                if (inv.repeat >= 0) invokes.Add((inv.target, inv.method, Time.time + Math.Max(inv.repeat, 0.0001f), inv.repeat));
                if (inv.target != null) Guard(() => Call(inv.target, inv.method, null));
            }
            foreach (var c in Behaviours()) if (started.Contains(c) && Runs(c)) Guard(() => Call(c, "LateUpdate", null));
            foreach (var d in destroys.ToArray().Where(d => d.at <= Time.time)) { destroys.Remove(d); d.obj.DestroyNow(); }
        }
        static bool Runs(Component c) { return !c.destroyed && Enabled(c) && c.gameObject != null && c.gameObject.activeInHierarchy; }
        static List<Component> Behaviours()
        {
            var list = new List<Component>();
            foreach (var r in roots.ToArray()) Collect(r, list);
            return list;
        }
        static void Collect(GameObject go, List<Component> list)
        {
            if (!go.selfActive) return;
            foreach (var c in go.components) if (c is MonoBehaviour) list.Add(c);
            foreach (Transform t in go.transform) Collect(t.gameObject, list);
        }
        /// <summary>Sends one of the engine's messages (Awake, OnEnable...); as in Unity, an exception is logged and the rest go on.</summary>
        static void Message(Component c, string method) { Guard(() => Call(c, method, null)); }
        /// <summary>Runs the game's code for a message or an input event: an exception is logged and raises Error.</summary>
        public static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogException(e);
                Error?.Invoke(e);
            }
        }

        public static object Call(Component target, string method, object arg)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, method), out var m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .Where(x => x.Name == method && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                methods[(type, method)] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, root = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutine(Coroutine co) { if (co != null) co.done = true; }
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine) { foreach (var c in coroutines) if (c.owner == owner && c.root == routine) c.done = true; }
        internal static void StopCoroutines(MonoBehaviour owner) { foreach (var c in coroutines) if (c.owner == owner) c.done = true; }

        static bool Waiting(Coroutine co)
        {
            switch (co.waitFor)
            {
                case null: return false;
                case WaitForSeconds w: return Time.time < co.waitUntil;
                case WaitForSecondsRealtime w: return Time.realtimeSinceStartup < co.waitUntil;
                case Coroutine other: return !other.done;
                case CustomYieldInstruction y: return y.keepWaiting;
                case AsyncOperation op: return !op.isDone;
                default: return false;
            }
        }
        static void Step(Coroutine co)
        {
            if (co.done || co.owner == null) { co.done = true; return; }
            if (Waiting(co)) return;
            co.waitFor = null;
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch { co.done = true; throw; }
                if (co.done) return;
                if (!more) { co.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitFor = y;
                if (y is WaitForSeconds ws) co.waitUntil = Time.time + ws.seconds;
                if (y is WaitForSecondsRealtime wr) co.waitUntil = Time.realtimeSinceStartup + wr.waitTime;
                // WaitForEndOfFrame and WaitForFixedUpdate both resume on the next frame's
                // coroutine pass in this stub. In Unity, WaitForEndOfFrame resumes at the end of
                // the same frame, after rendering, and WaitForFixedUpdate resumes after the next
                // FixedUpdate.
                if (Waiting(co) || y == null || y is WaitForEndOfFrame || y is WaitForFixedUpdate || y is YieldInstruction) return;
                if (!Waiting(co)) { co.waitFor = null; if (y is CustomYieldInstruction || y is AsyncOperation) continue; }
                return;
            }
            co.done = true;
        }

        internal static void Invoke(MonoBehaviour target, string method, float time, float repeat) { invokes.Add((target, method, Time.time + time, repeat)); }
        internal static void CancelInvoke(MonoBehaviour target, string method) { invokes.RemoveAll(i => i.target == target && (method == null || i.method == method)); }
        internal static bool IsInvoking(MonoBehaviour target, string method) { return invokes.Any(i => i.target == target && i.method == method); }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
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
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime { get; set; }
        readonly float until;
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }
}
