// Stand-in for Unity's player loop (host API for the start and the tests): Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy
// and the app's leaving (OnApplicationPause, OnApplicationQuit) by reflection, coroutines, Invoke timers, 2D trigger overlaps and
// delayed Destroy on a simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> queue = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly List<Action> endOfFrame = new List<Action>();
        static Dictionary<long, (Collider2D a, Collider2D b)> touching = new Dictionary<long, (Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly HashSet<string> reported = new HashSet<string>();
        const double Eps = 1e-4;

        class Invocation { public MonoBehaviour owner; public string name; public double at; public float repeat; public bool cancelled; }

        // While true, Awake/OnEnable of new components are queued until EndLoading.
        public static bool Loading;
        public static float FrameTime = 0.05f;

        // the scene's root objects (for the start's `show`)
        public static List<GameObject> RootObjects() => objects.FindAll(g => !g.destroyed && (object)g.transform.parent == null);

        public static void EndLoading()
        {
            Loading = false;
            var q = queue.ToArray();
            queue.Clear();
            foreach (var m in q) m.queued = false;
            foreach (var m in q) if (Object.Alive(m) && !m.awoken && m.go.activeInHierarchy) { m.awoken = true; Call(m, "Awake"); }
            foreach (var m in q) if (Object.Alive(m) && m.awoken && m.enabled && !m.enableCalled && m.go.activeInHierarchy) { m.enableCalled = true; Call(m, "OnEnable"); }
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - Eps);
            for (int i = 0; i < n; i++) Step();
        }

        public static void Step()
        {
            Time.Advance(FrameTime);
            var mbs = new List<MonoBehaviour>();
            foreach (var g in objects.ToArray())
                if (g.activeInHierarchy) foreach (var c in g.components) if (c is MonoBehaviour m && m.awoken && m.enabled) mbs.Add(m);
            foreach (var m in mbs) if (Live(m) && !m.started) { m.started = true; Call(m, "Start"); }
            foreach (var m in mbs) if (Live(m) && m.started) Call(m, "FixedUpdate");
            foreach (var m in mbs) if (Live(m) && m.started) Call(m, "Update");
            RunCoroutines(false);
            RunInvokes();
            RunTimers();
            foreach (var m in mbs) if (Live(m) && m.started) Call(m, "LateUpdate");
            Triggers();
            RunCoroutines(true);
            ProcessDestroys();
            var acts = endOfFrame.ToArray();
            endOfFrame.Clear();
            foreach (var a in acts) a();
        }

        static bool Live(MonoBehaviour m) => !m.destroyed && m.enabled && m.go.activeInHierarchy;

        // The app leaves, as a device's player loop sends it: OnApplicationPause(true), then OnApplicationQuit.
        public static void Quit()
        {
            foreach (var (name, arg) in new[] { ("OnApplicationPause", (object)true), ("OnApplicationQuit", null) })
                foreach (var g in objects.ToArray())
                    foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m && m.awoken && Live(m)) Call(m, name, arg);
        }

        internal static void AtEndOfFrame(Action a) => endOfFrame.Add(a);

        // ---- activation ----
        internal static void Activate(Component c)
        {
            if (c is MonoBehaviour m)
            {
                if (Loading) { if (!m.queued) { m.queued = true; queue.Add(m); } return; }
                if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
                if (m.enabled && !m.enableCalled && Object.Alive(m) && m.go.activeInHierarchy) { m.enableCalled = true; Call(m, "OnEnable"); }
            }
            if (Object.Alive(c) && c.go.activeInHierarchy) c.OnActivated();
        }

        static void Deactivate(Component c)
        {
            if (c is MonoBehaviour m)
            {
                StopCoroutines(m);
                if (m.enableCalled) { m.enableCalled = false; Call(m, "OnDisable"); }
            }
        }

        internal static void ActiveChanged(GameObject g, bool now)
        {
            if (g.asset) return;
            foreach (var c in g.components.ToArray())
            {
                if (g.activeInHierarchy != now) return;
                if (!c.destroyed) { if (now) Activate(c); else Deactivate(c); }
            }
            foreach (var ch in g.transform.children.ToArray())
                if (ch.gameObject.activeSelfValue && ch.gameObject.activeInHierarchy == now) ActiveChanged(ch.gameObject, now);
        }

        internal static void EnabledChanged(MonoBehaviour m)
        {
            if (m.enabled) Activate(m);
            else if (m.enableCalled) { m.enableCalled = false; Call(m, "OnDisable"); }
        }

        // ---- reflection calls ----
        internal static MethodInfo Method(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && !mi.IsGenericMethod && mi.GetParameters().Length == argc) { found = mi; break; }
            return methods[key] = found;
        }

        static void Call(MonoBehaviour m, string name, object arg = null)
        {
            var mi = Method(m.GetType(), name, arg == null ? 0 : 1);
            if (mi == null) return;
            try
            {
                var r = mi.Invoke(m, arg == null ? null : new[] { arg });
                if (r is IEnumerator e && name == "Start") StartCoroutine(m, e);
            }
            catch (TargetInvocationException ex) { Report(m, name, ex.InnerException); }
        }

        internal static void Report(object owner, string method, Exception ex)
        {
            if (reported.Add(owner.GetType().Name + "." + method + ": " + ex.Message))
                Console.Error.WriteLine("Exception in " + owner.GetType().Name + "." + method + ": " + ex);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!m.go.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = m, routine = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour m)
        {
            foreach (var c in coroutines) if ((object)c.owner == m) c.done = true;
        }

        static void Advance(Coroutine c)
        {
            c.lastFrame = Time.frames;
            c.endOfFrame = false; c.waitFor = null; c.resumeAt = c.resumeReal = 0;
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; return; }
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Report(c.owner, "coroutine " + c.routine.GetType().Name, ex); c.done = true; return; }
                if (!more) { c.stack.Pop(); continue; }
                switch (e.Current)
                {
                    case IEnumerator nested: c.stack.Push(nested); continue;
                    case Coroutine other: if (!other.done) c.waitFor = other; return;
                    case WaitForSeconds w: c.resumeAt = Time.now + w.seconds; return;
                    case WaitForSecondsRealtime w: c.resumeReal = Time.real + w.seconds; return;
                    case WaitForEndOfFrame _: c.endOfFrame = true; return;
                    default: return; // null, WWW (done at once): next frame
                }
            }
        }

        static void RunCoroutines(bool eof)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (!Object.Alive(c.owner) || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                if (c.endOfFrame != eof || (!eof && c.lastFrame == Time.frames)) continue;
                if (c.resumeAt > Time.now + Eps || c.resumeReal > Time.real + Eps || (c.waitFor != null && !c.waitFor.done)) continue;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour m, string name, float time, float repeat)
            => invokes.Add(new Invocation { owner = m, name = name, at = Time.now + time, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour m, string name)
        {
            foreach (var i in invokes) if ((object)i.owner == m && (name == null || i.name == name)) i.cancelled = true;
        }

        internal static bool IsInvoking(MonoBehaviour m, string name)
            => invokes.Exists(i => !i.cancelled && (object)i.owner == m && i.name == name);

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.cancelled) continue;
                if (!Object.Alive(i.owner)) { i.cancelled = true; continue; }
                if (i.at > Time.now + Eps) continue;
                if (i.repeat > 0) i.at += i.repeat; else i.cancelled = true;
                if (Method(i.owner.GetType(), i.name, 0) == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
                else Call(i.owner, i.name);
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        // ---- timers (animation events) ----
        static readonly List<(double at, Action act)> timers = new List<(double, Action)>();
        internal static void After(float t, Action act) => timers.Add((Time.now + t, act));

        static void RunTimers()
        {
            var due = timers.FindAll(x => x.at <= Time.now + Eps);
            timers.RemoveAll(x => x.at <= Time.now + Eps);
            foreach (var d in due) d.act();
        }

        // An animation event: calls the function on the object's scripts, with the event's int where it takes one.
        internal static void SendMessage(GameObject g, string name, int arg)
        {
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour m && Live(m)) { if (Method(m.GetType(), name, 1) != null) Call(m, name, arg); else Call(m, name); }
        }

        // ---- 2D triggers ----
        static readonly Dictionary<Type, bool> handlers = new Dictionary<Type, bool>();
        static bool HasTrigger(GameObject g)
        {
            foreach (var c in g.components)
            {
                if (!(c is MonoBehaviour)) continue;
                var t = c.GetType();
                if (!handlers.TryGetValue(t, out var h))
                    handlers[t] = h = Method(t, "OnTriggerEnter2D", 1) != null || Method(t, "OnTriggerStay2D", 1) != null || Method(t, "OnTriggerExit2D", 1) != null;
                if (h) return true;
            }
            return false;
        }

        // A new object meets others from the physics step after its scripts' Start (as in Unity's frame order).
        static bool Started(GameObject g)
        {
            foreach (var c in g.components) if (c is MonoBehaviour m && m.enabled && !m.started) return false;
            return true;
        }

        static void Triggers()
        {
            var cols = new List<Collider2D>();
            foreach (var g in objects)
                if (g.activeInHierarchy)
                    foreach (var c in g.components)
                        if (c is Collider2D col && col.enabled && !col.destroyed && Started(g))
                        {
                            var rb = g.GetComponentInParent<Rigidbody2D>();
                            if (rb == null || rb.simulated) cols.Add(col);
                        }
            var now = new Dictionary<long, (Collider2D a, Collider2D b)>();
            var handler = new bool[cols.Count];
            var box = new Rect[cols.Count];
            for (int i = 0; i < cols.Count; i++) { handler[i] = HasTrigger(cols[i].go); box[i] = cols[i].WorldBox(); }
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    if ((!handler[i] && !handler[j]) || (object)cols[i].go == cols[j].go || !box[i].Overlaps(box[j])) continue;
                    var (a, b) = cols[i].id < cols[j].id ? (cols[i], cols[j]) : (cols[j], cols[i]);
                    long key = ((long)a.id << 32) | (uint)b.id;
                    now[key] = (a, b);
                    string msg = touching.ContainsKey(key) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    Send(a, b, msg); Send(b, a, msg);
                }
            foreach (var kv in touching)
                if (!now.ContainsKey(kv.Key)) { Send(kv.Value.a, kv.Value.b, "OnTriggerExit2D"); Send(kv.Value.b, kv.Value.a, "OnTriggerExit2D"); }
            touching = now;
        }

        // A collider switched off and on again sends OnTriggerEnter2D again for what it overlaps (as Unity re-adds it).
        internal static void Untouch(Collider2D c)
        {
            foreach (var key in new List<long>(touching.Keys))
                if ((object)touching[key].a == c || (object)touching[key].b == c) touching.Remove(key);
        }

        static void Send(Collider2D self, Collider2D other, string msg)
        {
            if (!Object.Alive(self) || !self.go.activeInHierarchy) return;
            foreach (var c in self.go.components.ToArray()) if (c is MonoBehaviour m && Object.Alive(m)) Call(m, msg, other);
        }

        // ---- Destroy ----
        internal static void ScheduleDestroy(Object o, float t) => destroys.Add((o, Time.now + t));

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var due = destroys.FindAll(d => d.at <= Time.now + Eps);
                if (due.Count == 0) break;
                destroys.RemoveAll(d => d.at <= Time.now + Eps);
                foreach (var d in due) DestroyNow(d.obj);
            }
            objects.RemoveAll(g => g.destroyed);
        }

        internal static void DestroyNow(Object o)
        {
            if (!Object.Alive(o)) return;
            if (o is GameObject g)
            {
                DestroyTree(g);
                g.transform.parentT?.children.RemoveAll(t => (object)t == g.transform);
            }
            else if (o is Component c)
            {
                if (c is Transform) return;
                DestroyComponent(c);
                c.go.components.RemoveAll(x => (object)x == c);
            }
            else o.destroyed = true;
        }

        static void DestroyTree(GameObject g)
        {
            foreach (var ch in g.transform.children.ToArray()) DestroyTree(ch.gameObject);
            foreach (var c in g.components.ToArray()) DestroyComponent(c);
            g.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour m)
            {
                StopCoroutines(m);
                CancelInvoke(m, null);
                if (m.enableCalled) { m.enableCalled = false; Call(m, "OnDisable"); }
                if (m.awoken) Call(m, "OnDestroy");
            }
            c.destroyed = true;
        }

        // Marks an object and its children as an asset (a prefab): out of the scene, no loop calls.
        internal static void MarkAsset(GameObject g)
        {
            g.asset = true;
            objects.RemoveAll(x => (object)x == g);
            foreach (var c in g.components) if (c is MonoBehaviour m && m.queued) { m.queued = false; queue.RemoveAll(x => (object)x == m); }
            foreach (var ch in g.transform.children) MarkAsset(ch.gameObject);
        }
    }
}
