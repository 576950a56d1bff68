// Stand-in for UnityEngine.Object: names, Unity's null/destroyed checks, Instantiate (deep copy), Destroy, DontDestroyOnLoad, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = ++nextId;
        internal bool destroyed;
        string objName = "";

        public string name
        {
            get => this is Component c && (object)c.gameObject != null ? c.gameObject.name : objName;
            set { if (this is Component c && (object)c.gameObject != null) c.gameObject.name = value; else objName = value; }
        }

        internal static bool Alive(Object o) => (object)o != null && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) { bool an = !Alive(a), bn = !Alive(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object ob ? this == ob : o == null && !Alive(this);
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // Called on every copy made by Instantiate after its fields were copied and remapped.
        internal virtual void OnCloned() { }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, position, rotation);

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static FieldInfo[] Fields(Type t)
        {
            if (fieldCache.TryGetValue(t, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var x = t; x != null && x != typeof(object); x = x.BaseType)
                foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.FieldType.IsValueType && f.FieldType != typeof(string)) list.Add(f);
            return fieldCache[t] = list.ToArray();
        }

        static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if ((object)srcGo == null)
            {
                var copy = (Object)memberwise.Invoke(original, null);
                copy.id = ++nextId; copy.name = original.name + "(Clone)"; copy.OnCloned();
                return copy;
            }
            var map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            var stack = new Stack<GameObject>(); stack.Push(srcGo);
            while (stack.Count > 0)
            {
                var g = stack.Pop();
                map[g] = (Object)memberwise.Invoke(g, null);
                foreach (var c in g.components) map[c] = (Object)memberwise.Invoke(c, null);
                foreach (var ch in g.transform.children) stack.Push(ch.gameObject);
            }
            foreach (var copy in map.Values)
            {
                foreach (var f in Fields(copy.GetType())) f.SetValue(copy, Remap(f.GetValue(copy), map));
                if (copy is MonoBehaviour) OwnObjects(copy);
                copy.id = ++nextId; copy.destroyed = false;
                if (copy is MonoBehaviour mb) mb.awoken = mb.started = mb.enableCalled = mb.queued = false;
            }
            var root = (GameObject)map[srcGo];
            root.name = srcGo.name + "(Clone)";
            root.keep = false;
            var rt = root.transform;
            rt.parentT = null;
            foreach (var copy in map.Values)
            {
                if (copy is GameObject g) { g.asset = false; EngineLoop.objects.Add(g); }
                copy.OnCloned();
            }
            if ((object)parent != null) rt.SetParentQuiet(parent, false);
            if (position.HasValue) { rt.position = position.Value; rt.rotation = rotation.Value; }
            if (root.activeInHierarchy) EngineLoop.ActiveChanged(root, true);
            return map[original];
        }

        // A script's plain objects made by its field initializers (an Attack = new Attack()) are the copy's own, as each
        // new instance runs the initializers in Unity: the copy takes those of a newly made instance.
        static void OwnObjects(Object copy)
        {
            object fresh = null;
            foreach (var f in Fields(copy.GetType()))
            {
                Type ft = f.FieldType;
                if (typeof(Object).IsAssignableFrom(ft) || ft.IsArray || typeof(Delegate).IsAssignableFrom(ft) || ft.IsInterface
                    || (ft.IsGenericType && ft.Namespace == "System.Collections.Generic") || f.DeclaringType.Assembly == typeof(Object).Assembly
                    || f.GetValue(copy) == null) continue;
                try { fresh = fresh ?? Activator.CreateInstance(copy.GetType()); } catch (Exception) { return; }
                object v = f.GetValue(fresh);
                if (v != null && v.GetType() == f.GetValue(copy).GetType()) f.SetValue(copy, v);
            }
        }

        static object Remap(object v, Dictionary<object, Object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array arr)
            {
                var a = (Array)arr.Clone();
                if (!arr.GetType().GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object e && map.TryGetValue(e, out var ne)) a.SetValue(ne, i);
                return a;
            }
            var t = v.GetType();
            if (t.IsGenericType && t.Namespace == "System.Collections.Generic")
            {
                // Each copy gets its own List/Dictionary/HashSet/Queue... holding the same items.
                object c;
                try { c = Activator.CreateInstance(t, v); } catch (MissingMethodException) { return v; }
                if (c is IList l) for (int i = 0; i < l.Count; i++) if (l[i] is Object e && map.TryGetValue(e, out var ne)) l[i] = ne;
                return c;
            }
            return v;
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (Alive(obj)) EngineLoop.ScheduleDestroy(obj, t); }

        // The first object of the type on an active GameObject of the scene.
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var g in EngineLoop.objects)
            {
                if (!g.activeInHierarchy) continue;
                if (g is T tg) return tg;
                foreach (var c in g.components) if (c is T t && !c.destroyed) return t;
            }
            return null;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if ((object)g != null) g.transform.root.gameObject.keep = true;
        }
    }
}
