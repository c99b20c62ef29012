// Stand-in for Unity's engine (not Unity): objects, components and their messages, as far as the
// game's scripts use them. Physics, rendering and sound are not simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static Object Instantiate(Object original)
        {
            // Because of this cast, only a GameObject can be copied here. Unity also accepts a
            // component and returns the matching component of the copy.
            GameObject copy = Host.Clone((GameObject)original, null);
            copy.name = original.name + "(Clone)";
            Host.AwakeTree(copy);
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        /// <summary>The object and its children go at the end of the frame.</summary>
        public static void Destroy(Object obj) { Host.doomed.Add((GameObject)obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, asset;

        /// <summary>Enters the current scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(typeof(Transform));
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent here, and the object's coroutines keep running after it
        /// is deactivated. Unity sends both and stops those coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            Host.AwakeTree(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Attach(typeof(T));
            if (activeInHierarchy) Host.Awake(component);
            return component;
        }

        internal Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Host.behaviours.Add(behaviour);
            return component;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, new object[0]); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, new[] { value }); }

        /// <summary>A method that returns IEnumerator is started as a coroutine.</summary>
        void SendMessage(string methodName, object[] args)
        {
            // A behaviour with no matching method is skipped silently, and the method is picked by
            // name and argument count alone. Unity by default logs an error when no receiver takes
            // the message.
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                if (Host.Call(behaviour, methodName, args) is IEnumerator routine) behaviour.StartCoroutine(routine);
            }
        }

        /// <summary>Active objects only, kept ones included.</summary>
        public static GameObject Find(string name)
        {
            // Only the name is compared. Unity also accepts a path with slashes.
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Each transform keeps its own position, so moving a parent does not move its children. In
        /// Unity, position is in world space and follows the parent.
        /// </summary>
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; }

        public Transform parent { get; private set; }

        public int childCount { get { return children.Count; } }

        /// <summary>
        /// worldPositionStays is ignored, and nothing moves.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (parent != null) parent.children.Remove(this);
            parent = p;
            if (p != null) p.children.Add(this);
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// A root gives 0 here. Unity gives its index among the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() { return parent == null ? 0 : parent.children.IndexOf(this); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>Runs up to the first yield now; the rest in later frames. Yielding the result waits for its end.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The coroutine starts even on an inactive object. Unity refuses with an error.
            Host.Routine started = new Host.Routine { owner = this, steps = routine };
            Host.Step(started);
            return started;
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Host.Call(this, methodName, new object[0])); }

        public Coroutine StartCoroutine(string methodName, object value) { return StartCoroutine((IEnumerator)Host.Call(this, methodName, new[] { value })); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() { Host.timers.RemoveAll(t => t.owner == this); }
    }

    public class Coroutine
    {
        internal bool done;
    }

    /// <summary>Host side of the stand-in, the engine's part: frames, prefabs, input and a reset for tests.</summary>
    public static class Host
    {
        internal class Routine : Coroutine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public float until; }

        internal class Timer { public MonoBehaviour owner; public string method; public float due, rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static SceneManagement.Scene? sceneToLoad;
        static int frameCount;

        /// <summary>
        /// One frame: due Starts, Updates, due coroutines and Invokes, then the Destroys and the scene
        /// load asked for.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Time.time = frameCount * Time.deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.awoken && !b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start", new object[0]);
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started && Runs(b)) Call(b, "Update", new object[0]);
            }
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && frameCount > r.frame && Time.time >= r.until && !(r.steps.Current is Coroutine c && !c.done))
                {
                    routines.Remove(r);
                    Step(r);
                }
            }
            foreach (Timer t in timers.ToArray())
            {
                if (!timers.Contains(t) || Time.time < t.due) continue;
                if (t.rate > 0f) t.due += t.rate;
                else timers.Remove(t);
                Call(t.owner, t.method, new object[0]);
            }
            foreach (GameObject g in doomed.ToArray()) DestroyNow(g);
            doomed.Clear();
            if (sceneToLoad != null)
            {
                foreach (GameObject g in objects.ToArray())
                {
                    GameObject root = g;
                    while (root.transform.parent != null) root = root.transform.parent.gameObject;
                    if (!root.kept && !root.asset) DestroyNow(g);
                }
                SceneManagement.SceneManager.active = sceneToLoad.Value;
                sceneToLoad = null;
            }
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>Keeps the object out of the scene as a prefab, for Resources.Load(path).</summary>
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            prefab.asset = true;
            prefabs[path] = prefab;
        }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        /// <summary>Drops every object, kept ones included, and clears PlayerPrefs, prefabs and input.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            timers.Clear();
            doomed.Clear();
            prefabs.Clear();
            axes.Clear();
            PlayerPrefs.values.Clear();
            sceneToLoad = null;
            SceneManagement.SceneManager.active = default;
        }

        static bool Runs(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

        internal static object Call(object target, string name, object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Step(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routine.done = true;
                return;
            }
            routine.frame = frameCount;
            routine.until = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            routines.Add(routine);
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", new object[0]);
            }
        }

        internal static void AwakeTree(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (Component component in g.components.ToArray()) Awake(component);
            foreach (Transform child in g.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        /// <summary>Copies the hierarchy and each component's public fields; no Awake yet.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            // Only public instance fields are copied, and references into the original hierarchy
            // still point at the original. Unity also copies serialized private fields and
            // redirects such references to the copies.
            GameObject copy = new GameObject(original.name) { active = original.active };
            copy.transform.SetParent(parent, false);
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component made = copy.Attach(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    field.SetValue(made, field.GetValue(component));
                }
            }
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
            g.destroyed = true;
            foreach (Component component in g.components)
            {
                component.destroyed = true;
                if (!(component is MonoBehaviour b)) continue;
                behaviours.Remove(b);
                routines.RemoveAll(r => r.owner == b);
                timers.RemoveAll(t => t.owner == b);
                if (b.awoken) Call(b, "OnDestroy", new object[0]);
            }
            g.transform.SetParent(null, false);
            objects.Remove(g);
        }
    }
}
