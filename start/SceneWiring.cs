// The start: wires the scene in code, as the game's scene file would (the scene files can't be had).
// Each component's inspector fields (public or [SerializeField], not [HideInInspector]) that hold a
// GameObject, a component or an array of them get a child object named after the field.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class SceneWiring
{
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    const int MaxDepth = 6;

    // keys are "Class.field" or "field"
    // array fields whose length the scene would give; others get DefaultArrayLength
    public static readonly Dictionary<string, int> ArrayLength = new Dictionary<string, int>();
    public static int DefaultArrayLength = 6;

    // field name -> components of the prefab or object the scene holds there (beside the field's own type)
    public static readonly Dictionary<string, Type[]> Parts = new Dictionary<string, Type[]>();

    // fields that the start fills itself (prefabs built by hand)
    public static readonly HashSet<string> Skip = new HashSet<string>();

    // game component types the scene holds several of (list items, icons): each field gets its own, never a shared one
    public static readonly HashSet<Type> Many = new HashSet<Type>();

    // the one scene instance of each singleton-like game component
    static readonly Dictionary<Type, Component> unique = new Dictionary<Type, Component>();

    public static void Register(Component c) { unique[c.GetType()] = c; }

    public static void Wire(Component owner, int depth = 0)
    {
        if (depth > MaxDepth) return;
        for (Type t = owner.GetType(); t != null && t != typeof(MonoBehaviour) && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(Fields | BindingFlags.DeclaredOnly))
            {
                if (f.IsStatic || f.IsInitOnly || !IsInspectorField(f) || Skip.Contains(t.Name + "." + f.Name)) continue;
                Type ft = f.FieldType;
                if (ft.IsArray && IsSceneType(ft.GetElementType()))
                {
                    Array arr = (Array)f.GetValue(owner);
                    if (arr == null || arr.Length == 0)
                    {
                        int n;
                        if (!ArrayLength.TryGetValue(t.Name + "." + f.Name, out n) && !ArrayLength.TryGetValue(f.Name, out n))
                            n = arr == null ? DefaultArrayLength : 0;
                        arr = Array.CreateInstance(ft.GetElementType(), n);
                        f.SetValue(owner, arr);
                    }
                    for (int i = 0; i < arr.Length; i++)
                        if (arr.GetValue(i) == null || (arr.GetValue(i) is UnityEngine.Object o && !o))
                            arr.SetValue(Make(owner, f.Name + "_" + i, t.Name + "." + f.Name, ft.GetElementType(), depth), i);
                }
                else if (IsSceneType(ft))
                {
                    object v = f.GetValue(owner);
                    if (v == null || (v is UnityEngine.Object o && !o))
                        f.SetValue(owner, Make(owner, f.Name, t.Name + "." + f.Name, ft, depth));
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(owner) == null)
                {
                    f.SetValue(owner, Activator.CreateInstance(ft)); // Unity gives a serialized list an empty list
                }
                else if (ft.IsClass && !ft.IsAbstract && ft.Assembly == typeof(GameObject).Assembly && f.GetValue(owner) == null
                         && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                {
                    var asset = Activator.CreateInstance(ft); // assets such as AnimationReferenceAsset, named after the field
                    if (asset is UnityEngine.Object a) a.name = f.Name;
                    f.SetValue(owner, asset);
                }
            }
        }
    }

    static bool IsInspectorField(FieldInfo f)
    {
        if (f.IsDefined(typeof(HideInInspector), true) || f.IsDefined(typeof(NonSerializedAttribute), true)) return false;
        return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
    }

    static bool IsSceneType(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

    static object Make(Component owner, string name, string key, Type type, int depth)
    {
        Component existing;
        if (type != typeof(GameObject) && typeof(MonoBehaviour).IsAssignableFrom(type) && !Many.Contains(type)
            && type.Assembly != typeof(GameObject).Assembly && unique.TryGetValue(type, out existing) && existing)
            return existing;

        var go = new GameObject(name);
        go.transform.SetParent(owner.transform);
        Type[] parts;
        if (Parts.TryGetValue(key, out parts) || Parts.TryGetValue(key.Substring(key.IndexOf('.') + 1), out parts))
            foreach (Type p in parts) Add(go, p, depth);
        if (type == typeof(GameObject)) return go;
        if (type == typeof(Transform)) return go.transform;
        Component c = go.GetComponent(type) ?? Add(go, type, depth);
        return c;
    }

    static Component Add(GameObject go, Type type, int depth)
    {
        if (type.IsAbstract) return null;
        Component c = type == typeof(RectTransform) || type == typeof(Transform) ? go.transform : go.AddComponent(type);
        if (c is MonoBehaviour && type.Assembly != typeof(GameObject).Assembly)
        {
            if (!unique.ContainsKey(type)) unique[type] = c;
            Wire(c, depth + 1);
        }
        return c;
    }
}
