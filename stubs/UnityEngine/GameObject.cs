// Stand-in for Unity's GameObject: active state, components, and the blank placeholders that stand for
// prefabs (engine data that is not part of the game's code). A placeholder makes a missing child blank on
// Find and adds a missing engine or NGUI component on GetComponent; never one of the game's own classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> __components = new List<Component>();
        internal bool __active = true;
        internal bool __asset;
        internal bool __placeholder;
        internal bool __keep;
        Transform __transform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            __asset = asset;
            __transform = new Transform();
            __transform.__go = this;
            __components.Add(__transform);
            if (!asset) EngineLoop.roots.Add(this);
        }

        public Transform transform { get { return __transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return __active; } }
        public bool activeInHierarchy
        {
            get { return __active && (__transform.parent == null || __transform.parent.gameObject.activeInHierarchy); }
        }
        internal bool __isAsset { get { return __transform.root.gameObject.__asset; } }
        internal bool __live { get { return !__destroyed && !__isAsset && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (__active == value) return;
            bool was = activeInHierarchy;
            __active = value;
            if (was != activeInHierarchy) __changed(was);
        }

        // runs Awake/OnEnable or OnDisable down the tree after the tree's active state changed
        internal void __changed(bool wasLive)
        {
            if (__isAsset) return;
            if (activeInHierarchy) __start();
            else if (wasLive) __stop();
        }

        internal void __start()
        {
            if (__destroyed || __isAsset || !activeInHierarchy) return;
            foreach (Component c in __components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m == null || m.__destroyed) continue;
                if (!m.__awoken) { m.__awoken = true; EngineLoop.call(m, "Awake"); }
                if (m.enabled && !m.__onEnabled && !m.__destroyed && activeInHierarchy) { m.__onEnabled = true; EngineLoop.call(m, "OnEnable"); }
            }
            foreach (Transform t in __transform.__children.ToArray()) t.gameObject.__start();
        }

        internal void __stop()
        {
            foreach (Component c in __components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m == null || !m.__onEnabled) continue;
                m.__onEnabled = false;
                m.StopAllCoroutines();
                EngineLoop.call(m, "OnDisable");
            }
            foreach (Transform t in __transform.__children.ToArray())
                if (t.gameObject.__active) t.gameObject.__stop();
        }

        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t, true);
            c.__go = this;
            __components.Add(c);
            if (!__isAsset && activeInHierarchy)
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null)
                {
                    m.__awoken = true;
                    EngineLoop.call(m, "Awake");
                    if (m.enabled && !m.__destroyed && activeInHierarchy) { m.__onEnabled = true; EngineLoop.call(m, "OnEnable"); }
                }
            }
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // an engine or NGUI type, which a prefab would have carried
        static bool __outside(Type t)
        {
            string a = t.Assembly.GetName().Name;
            return (a == "UnityEngine" || a == "NGUI") && !t.IsAbstract && typeof(Component).IsAssignableFrom(t);
        }

        public Component GetComponent(Type t)
        {
            foreach (Component c in __components)
                if (!c.__destroyed && t.IsInstanceOfType(c)) return c;
            if (__placeholder && !__destroyed && __outside(t)) return AddComponent(t);
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in __components)
                if (!c.__destroyed && c.GetType().Name == type) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            return __components.Where(c => !c.__destroyed && c is T).Cast<T>().ToArray();
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            if (all.Length > 0) return all[0];
            return GetComponent<T>();
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = __transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.__components)
                    if (!c.__destroyed && c is T) return (T)(object)c;
            return GetComponent<T>();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            __collect(this, list, includeInactive);
            return list.ToArray();
        }
        static void __collect<T>(GameObject go, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !go.__active) return;
            foreach (Component c in go.__components)
                if (!c.__destroyed && c is T) list.Add((T)(object)c);
            foreach (Transform t in go.__transform.__children) __collect(t.gameObject, list, includeInactive);
        }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        /// <summary>
        /// The options argument is ignored, and the message goes to every live MonoBehaviour even
        /// when this object is inactive; in Unity, messages are not sent to inactive objects.
        /// </summary>
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            foreach (Component c in __components.ToArray())
                if (c is MonoBehaviour && !c.__destroyed) EngineLoop.call(c, method, value);
        }

        public static GameObject Find(string path)
        {
            foreach (GameObject root in EngineLoop.roots.ToArray())
            {
                if (!root.activeInHierarchy) continue;
                if (root.name == path) return root;
                Transform t = root.transform.Find(path);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                foreach (GameObject go in EngineLoop.tree(root))
                    if (go.name == path && go.activeInHierarchy) return go;
            }
            return null;
        }

        // Instantiate: a copy of the tree, its components and their field values; references into the
        // copied tree point at the copies
        internal static GameObject __copy(GameObject src, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = __copyTree(src, map, parent);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                Component from = pair.Key as Component;
                if (from == null || from is Transform) continue;
                // Every instance field is copied, public or private and serialized or not, so the
                // copy keeps runtime state that Unity's Instantiate would reset. A value that is
                // not a Unity Object, such as a list or array, is shared by reference rather than
                // duplicated as Unity does for serialized collections.
                for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.Name.StartsWith("__", StringComparison.Ordinal) && f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
                        object v = f.GetValue(from);
                        Object o = v as Object;
                        Object mapped;
                        if (o != null && map.TryGetValue(o, out mapped)) v = mapped;
                        f.SetValue(pair.Value, v);
                    }
            }
            return copy;
        }

        static GameObject __copyTree(GameObject src, Dictionary<Object, Object> map, Transform parent)
        {
            GameObject go = new GameObject(src.name);
            go.__active = src.__active;
            go.__placeholder = src.__placeholder;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.__setParent(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.__components)
            {
                if (c is Transform || c.__destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.__go = go;
                go.__components.Add(n);
                map[c] = n;
            }
            foreach (Transform t in src.transform.__children) __copyTree(t.gameObject, map, go.transform);
            return go;
        }
    }
}
