// Stand-in for the Unity player: the one class the host (the example, the tests) drives. It builds
// the scenes the host registered, sends the scripts their messages in Unity's order, runs
// coroutines, Invoke and Destroy, and steps the plain physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this many seconds before timeScale, so a run is repeatable;
        /// Unity instead measures the real time each frame took.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Component> waking;
        static string sceneToLoad;
        static float fixedClock;
        static int frameCount;
        internal static string activeScene = "";

        /// <summary>Set once Application.Quit was called.</summary>
        public static bool HasQuit { get; internal set; }
        /// <summary>Exceptions the scripts threw, which Unity logs and goes on.</summary>
        public static int Errors { get; private set; }

        internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        /// <summary>Loads a registered scene now, after destroying the current one.</summary>
        public static void Load(string scene)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            activeScene = scene;
            HasQuit = false;
            Console.WriteLine("scene " + scene);
            // An unregistered name throws KeyNotFoundException here, after the old scene is
            // already gone; Unity's LoadScene instead logs an error for a scene not in the build
            // and leaves the current one.
            Deferred(scenes[scene]);
        }

        /// <summary>Takes an object out of the scene, as a prefab asset that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) objects.Remove(t.gameObject);
            return go;
        }

        /// <summary>Runs one frame of FrameTime seconds; input, if given, reaches the scene after its Start.</summary>
        public static void Frame(Action input = null)
        {
            frameCount++;
            Time.frameDelta = FrameTime * Time.timeScale;
            Time.time += Time.frameDelta;
            foreach (Behaviour b in Live())
                if (!b.started) { b.started = true; Send(b, "Start"); }
            if (input != null) input();
            fixedClock += Time.frameDelta;
            while (fixedClock >= Time.fixedDeltaTime)
            {
                fixedClock -= Time.fixedDeltaTime;
                // Inside this loop Time.deltaTime reads fixedDeltaTime, as in Unity, but Time.time
                // keeps the frame's value, where Unity reports Time.fixedTime during FixedUpdate.
                Time.inFixedStep = true;
                foreach (Behaviour b in Live()) if (b.started) Send(b, "FixedUpdate");
                Physics.Step();
                Time.inFixedStep = false;
            }
            foreach (Behaviour b in Live()) if (b.started) Send(b, "Update");
            RunCoroutines();
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method, new object[0]);
            }
            foreach (Animator a in Live().OfType<Animator>()) a.SendEvents();
            foreach (Behaviour b in Live()) if (b.started) Send(b, "LateUpdate");
            GUI.labels.Clear();
            // OnGUI is sent once per frame here; Unity sends it at least twice, once for layout
            // and once for repaint, so a script counting calls sees half as many.
            foreach (Behaviour b in Live()) if (b.started) Send(b, "OnGUI");
            Camera cam = Camera.main;
            // Only components on the main camera get OnRenderImage, with fresh empty textures and
            // nothing drawn; Unity calls it on the scripts of each rendering camera with the
            // rendered image.
            if (cam != null)
                foreach (Behaviour b in cam.GetComponents<Behaviour>())
                    if (b.enabled && b.started) Send(b, "OnRenderImage", new RenderTexture(), new RenderTexture());
            foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            Input.EndFrame();
            if (sceneToLoad != null)
            {
                string s = sceneToLoad;
                sceneToLoad = null;
                Load(s);
            }
        }

        /// <summary>Runs frames for the given scaled-or-not seconds of play (frames of FrameTime).</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Mathf.RoundToInt(seconds / FrameTime) && !HasQuit; i++) Frame();
        }

        static IEnumerable<Behaviour> Live()
        {
            return objects.ToList().Where(g => g.activeInHierarchy && !g.destroyed)
                .SelectMany(g => g.components.OfType<Behaviour>().ToList())
                .Where(b => b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy);
        }

        internal static void RequestLoad(string scene) { sceneToLoad = scene; }

        // Awake and OnEnable wait until everything built inside action exists.
        static void Deferred(Action action)
        {
            bool outer = waking == null;
            if (outer) waking = new List<Component>();
            List<Component> list = waking;
            try { action(); }
            finally { if (outer) waking = null; }
            if (outer) foreach (Component c in list) Wake(c);
        }

        internal static void Added(Component c)
        {
            if (waking != null) waking.Add(c);
            else Wake(c);
        }

        static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || b.awoken || c.destroyed || !objects.Contains(c.gameObject) || !c.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Send(b, "Awake");
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.GetComponentsInChildren<Component>(true))
            {
                Behaviour b = c as Behaviour;
                if (b == null || !Affected(b.gameObject, go)) continue;
                if (nowActive)
                {
                    if (!b.awoken) Added(b);
                    else if (b.enabled) Send(b, "OnEnable");
                }
                else
                {
                    if (b.awoken && b.enabled) Send(b, "OnDisable");
                    foreach (Coroutine co in coroutines.Where(co => co.owner == b)) co.done = true;
                }
            }
        }

        // a descendant changes with go unless an object between them is inactive on its own
        static bool Affected(GameObject d, GameObject go)
        {
            for (Transform t = d.transform; t.gameObject != go; t = t.parent)
                if (!t.gameObject.activeSelf) return false;
            return true;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if ((object)obj != null) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
                return;
            }
            Component comp = (Component)obj;
            Behaviour b = comp as Behaviour;
            if (b != null && b.awoken)
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnDisable");
                Send(b, "OnDestroy");
            }
            comp.gameObject.components.Remove(comp);
            comp.destroyed = true;
        }

        // Instantiate: a copy of the object with its children, whose components carry the values of
        // the fields Unity serializes, references inside the copied tree pointing into the copy.
        internal static Object Clone(Object original)
        {
            Component asComponent = original as Component;
            GameObject source = asComponent != null ? asComponent.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = null;
            Deferred(() =>
            {
                copy = CopyTree(source, null, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
                foreach (Transform t in copy.GetComponentsInChildren<Transform>(true))
                    foreach (Component c in t.gameObject.components.Where(c => !(c is Transform))) Added(c);
            });
            return asComponent != null ? map[asComponent] : copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            map[source] = go;
            go.tag = source.tag;
            go.layer = source.layer;
            if (source.transform is RectTransform) go.AddComponent<RectTransform>();
            map[source.transform] = go.transform;
            go.transform.CopyFrom(source.transform);
            go.transform.SetParent(parent, false);
            go.SetActive(source.activeSelf);
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null && t.Namespace == null) continue;
                    object v = f.GetValue(from);
                    Array array = v as Array;
                    if (array != null)
                    {
                        array = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
                        v = array;
                    }
                    // Values other than arrays are assigned as they are, so a List or other
                    // class-typed field ends up shared between original and copy; Unity serializes
                    // such lists and classes into separate instances for the copy, and skips
                    // NonSerialized public fields, which are copied here.
                    f.SetValue(to, Remap(v, map));
                }
            if (to is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            return o != null && map.ContainsKey(o) ? map[o] : v;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, methodName = name };
            c.routine.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.resumeFrame <= frameCount && c.resumeAt <= Time.time) Step(c);
            coroutines.RemoveAll(c => c.done);
        }

        static void Step(Coroutine c)
        {
            try
            {
                while (c.routine.Count > 0)
                {
                    if (c.owner.destroyed) { c.done = true; return; }
                    IEnumerator top = c.routine.Peek();
                    if (!top.MoveNext()) { c.routine.Pop(); continue; }
                    WaitForSeconds wait = top.Current as WaitForSeconds;
                    c.resumeAt = wait != null ? Time.time + wait.seconds : 0f;
                    c.resumeFrame = frameCount + 1;
                    return;
                }
            }
            catch (Exception e) { Report(e); }
            c.done = true;
        }

        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        static MethodInfo Find(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            methods[key] = m;
            return m;
        }

        /// <summary>Sends a message, if the component has that method; an exception is logged, as Unity does.</summary>
        internal static void Send(Component c, string name, params object[] args)
        {
            if (c.destroyed) return;
            MethodInfo m = Find(c.GetType(), name, args.Length);
            if (m == null) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static object Call(Component c, string name, object[] args)
        {
            MethodInfo m = Find(c.GetType(), name, args.Length);
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        static void Report(Exception e)
        {
            Errors++;
            Console.WriteLine("exception " + e.GetType().Name + ": " + e.Message + " " + string.Join(" | ", e.StackTrace.Split('\n').Take(4)));
        }
    }

    public static class Time
    {
        internal static float frameDelta = Engine.FrameTime;
        internal static bool inFixedStep;
        public static float timeScale = 1f;
        public static float time { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
    }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(), once = new HashSet<string>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>A button or key down for one frame, up on the next.</summary>
        public static void Press(string name) { Hold(name); once.Add(name); }
        public static void Hold(string name) { if (held.Add(name)) down.Add(name); }
        public static void Release(string name) { if (held.Remove(name)) up.Add(name); }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void ResetInputAxes() { held.Clear(); down.Clear(); up.Clear(); once.Clear(); axes.Clear(); }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            foreach (string name in once) Release(name);
            once.Clear();
        }

        public static bool GetButton(string name) { return held.Contains(name); }
        public static bool GetButtonDown(string name) { return down.Contains(name); }
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
        public static float GetAxisRaw(string name) { return GetAxis(name); }
        public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key.ToString()); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
    }

    /// <summary>
    /// Only these key codes exist, with Unity's numbers; GetKey matches them by name, so
    /// Input.Hold("Q") is what GetKey(KeyCode.Q) sees.
    /// </summary>
    public enum KeyCode { None = 0, A = 97, B = 98, E = 101, I = 105, O = 111, P = 112, Q = 113, T = 116, U = 117, Keypad2 = 258 }

    public static class Application
    {
        /// <summary>
        /// Only prints and sets HasQuit, which ends Engine.Run early; Unity closes the player, and
        /// ignores the call in the editor.
        /// </summary>
        public static void Quit() { Console.WriteLine("quit"); Engine.HasQuit = true; }
        /// <summary>
        /// Only prints the address; nothing is opened, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("url " + url); }

        /// <summary>Writes a blank 1x1 placeholder picture: nothing is rendered here.</summary>
        public static void CaptureScreenshot(string filename)
        {
            System.IO.File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGNgYGD4DwABBAEAwS2OUAAAAABJRU5ErkJggg=="));
            Console.WriteLine("screenshot " + filename);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log " + message); }
        public static void LogError(object message) { Console.WriteLine("error " + message); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// Values live only in memory for the process and only floats are kept; Unity's PlayerPrefs
        /// are written to disk and also store ints and strings.
        /// </summary>
        public static float GetFloat(string key, float defaultValue = 0f) { float v; return floats.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetFloat(string key, float value) { floats[key] = value; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed size, whatever the window; Unity reports the current screen or window resolution.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public GameObject[] GetRootGameObjects() { return Engine.objects.Where(g => g.transform.parent == null).ToArray(); }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
