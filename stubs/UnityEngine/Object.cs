// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour):
// names, destroy at the end of the frame, Unity's "destroyed equals null" rule, Instantiate copying a tree.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int __nextId = 1;
        int __id = __nextId++;
        internal bool __destroyed;
        string __name = string.Empty;

        public virtual string name { get { return __name; } set { __name = value; } }

        public int GetInstanceID() { return __id; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return __id; }

        static bool alive(Object o) { return !ReferenceEquals(o, null) && !o.__destroyed; }
        public static implicit operator bool(Object o) { return alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (!alive(a) && !alive(b)) return true;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object o) { EngineLoop.destroyLater(o); }
        public static void Destroy(Object o, float t)
        {
            if (t <= 0) { Destroy(o); return; }
            EngineLoop.after(t, () => Destroy(o));
        }
        public static void DestroyImmediate(Object o) { EngineLoop.destroyNow(o); }
        /// <summary>
        /// allowAssets is ignored here and both overloads go to the same call, whereas Unity
        /// refuses to destroy an asset unless allowAssets is true.
        /// </summary>
        public static void DestroyImmediate(Object o, bool allowAssets) { EngineLoop.destroyNow(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            // The flag is always set on the root of the tree, so a child passed in keeps its whole
            // tree across loads; Unity only honours DontDestroyOnLoad on root objects and warns
            // otherwise.
            if (go != null) go.transform.root.gameObject.__keep = true;
        }

        public static Object Instantiate(Object original) { return Instantiate(original, null); }
        public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }
        /// <summary>
        /// worldPositionStays is ignored, so the copy always keeps the source's local position,
        /// rotation and scale under the new parent, as Unity does only when it is false.
        /// </summary>
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // Any other Object, such as a plain asset, comes back as the same instance rather than
            // a copy, unlike Unity, which clones it.
            if (src == null) return original;
            GameObject copy = GameObject.__copy(src, parent);
            copy.name = src.name + "(Clone)";
            copy.__start();
            if (original is Component) return copy.GetComponent(original.GetType());
            return copy;
        }
        /// <summary>
        /// Position and rotation are set only after the copy has run Awake and OnEnable, so those
        /// methods see the source's transform; in Unity they already see the given position.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original, null);
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            go.transform.position = position;
            go.transform.rotation = rotation;
            return o;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type t)
        {
            foreach (GameObject go in EngineLoop.allObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (t == typeof(GameObject)) return go;
                foreach (Component c in go.__components)
                    if (t.IsInstanceOfType(c)) return c;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject __go;
        public GameObject gameObject { get { return __go; } }
        public Transform transform { get { return __go.transform; } }
        public override string name { get { return __go.name; } set { __go.name = value; } }
        public string tag { get { return __go.tag; } set { __go.tag = value; } }

        public T GetComponent<T>() { return __go.GetComponent<T>(); }
        public Component GetComponent(Type t) { return __go.GetComponent(t); }
        public Component GetComponent(string t) { return __go.GetComponent(t); }
        public T GetComponentInChildren<T>() { return __go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return __go.GetComponentInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return __go.GetComponentInParent<T>(); }
        public T[] GetComponents<T>() { return __go.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return __go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return __go.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string method) { __go.SendMessage(method); }
        public void SendMessage(string method, object value) { __go.SendMessage(method, value); }
        public void SendMessage(string method, object value, SendMessageOptions options) { __go.SendMessage(method, value, options); }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Behaviour : Component
    {
        bool __enabled = true;
        public bool enabled
        {
            get { return __enabled; }
            set
            {
                if (__enabled == value) return;
                __enabled = value;
                if (this is MonoBehaviour && __go != null && __go.activeInHierarchy && !__go.__asset)
                    EngineLoop.call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return __enabled && __go != null && __go.activeInHierarchy; } }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
