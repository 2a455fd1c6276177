// Stand-in for the Unity engine: the host part that the tests and the example call in Unity's
// place. It steps frames, resets the engine between tests, holds the input that a player would
// give, and keeps what the game asked of the outside (URLs opened, quit). Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour target, string method, double due)> s_Invokes = new List<(MonoBehaviour, string, double)>();
        internal static double time;
        internal static long frame;

        // Input that the host gives this frame: keys held (and those held the frame before, for
        // GetKeyDown), the mouse button pressed this frame (-1 for none, cleared after each step)
        // and the mouse position in pixels.
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysHeldBefore = new HashSet<KeyCode>();
        public static int mouseButtonDown = -1;
        public static Vector3 mousePosition;

        public static readonly List<string> openedURLs = new List<string>();
        public static bool quit;

        // Empties the scene and sets time, prefs, input and audio back to a fresh start.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) go.DestroyTree();
            coroutines.Clear();
            s_Invokes.Clear();
            time = 0;
            frame = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            keysHeld.Clear();
            keysHeldBefore.Clear();
            mouseButtonDown = -1;
            mousePosition = Vector3.zero;
            openedURLs.Clear();
            quit = false;
            AudioListener.pause = false;
            Shader.declared.Clear();
            SceneManagement.SceneManager.activeScene = "";
        }

        // Declares a shader that Shader.Find will then return.
        public static void DeclareShader(string name) => Shader.declared.Add(name);

        // One frame of the given seconds: Start for new behaviours, Update, then the Invoke calls
        // and coroutines whose scaled time has come.
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            MonoBehaviour[] live = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in live)
                if (Runs(b)) Call(b, "Update");
            foreach (var inv in s_Invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToArray())
            {
                s_Invokes.Remove(inv);
                if (!inv.target.destroyed) Call(inv.target, inv.method);
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (frame >= co.resumeFrame && time >= co.resumeAt) co.Resume();
            }
            mouseButtonDown = -1;
            keysHeldBefore.Clear();
            keysHeldBefore.UnionWith(keysHeld);
        }

        // Steps frames of the given length until the seconds have passed.
        public static void Run(float seconds, float frameSeconds = 0.1f)
        {
            for (int i = (int)Math.Round(seconds / frameSeconds); i > 0; i--) Step(frameSeconds);
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Schedule(MonoBehaviour target, string method, float delay) => s_Invokes.Add((target, method, time + delay));

        // Awake on first activation, then OnEnable, for this object and its active children.
        internal static void Activate(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
        }

        // Calls an instance method by name with these arguments, whatever its access; false when
        // the behaviour has none.
        internal static bool Call(MonoBehaviour target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                try
                {
                    m.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return true;
            }
            return false;
        }

        // Copies an object with its children and components; references inside the copied tree
        // point at the copies, as Unity's Instantiate does.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                }
            }
            if (copy.activeInHierarchy) Activate(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, m_Active = original.m_Active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component cc = c.CloneFor(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
