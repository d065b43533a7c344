// Not a Unity type: the stand-in's own loop, doing what the Unity engine does for the scripts
// (messages, coroutines, invokes, destruction, scene loads, fixed frames), and what the host
// example drives it with (prefabs, scene builders, keys, the mouse, frames, reports).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly string[] layers = new string[32];
        public static readonly List<string> reports = new List<string>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static float mouseX, mouseY;
        public static bool quit;
        internal static int sceneIndex, frame, pendingScene = -1;
        internal static double time;
        internal static bool loading;
        internal static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Routine> routines = new List<Routine>();
        static List<Routine> repeats = new List<Routine>();
        static List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public double due;
            public float rate;
            public int frame;
            public bool done;
        }

        /// <summary>A new object that is in no scene: it gets no messages and no Find sees it.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        /// <summary>The active objects of the loaded scene, in creation order.</summary>
        public static List<GameObject> Scene()
        {
            return objects.Where(g => !g.destroyed && g.activeInHierarchy && !g.isPrefab).ToList();
        }

        /// <summary>Forgets every object and all state, as a new start of the program.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                MarkDestroyed(g);
            }
            objects.Clear();
            routines.Clear();
            repeats.Clear();
            doomed.Clear();
            reports.Clear();
            keys.Clear();
            lastKeys.Clear();
            PlayerPrefs.values.Clear();
            Physics.Clear();
            Time.timeScale = 1f;
            time = 0;
            pendingScene = -1;
            mouseX = mouseY = 0;
            quit = false;
        }

        /// <summary>One frame of 1/60 s: Starts, Updates, physics, invokes and coroutines, then destruction and a scene load.</summary>
        public static void Step()
        {
            time += Time.deltaTime;
            foreach (GameObject g in Scene())
            {
                foreach (MonoBehaviour b in g.Behaviours().Where(b => b.awoken && !b.started && b.enabled && g.activeInHierarchy))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (GameObject g in Scene())
            {
                foreach (MonoBehaviour b in g.Behaviours().Where(b => b.started && b.enabled && g.activeInHierarchy))
                {
                    Send(b, "Update");
                }
            }
            // Physics steps here, after every Update of the frame, unlike Unity, where the physics
            // step comes before Update.
            Physics.Step();
            foreach (Routine r in repeats.ToList().Where(r => !r.owner.destroyed && time >= r.due - 1e-6))
            {
                r.due += r.rate;
                Send(r.owner, r.name);
            }
            repeats.RemoveAll(r => r.owner.destroyed);
            foreach (Routine r in routines.ToList().Where(r => !r.done && r.frame < frame && time >= r.due - 1e-6))
            {
                Resume(r);
            }
            routines.RemoveAll(r => r.done || r.owner.destroyed);
            foreach (var d in doomed.Where(d => time >= d.due - 1e-6).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (pendingScene >= 0)
            {
                Load(pendingScene);
            }
            lastKeys = new HashSet<KeyCode>(keys);
            mouseX = mouseY = 0;
            frame++;
        }

        static void Load(int index)
        {
            pendingScene = -1;
            foreach (GameObject g in objects.Where(g => !g.isPrefab && g.transform.parent == null).ToList())
            {
                Kill(g);
            }
            // Prefabs are dropped on each load, unlike Unity's prefab assets, which outlive scene
            // loads; each scene builder makes its own again.
            objects.RemoveAll(g => g.isPrefab);
            sceneIndex = index;
            loading = true;
            scenes[index]();
            loading = false;
            foreach (GameObject g in Scene())
            {
                g.Behaviours().ForEach(Wake);
            }
            reports.Add("scene " + index);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.gameObject.activeInHierarchy || b.destroyed)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled)
            {
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour b)
        {
            if (b.awoken && b.enabled)
            {
                Send(b, "OnDisable");
            }
            StopRoutines(b, null);
        }

        internal static void Destroy(GameObject obj, float t)
        {
            doomed.Add((obj, time + t));
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed)
            {
                return;
            }
            foreach (Transform child in g.transform.children.ToList())
            {
                Kill(child.gameObject);
            }
            bool active = g.activeInHierarchy;
            foreach (MonoBehaviour b in g.Behaviours().Where(b => b.awoken))
            {
                if (active)
                {
                    Disable(b);
                }
                Send(b, "OnDestroy");
            }
            MarkDestroyed(g);
            g.transform.parent?.children.Remove(g.transform);
            objects.Remove(g);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = g.transform.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
        }

        /// <summary>Copies the whole hierarchy; fields that point into it point at the copies.</summary>
        internal static Object Copy(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    // Every instance field, private ones included, is copied unless marked
                    // NonSerialized, unlike Unity's Instantiate, which copies only serialized
                    // fields.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
                    {
                        object value = f.GetValue(pair.Key);
                        f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object inner) ? inner : value);
                    }
                }
            }
            if (!loading && !copy.isPrefab)
            {
                foreach (GameObject g in copy.Hierarchy().ToList())
                {
                    g.Behaviours().ForEach(Wake);
                }
            }
            return map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
            {
                Transform t = Clone(child.gameObject, map).transform;
                t.SetParent(g.transform);
                t.localPosition = child.localPosition;
                t.localRotation = child.localRotation;
            }
            return g;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                m = methods[(type, name)] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return m;
        }

        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), message);
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            var r = new Routine { owner = owner, body = body, name = name };
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            try
            {
                r.done = !r.body.MoveNext();
            }
            catch (Exception e)
            {
                r.done = true;
                Debug.LogError(e);
            }
            r.frame = frame;
            // Only a WaitForSeconds delays by time; any other yielded value waits just one frame,
            // unlike Unity, where for example a yielded WaitUntil waits for its condition.
            r.due = !r.done && r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        internal static void StopRoutines(MonoBehaviour owner, string name)
        {
            foreach (Routine r in routines.Where(r => r.owner == owner && (name == null || r.name == name)))
            {
                r.done = true;
            }
        }

        internal static void Repeat(MonoBehaviour owner, string name, float delay, float rate)
        {
            repeats.Add(new Routine { owner = owner, name = name, due = time + delay, rate = rate });
        }
    }
}
