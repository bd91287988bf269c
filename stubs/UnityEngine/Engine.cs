// Stand-in for the Unity player's frame loop, Time and SceneManager. The host registers the scenes,
// loads the first and drives the frames; the engine calls the scripts' Awake, Start and Update,
// runs invokes, animators and delayed destroys on game time, and prints what a player would see.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        // Scales the game time that invokes, animators and delayed destroys run on.
        public static float timeScale = 1f;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<GameObject, double> destroys = new Dictionary<GameObject, double>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool building;

        // Seconds of game time since the start, scaled by Time.timeScale.
        public static double time;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
        }

        public static void Log(string line)
        {
            if (!building)
            {
                System.Console.WriteLine(line);
            }
        }

        // One frame of dt real seconds: Update on the scripts of active objects, then the invokes
        // that are due, the animators, the delayed destroys and a scene load asked for.
        public static void Frame(float dt)
        {
            float step = dt * Time.timeScale;
            time += step;
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.enabled && script.gameObject.activeInHierarchy)
                {
                    Call(script, "Update");
                }
            }
            RunInvokes();
            foreach (GameObject obj in objects.ToArray())
            {
                Animator animator = obj.GetComponent<Animator>();
                if (animator != null)
                {
                    animator.Advance(step);
                }
            }
            foreach (KeyValuePair<GameObject, double> pair in new List<KeyValuePair<GameObject, double>>(destroys))
            {
                if (pair.Value <= time + 1e-6)
                {
                    destroys.Remove(pair.Key);
                    Remove(pair.Key);
                    Log("[destroy] " + pair.Key.name);
                }
            }
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
        }

        // The player starts: scene 0 is loaded at once.
        public static void Start()
        {
            SceneManagement.SceneManager.LoadScene(0);
            SceneManagement.SceneManager.LoadPending();
        }

        // Replaces every object with a fresh build of a scene, then calls Awake and Start.
        internal static void Load(System.Action build)
        {
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            building = true;
            build();
            building = false;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Awake");
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Start");
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in objects.ToArray())
            {
                foreach (Component component in obj.components)
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            return scripts;
        }

        // Calls a script's method by name, private or public, as Unity does.
        internal static void Call(MonoBehaviour script, string methodName)
        {
            string key = script.GetType().FullName + "." + methodName;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
                methods[key] = method;
            }
            if (method != null)
            {
                method.Invoke(script, null);
            }
        }

        // A repeatRate of 0 runs the method once.
        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeatRate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = time + delay, repeat = repeatRate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            while (true)
            {
                Invocation next = null;
                foreach (Invocation invocation in invokes)
                {
                    if (invocation.due <= time + 1e-6 && (next == null || invocation.due < next.due))
                    {
                        next = invocation;
                    }
                }
                if (next == null)
                {
                    return;
                }
                if (next.repeat > 0f)
                {
                    next.due += next.repeat;
                }
                else
                {
                    invokes.Remove(next);
                }
                Call(next.owner, next.method);
            }
        }

        internal static void DestroyLater(GameObject obj, float delay)
        {
            destroys[obj] = time + delay;
        }

        static void Remove(GameObject obj)
        {
            obj.transform.parent = null;
            objects.Remove(obj);
            for (int i = obj.transform.childCount - 1; i >= 0; i--)
            {
                Remove(obj.transform.GetChild(i).gameObject);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // Scenes are registered by the host in build order: index 0 is the menu, 1 the game.
    public static class SceneManager
    {
        static readonly List<string> names = new List<string>();
        static readonly List<System.Action> builds = new List<System.Action>();
        static int active = -1;
        static int pending = -1;

        // Registers a scene in build order; a name registered again keeps its index.
        public static void AddScene(string name, System.Action build)
        {
            if (!names.Contains(name))
            {
                names.Add(name);
                builds.Add(build);
            }
            builds[names.IndexOf(name)] = build;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = names[active] };
        }

        // The scene is replaced after the current frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(names.IndexOf(sceneName));
        }

        internal static void LoadPending()
        {
            if (pending < 0)
            {
                return;
            }
            active = pending;
            pending = -1;
            Engine.Log("[scene] " + names[active]);
            Engine.Load(builds[active]);
        }
    }
}
