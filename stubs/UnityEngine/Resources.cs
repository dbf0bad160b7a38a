// Stand-in for Unity's Resources and asset types. Prefabs are engine data and are not part of the game's
// code: a prefab loads as a blank placeholder GameObject with the resource's name. TextAssets are read from
// Assets/Resources/<name>.json or .txt; other art (textures, sounds, materials) loads blank. An untyped load
// cannot tell a picture from a prefab by its name, so the pictures loaded untyped are listed, one name a
// line, in Assets/Resources/textures.txt (the engine's own asset types). The children of a prefab that the
// code looks up or iterates are listed in Assets/Resources/prefabs.txt, and the placeholder holds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public byte[] bytes { get { return Encoding.UTF8.GetBytes(text); } }
    }

    public class Texture : Object
    {
        public int width, height;
        public TextureWrapMode wrapMode;
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public enum TextureWrapMode { Repeat, Clamp }
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
        public void SetColor(string property, Color c) { color = c; }
    }
    public class AudioClip : Object
    {
        public float length;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal float __progress;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1 : __progress; } }
        internal override bool __ready(EngineLoop.Phase phase, EngineLoop.Routine r) { return isDone; }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object __asset;
        public Object asset { get { return __asset; } }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string key = type.Name + ":" + path;
            Object o;
            if (loaded.TryGetValue(key, out o)) return o;
            string file = Path.Combine(Application.dataPath, "Resources", path);
            string name = Path.GetFileName(path);
            if (type == typeof(Object) || type == typeof(TextAsset))
                foreach (string ext in new[] { ".json", ".txt", ".bytes" })
                    if (File.Exists(file + ext)) o = new TextAsset { name = name, text = File.ReadAllText(file + ext) };
            if (o == null && type == typeof(TextAsset)) return null;
            if (o == null && type == typeof(Object) && textures().Contains(name))
                o = new Texture2D(0, 0) { name = name };
            if (o == null && (type == typeof(Object) || type == typeof(GameObject)))
                o = prefab(name);
            if (o == null && typeof(Component).IsAssignableFrom(type))
                o = new GameObject(name, true) { __placeholder = true }.GetComponent(type);
            if (o == null)
            {
                o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
            }
            loaded[key] = o;
            return o;
        }

        static HashSet<string> textureNames;
        static HashSet<string> textures()
        {
            if (textureNames == null)
            {
                string file = Path.Combine(Application.dataPath, "Resources", "textures.txt");
                textureNames = new HashSet<string>(File.Exists(file) ? File.ReadAllLines(file) : new string[0]);
            }
            return textureNames;
        }

        // prefabs.txt: one child a line, "<prefab>/<child path>", then "UISprite <sprite>" or
        // "UIButton <sprite>" where the prefab gives that child its starting sprite
        static string[] prefabLines;
        static GameObject prefab(string name)
        {
            GameObject go = new GameObject(name, true) { __placeholder = true };
            if (prefabLines == null)
            {
                string file = Path.Combine(Application.dataPath, "Resources", "prefabs.txt");
                prefabLines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
            }
            foreach (string line in prefabLines)
            {
                string[] f = line.Split(' ');
                if (!f[0].StartsWith(name + "/", StringComparison.Ordinal)) continue;
                Transform child = go.transform.Find(f[0].Substring(name.Length + 1));
                if (f.Length < 3) continue;
                Component widget = child.gameObject.GetComponent(Type.GetType(f[1] + ", NGUI"));
                widget.GetType().GetField(f[1] == "UIButton" ? "normalSprite" : "spriteName").SetValue(widget, f[2]);
            }
            return go;
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest();
            EngineLoop.after(0, () => { r.__asset = Load(path, type); r.isDone = true; });
            return r;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }
}
