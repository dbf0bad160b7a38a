// Stand-in for Unity's engine components that the game sets and reads: cameras, renderers, colliders,
// sound, animation and particles. Nothing is drawn or played; each keeps the values given to it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 1;
        public float fieldOfView = 60;
        public float depth;
        public bool orthographic;
        /// <summary>
        /// Any camera found, with no check for the MainCamera tag that Unity's Camera.main needs.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        /// <summary>
        /// Both conversions give the point back unchanged, where Unity projects between world and
        /// screen space.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public override string ToString() { return "Camera size " + orthographicSize; }
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public Material sharedMaterial;
        public Material[] materials = new Material[0];
        public Material[] sharedMaterials = new Material[0];
        public int sortingOrder;
    }
    public class MeshRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];
        public int subMeshCount = 1;
    }
    public class MeshFilter : Component
    {
        public Mesh mesh;
        public Mesh sharedMesh;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 size;
        public Vector3 center;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Without a clip nothing plays, and a clip that plays stays playing until Stop, where
        /// Unity's isPlaying turns false once a clip that does not loop ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public void Play(string state) { }
    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem system;
            public float startSizeMultiplier { get { return system.__size; } set { system.__size = value; } }
        }
        internal float __size = 1;
        public MainModule main { get { return new MainModule { system = this }; } }
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !isPlaying; } }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
    public class ParticleSystemRenderer : Renderer
    {
        public float lengthScale, velocityScale;
    }

    /// <summary>Android's Java bridge; this player is not on Android, so nothing answers.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public T Call<T>(string method, params object[] args) { return default(T); }
        public void Call(string method, params object[] args) { }
        public T GetStatic<T>(string field) { return default(T); }
        public T Get<T>(string field) { return default(T); }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public T CallStatic<T>(string method, params object[] args) { return default(T); }
        public void CallStatic(string method, params object[] args) { }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
    public struct jvalue { public IntPtr l; }
    public static class AndroidJNI
    {
        public static IntPtr FindClass(string name) { return IntPtr.Zero; }
        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr method, jvalue[] args) { return IntPtr.Zero; }
    }
    public static class AndroidJNIHelper
    {
        public static bool debug;
        public static IntPtr GetMethodID(IntPtr clazz, string name, string signature) { return IntPtr.Zero; }
        public static jvalue[] CreateJNIArgArray(object[] args) { return new jvalue[args.Length]; }
    }
}
