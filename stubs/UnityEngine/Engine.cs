// Stand-in for Unity's engine (UnityEngine.dll): the player loop. Engine is the host API (not a Unity type):
// it runs one frame at a time (scene load, Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, OnGUI,
// end-of-frame destroys) and keeps the live objects and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float resumeAt;
        internal int lastFrame;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;

        public bool isDone { get { return done; } }

        public float progress { get { return done ? 1f : 0f; } }

        public bool allowSceneActivation { get; set; } = true;

        public int priority { get; set; }
    }

    public static class Engine
    {
        // The frame step: game time advances by this much per frame.
        public const float Step = 1f / 30f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        static readonly List<(MonoBehaviour target, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static string pendingLevel;
        static AsyncOperation pendingLoad;

        internal static int FrameCount;

        internal static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed).ToList(); } }

        // All live GameObjects, in creation order (for the host's listings).
        public static IList<GameObject> AllObjects() { return Objects.ToList(); }

        // Host API: runs one frame.
        public static void Frame()
        {
            WWW.WaitForPending(TimeSpan.FromMilliseconds(100));
            FrameCount++;
            Time.Advance(Step);
            Input.BeginFrame();
            if (pendingLevel != null) LoadNow();
            RunStarts();
            foreach (MonoBehaviour mb in Running()) Messages.Invoke(mb, "FixedUpdate", null, false);
            foreach (MonoBehaviour mb in Running()) Messages.Invoke(mb, "Update", null, false);
            RunInvokes();
            RunCoroutines();
            foreach (MonoBehaviour mb in Running()) Messages.Invoke(mb, "LateUpdate", null, false);
            GUI.BeginPass();
            foreach (MonoBehaviour mb in Running()) Messages.Invoke(mb, "OnGUI", null, false);
            GUI.EndPass();
            RunDestroys();
            Input.EndFrame();
        }

        // Host API: destroys every object and forgets all state (a fresh start for the host).
        public static void Reset()
        {
            foreach (GameObject g in Objects.Where(g => g.transform.parent == null)) DestroyNow(g);
            objects.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            invokes.Clear();
            pendingLevel = null;
            pendingLoad = null;
            FrameCount = 0;
            Time.Reset();
            Application.loadedLevelName = "";
            Application.HasQuit = false;
        }

        static List<MonoBehaviour> Running()
        {
            return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList())
                .OfType<MonoBehaviour>().Where(mb => !mb.destroyed && mb.enabled && mb.started).ToList();
        }

        static void RunStarts()
        {
            for (int round = 0; round < 10; round++)
            {
                var waiting = Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList())
                    .OfType<MonoBehaviour>().Where(mb => !mb.destroyed && mb.enabled && mb.awoken && !mb.started).ToList();
                if (waiting.Count == 0) return;
                foreach (MonoBehaviour mb in waiting)
                {
                    if (mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
                    mb.started = true;
                    Messages.Invoke(mb, "Start", null, false);
                }
            }
        }

        internal static void Register(GameObject g)
        {
            objects.Add(g);
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Invoke(mb, "Awake", null, false);
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Messages.Invoke(mb, "OnEnable", null, false);
        }

        internal static void ActiveChanged(List<GameObject> subtree, List<bool> before)
        {
            for (int i = 0; i < subtree.Count; i++)
            {
                GameObject g = subtree[i];
                bool now = g.activeInHierarchy;
                if (now == before[i] || g.destroyed) continue;
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.destroyed) continue;
                    if (now) Wake(mb);
                    else
                    {
                        StopCoroutines(mb, c => true);
                        if (mb.awoken && mb.enabled) Messages.Invoke(mb, "OnDisable", null, false);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !mb.gameObject.activeInHierarchy || !mb.awoken) return;
            Messages.Invoke(mb, mb.enabled ? "OnEnable" : "OnDisable", null, false);
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            pendingDestroy.Add((obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            var due = pendingDestroy.Where(p => p.at <= Time.time).ToList();
            pendingDestroy.RemoveAll(p => p.at <= Time.time);
            foreach (var p in due) DestroyNow(p.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                var all = go.Subtree().ToList();
                foreach (GameObject g in all)
                    if (g.activeInHierarchy)
                        foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                            if (mb.awoken && mb.enabled && !mb.destroyed) Messages.Invoke(mb, "OnDisable", null, false);
                foreach (GameObject g in all)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                        if (mb.awoken && !mb.destroyed) Messages.Invoke(mb, "OnDestroy", null, false);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                        if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
                    }
                    g.destroyed = true;
                    objects.Remove(g);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Transform)
            {
                DestroyNow(((Transform)obj).gameObject);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Messages.Invoke(mb, "OnDisable", null, false);
                    if (mb.awoken) Messages.Invoke(mb, "OnDestroy", null, false);
                    StopCoroutines(mb, x => true);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void LoadLevel(string name, AsyncOperation op)
        {
            pendingLevel = name;
            if (pendingLoad != null && pendingLoad != op) pendingLoad.done = true;
            pendingLoad = op;
        }

        static void LoadNow()
        {
            string name = pendingLevel;
            AsyncOperation op = pendingLoad;
            pendingLevel = null;
            pendingLoad = null;
            foreach (GameObject g in Objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList())
                DestroyNow(g);
            pendingDestroy.RemoveAll(p => p.obj.destroyed);
            Application.loadedLevelName = name.ToUpperInvariant();
            Time.LevelLoaded();
            if (Application.SceneBuilder != null) Application.SceneBuilder(name);
            if (op != null) op.done = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, methodName = methodName, lastFrame = FrameCount };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                    coroutines.Remove(c);
                    continue;
                }
                if (c.lastFrame == FrameCount || !Ready(c)) continue;
                c.lastFrame = FrameCount;
                Advance(c);
            }
        }

        static bool Ready(Coroutine c)
        {
            switch (c.waitFor)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case WWW w: return w.isDone;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        // Runs the coroutine up to its next yield; a yielded IEnumerator runs nested, at once.
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    moved = false;
                    c.stack.Clear();
                }
                if (!moved)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        c.done = true;
                        coroutines.Remove(c);
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waitFor = current;
                if (current is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add((target, method, Time.time + time, repeat));
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invokes.Any(i => i.target == (object)target && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.target.destroyed) continue;
                if (i.repeat > 0f) invokes.Add((i.target, i.method, i.at + i.repeat, i.repeat));
                Messages.Invoke(i.target, i.method, null, false);
            }
        }
    }
}
