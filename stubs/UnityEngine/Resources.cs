// Stand-in for UnityEngine.Resources: Load returns the asset registered under the path (Register, for the start and tests),
// else a blank placeholder of the asked type named after the path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();
        static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        // Registers a prefab or asset; a GameObject leaves the scene (no loop calls) and serves as a template for Instantiate.
        public static void Register(string path, Object obj)
        {
            if (obj is GameObject g) EngineLoop.MarkAsset(g);
            registry[path] = obj;
        }

        // Untyped: the kind of a missing asset is taken from its folder (Fonts/ holds fonts), else a GameObject.
        public static Object Load(string path) => registry.TryGetValue(path, out var o) && Object.Alive(o) ? o : Load(path, path.StartsWith("Fonts/") ? typeof(Font) : typeof(GameObject));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance;
            if (registry.TryGetValue(path, out var o) && Object.Alive(o))
            {
                if (type.IsInstanceOfType(o)) return o;
                if (o is GameObject rg && typeof(Component).IsAssignableFrom(type) && rg.GetComponent(type) is Component rc) return rc;
            }
            if (placeholders.TryGetValue((path, type), out var p) && Object.Alive(p)) return p;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Object made;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var g = new GameObject(name);
                EngineLoop.MarkAsset(g);
                made = typeof(Component).IsAssignableFrom(type) ? g.AddComponent(type) : g;
            }
            else made = (Object)Activator.CreateInstance(type, true);
            made.name = name;
            return placeholders[(path, type)] = made;
        }
    }
}
