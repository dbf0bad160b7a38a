// Stand-in for the Unity player loop, which the host (Player/) runs: Start, FixedUpdate, Update, coroutines,
// Invoke, LateUpdate and end-of-frame destruction, each frame on the loop's clock; and the typed commands
// a person plays with between frames: show [path], click path, press path, release path, tap path x y,
// drag path x1 y1 x2 y2, pinch from to, type path text, focus off|on, wait seconds, quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public enum Phase { Update, Fixed, EndOfFrame }

        public class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator first;
            internal string method;
            internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal object wait;
            internal int frame;
            internal float until;
            internal bool done;
        }

        class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal Action action;
            internal float at, rate;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>When true each frame takes its time on the wall clock too (a person playing).</summary>
        public static bool realTime = true;
        public static bool quit;
        public static TextWriter output = Console.Out;

        internal static IEnumerable<GameObject> tree(GameObject root)
        {
            yield return root;
            foreach (Transform t in root.transform.__children.ToArray())
                foreach (GameObject go in tree(t.gameObject)) yield return go;
        }
        internal static IEnumerable<GameObject> allObjects()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in tree(root)) yield return go;
        }

        #region calls by name
        internal static MethodInfo find(Type t, string name)
        {
            string key = t.FullName + ":" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type b = t; b != null && m == null; b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            methods[key] = m;
            return m;
        }

        internal static void call(Object target, string name) { call(target, name, null); }
        internal static void call(Object target, string name, object arg)
        {
            MethodInfo m = find(target.GetType(), name);
            if (m == null) return;
            try
            {
                object r = m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null);
                IEnumerator e = r as IEnumerator;
                if (e != null) startRoutine((MonoBehaviour)target, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }
        #endregion

        #region coroutines
        internal static Coroutine startRoutine(MonoBehaviour owner, IEnumerator e, string method = null)
        {
            Routine r = new Routine { owner = owner, first = e, method = method };
            Coroutine c = new Coroutine { routine = r };
            // An inactive or destroyed owner gets back a finished Coroutine with nothing logged,
            // where Unity logs an error when a coroutine is started on an inactive object.
            if (e == null || owner.__destroyed || !owner.gameObject.activeInHierarchy) { r.done = true; return c; }
            r.stack.Push(e);
            routines.Add(r);
            step(r);
            return c;
        }

        internal static void stopRoutines(MonoBehaviour owner, Func<Routine, bool> which)
        {
            foreach (Routine r in routines.ToArray())
                if (r.owner == (object)owner && which(r)) { r.done = true; routines.Remove(r); }
        }

        static void step(Routine r)
        {
            while (r.stack.Count > 0 && !r.done)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); more = false; r.stack.Clear(); }
                if (!more) { if (r.stack.Count > 0) r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
                r.wait = y;
                r.frame = Time.frameCount;
                WaitForSeconds s = y as WaitForSeconds;
                if (s != null) r.until = Time.time + s.seconds;
                return;
            }
            r.done = true;
            routines.Remove(r);
        }

        static void resume(Phase phase)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.done) continue;
                // Only destruction ends a waiting coroutine here, where in Unity deactivating the
                // GameObject also stops all its coroutines, so here they go on resuming while it
                // is inactive.
                if (r.owner.__destroyed) { r.done = true; routines.Remove(r); continue; }
                YieldInstruction y = r.wait as YieldInstruction;
                bool ready = y != null ? y.__ready(phase, r) : (phase == Phase.Update && r.frame < Time.frameCount);
                if (ready) step(r);
            }
        }
        #endregion

        #region Invoke
        internal static void invoke(MonoBehaviour owner, string method, float time, float rate)
        {
            timers.Add(new Timer { owner = owner, method = method, at = Time.time + time, rate = rate });
        }
        internal static void after(float time, Action action)
        {
            timers.Add(new Timer { action = action, at = Time.time + time, rate = -1 });
        }
        internal static void cancelInvoke(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == (object)owner && (method == null || t.method == method));
        }
        internal static bool isInvoking(MonoBehaviour owner, string method)
        {
            return timers.Any(t => t.owner == (object)owner && (method == null || t.method == method));
        }
        static void runTimers()
        {
            foreach (Timer t in timers.OrderBy(x => x.at).ToArray())
            {
                if (t.at > Time.time || !timers.Contains(t)) continue;
                if (t.rate > 0) t.at += t.rate; else timers.Remove(t);
                if (t.action != null) { t.action(); continue; }
                if (t.owner.__destroyed) { timers.Remove(t); continue; }
                call(t.owner, t.method);
            }
        }
        #endregion

        #region destroy
        internal static void destroyLater(Object o)
        {
            if (!ReferenceEquals(o, null) && !destroyQueue.Contains(o)) destroyQueue.Add(o);
        }

        internal static void destroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.__destroyed) return;
            GameObject go = o as GameObject;
            // Destroying a Transform destroys its whole GameObject here, where Unity refuses to
            // destroy a Transform and logs an error.
            if (go == null && o is Transform) go = ((Transform)o).gameObject;
            if (go != null)
            {
                bool live = go.activeInHierarchy && !go.__isAsset;
                foreach (GameObject g in tree(go).Reverse().ToArray())
                {
                    foreach (Component c in g.__components.ToArray()) destroyComponent(c, live && g.activeInHierarchy);
                    g.__destroyed = true;
                }
                go.transform.__setParent(null);
                roots.Remove(go);
                return;
            }
            Component comp = o as Component;
            if (comp != null)
            {
                destroyComponent(comp, comp.gameObject.activeInHierarchy && !comp.gameObject.__isAsset);
                comp.gameObject.__components.Remove(comp);
                return;
            }
            o.__destroyed = true;
        }

        static void destroyComponent(Component c, bool live)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null)
            {
                if (m.__onEnabled) { m.__onEnabled = false; call(m, "OnDisable"); }
                if (m.__awoken) call(m, "OnDestroy");
                m.StopAllCoroutines();
                cancelInvoke(m, null);
            }
            c.__destroyed = true;
        }
        #endregion

        #region frame
        /// <summary>Runs one frame of the engine.</summary>
        public static void Frame()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in allObjects())
                if (go.activeInHierarchy && !go.__destroyed)
                    foreach (Component c in go.__components)
                    {
                        MonoBehaviour m = c as MonoBehaviour;
                        if (m != null && m.enabled && !m.__destroyed) live.Add(m);
                    }
            foreach (MonoBehaviour m in live)
                if (!m.__started && m.isActiveAndEnabled && !m.__destroyed) { m.__started = true; call(m, "Start"); }
            // FixedUpdate runs exactly once per frame here, where Unity runs it on the
            // fixedDeltaTime clock, zero or more times a frame.
            foreach (MonoBehaviour m in live) if (m.isActiveAndEnabled && !m.__destroyed) call(m, "FixedUpdate");
            resume(Phase.Fixed);
            foreach (MonoBehaviour m in live) if (m.isActiveAndEnabled && !m.__destroyed && m.__started) call(m, "Update");
            resume(Phase.Update);
            runTimers();
            SceneManagement.SceneManager.__update();
            foreach (MonoBehaviour m in live) if (m.isActiveAndEnabled && !m.__destroyed && m.__started) call(m, "LateUpdate");
            resume(Phase.EndOfFrame);
            foreach (Object o in destroyQueue.ToArray()) destroyNow(o);
            destroyQueue.Clear();
            Time.__advance();
        }

        /// <summary>Runs frames for the given seconds of the loop's clock.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            do { paced(); } while (Time.time < end && !quit);
        }

        static void paced()
        {
            DateTime start = DateTime.UtcNow;
            Frame();
            if (!realTime) return;
            int left = (int)(Time.deltaTime * 1000 - (DateTime.UtcNow - start).TotalMilliseconds);
            if (left > 0) Thread.Sleep(left);
        }

        /// <summary>Sends a message to every live MonoBehaviour, as the player does on focus, pause and quit.</summary>
        public static void Broadcast(string method, object arg)
        {
            foreach (GameObject go in allObjects().ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.__components.ToArray())
                        if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) call(c, method, arg);
        }
        #endregion

        #region console
        /// <summary>
        /// The loop a person plays: frames run on the clock while typed commands are read between frames.
        /// </summary>
        public static void Run(TextReader input)
        {
            // a transcript shows each command before what it prints, when they don't come from a person typing
            bool echo = input != Console.In || Console.IsInputRedirected;
            Queue<string> lines = new Queue<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null) lock (lines) lines.Enqueue(line);
                lock (lines) lines.Enqueue("quit");
            });
            reader.IsBackground = true;
            reader.Start();
            float waitUntil = 0;
            while (!quit)
            {
                string line = null;
                if (Time.time >= waitUntil) lock (lines) if (lines.Count > 0) line = lines.Dequeue();
                if (line != null && echo) output.WriteLine("> " + line);
                if (line != null) waitUntil = Time.time + Command(line);
                paced();
            }
            // Only OnApplicationQuit is sent when the loop ends, where Unity then goes on to
            // disable and destroy every object, calling OnDisable and OnDestroy.
            Broadcast("OnApplicationQuit", null);
        }

        /// <summary>Runs one typed command; gives the seconds to wait before the next.</summary>
        public static float Command(string line)
        {
            string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return 0;
            try
            {
                switch (parts[0])
                {
                    case "quit": quit = true; return 0;
                    case "wait": return float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
                    case "show": show(parts.Length > 1 ? parts[1] : null); return 0;
                    case "click": click(parts[1]); return 0;
                    case "press": notify(Find(parts[1]), "OnPress", true); return 0;
                    case "release": release(Find(parts[1])); return 0;
                    case "tap": tap(parts[1], numbers(parts[2], 2)); return 0;
                    case "drag": drag(parts[1], numbers(parts[2], 4)); return 0;
                    case "pinch": pinch(numbers(parts[1] + (parts.Length > 2 ? " " + parts[2] : ""), 2)); return 0;
                    case "type": type(parts[1], parts.Length > 2 ? parts[2] : string.Empty); return 0;
                    case "focus":
                        if (parts[1] != "on" && parts[1] != "off") break;
                        focus(parts[1] == "on");
                        return 0;
                }
                output.WriteLine("? commands: show [path], click path, press path, release path, tap path x y, drag path x1 y1 x2 y2, pinch from to, type path text, focus off|on, wait seconds, quit");
            }
            catch (Exception ex) { output.WriteLine("! " + ex.Message); }
            return 0;
        }

        /// <summary>The active object at a path of hierarchy names joined by '/' (name#n: the n-th of that name).</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            foreach (GameObject root in roots.ToArray())
            {
                if (root.name != parts[0] || !root.activeInHierarchy) continue;
                if (parts.Length == 1) return root;
                Transform t = root.transform;
                foreach (string part in parts[1].Split('/'))
                {
                    // rows of a list share a name: "name#2" is the second active one
                    string[] nth = part.Split('#');
                    string name = nth[0];
                    int skip = nth.Length > 1 ? int.Parse(nth[1]) - 1 : 0;
                    Transform next = null;
                    foreach (Transform c in t.__children)
                        if (c.name == name && c.gameObject.activeInHierarchy && !c.__destroyed && skip-- == 0) { next = c; break; }
                    t = next;
                    if (t == null) break;
                }
                if (t != null) return t.gameObject;
            }
            throw new ArgumentException("no active object " + path);
        }

        static void show(string path)
        {
            IEnumerable<GameObject> top = path == null ? roots.Where(r => r.activeInHierarchy).ToArray() : new[] { Find(path) };
            foreach (GameObject go in top) show(go, 0);
        }

        static void show(GameObject go, int depth)
        {
            string line = new string(' ', depth * 2) + go.name;
            foreach (Component c in go.__components)
            {
                MethodInfo m = c.GetType().GetMethod("ToString", Type.EmptyTypes);
                if (m.DeclaringType != typeof(Object)) line += "  [" + c + "]";
            }
            output.WriteLine(line);
            foreach (Transform t in go.transform.__children.ToArray())
                if (t.gameObject.activeSelf && !t.__destroyed) show(t.gameObject, depth + 1);
        }

        static void notify(GameObject go, string message, object arg)
        {
            if (go != null) Type.GetType("UICamera, NGUI").GetMethod("Notify").Invoke(null, new object[] { go, message, arg });
        }

        static void click(string path)
        {
            // a touch presses, releases, then clicks
            GameObject go = Find(path);
            notify(go, "OnPress", true);
            release(go);
        }

        // a finger lifted from the object it pressed clicks it
        static void release(GameObject go)
        {
            notify(go, "OnPress", false);
            notify(go, "OnClick", null);
        }

        // as Unity does when the game goes to the background: focus lost, then paused; on return: resumed, then focused
        static void focus(bool on)
        {
            if (on) { Broadcast("OnApplicationPause", false); Broadcast("OnApplicationFocus", true); }
            else { Broadcast("OnApplicationFocus", false); Broadcast("OnApplicationPause", true); }
        }

        static float[] numbers(string text, int count)
        {
            float[] n = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            if (n.Length != count) throw new ArgumentException("give " + count + " numbers");
            return n;
        }

        // screen points in pixels from the bottom left, as Input reports them
        static void tap(string path, float[] n)
        {
            Vector2 p = new Vector2(n[0], n[1]);
            gesture(Find(path), new[] { p }, new[] { p }, 0);
        }

        static void drag(string path, float[] n)
        {
            gesture(Find(path), new[] { new Vector2(n[0], n[1]) }, new[] { new Vector2(n[2], n[3]) }, 5);
        }

        // two fingers about the screen's centre, from one distance apart to another
        static void pinch(float[] n)
        {
            Vector2 c = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Vector2 a = new Vector2(n[0] / 2, 0), b = new Vector2(n[1] / 2, 0);
            gesture(null, new[] { c - a, c + a }, new[] { c - b, c + b }, 5);
        }

        /// <summary>
        /// Fingers touch down at from, move to to over the given frames and lift, one frame each step; the first
        /// finger is the mouse. The object touched gets OnPress, and OnClick when the fingers did not move.
        /// </summary>
        static void gesture(GameObject go, Vector2[] from, Vector2[] to, int moves)
        {
            touch(from, TouchPhase.Began);
            notify(go, "OnPress", true);
            paced();
            for (int k = 1; k <= moves; k++)
            {
                touch(from.Select((f, i) => f + (to[i] - f) * k / moves).ToArray(), TouchPhase.Moved);
                paced();
            }
            touch(to, TouchPhase.Ended);
            Input.__mouseUp = true;
            notify(go, "OnPress", false);
            if (moves == 0) notify(go, "OnClick", null);
            paced();
            Input.__touches = new Touch[0];
            Input.__mouseUp = false;
        }

        static void touch(Vector2[] at, TouchPhase phase)
        {
            Input.__touches = at.Select((p, i) => new Touch { position = p, phase = phase, fingerId = i }).ToArray();
            Input.__mouse = at[0];
        }

        static void type(string path, string text)
        {
            GameObject go = Find(path);
            Component input = go.GetComponent("UIInput");
            if (input == null) throw new ArgumentException(path + " is no input");
            input.GetType().GetProperty("value").SetValue(input, text, null);
        }
        #endregion
    }
}
