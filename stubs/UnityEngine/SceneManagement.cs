// Stand-in for Unity's SceneManager. Scenes are engine data: the host fills the table of what each scene
// holds, and loading one drops the roots that DontDestroyOnLoad did not keep.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>What each scene builds when it loads; the host fills it.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<string, AsyncOperation>> loading = new List<KeyValuePair<string, AsyncOperation>>();
        static string active = string.Empty;

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string name) { LoadSceneAsync(name); }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            loading.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }

        // each frame: a load reaches 0.9, and stops there until allowSceneActivation
        internal static void __update()
        {
            foreach (KeyValuePair<string, AsyncOperation> pair in loading.ToArray())
            {
                AsyncOperation op = pair.Value;
                op.__progress = Math.Min(0.9f, op.__progress + 0.3f);
                if (op.__progress < 0.9f || !op.allowSceneActivation) continue;
                loading.Remove(pair);
                foreach (GameObject root in EngineLoop.roots.ToArray())
                    if (!root.__keep) Object.DestroyImmediate(root);
                active = pair.Key;
                Action build;
                if (scenes.TryGetValue(pair.Key, out build)) build();
                op.isDone = true;
            }
        }
    }
}
