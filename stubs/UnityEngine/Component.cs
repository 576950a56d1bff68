// Stand-in for UnityEngine.Component and UnityEngine.Behaviour: a part of a GameObject, and one that can be enabled.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        // Called each time the component becomes active in the scene (after Awake/OnEnable for behaviours).
        internal virtual void OnActivated() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && go != null && go.activeInHierarchy && !go.asset) EngineLoop.EnabledChanged(mb);
                if (value && this is Collider2D col) EngineLoop.Untouch(col); // a collider switched back on meets what it overlaps anew
            }
        }
    }
}
