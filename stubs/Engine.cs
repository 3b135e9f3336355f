// Stand-in for the Unity engine's object model and player loop: objects, components, the life
// cycle messages, coroutines, Invoke, scene loading and contacts. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Dead { get { return destroyed; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.Dead;
            bool bNull = (object)b == null || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && Dead; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
            go.kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Live().FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !Dead && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only Awake is sent here, on first activation; Unity also sends OnEnable on
            // activation and OnDisable on deactivation.
            active = value;
            if (value)
            {
                Engine.Wake(this);
            }
        }

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // Added at run time on an active object, the component wakes at once.
        public T AddComponent<T>() where T : Component, new()
        {
            T c = (T)Attach(new T());
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() { return components.Where(c => !c.Dead).OfType<T>().FirstOrDefault(); }

        // Self first, then the children, active objects only.
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Engine.Tree(this).Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components.Where(c => !c.Dead).OfType<T>()).ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public bool enabled = true;
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        internal override bool Dead { get { return destroyed || gameObject.Dead; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        internal Component Copy()
        {
            // Shallow copy: list, array and object fields still point at the original's values,
            // including components of the original's own hierarchy, while Unity's Instantiate
            // copies serialized collections and points references inside the copied hierarchy at
            // the copies.
            Component c = (Component)MemberwiseClone();
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) { Engine.Run(new Engine.Routine { owner = this, body = routine }); }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { at = Time.time + time, owner = this, method = methodName });
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get; private set; }

        // World position from the parent chain, by translation only.
        public Vector3 position
        {
            get { return (object)parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = (object)parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform p)
        {
            Vector3 world = position;
            if ((object)parent != null)
            {
                parent.children.Remove(this);
            }
            parent = p;
            if ((object)p != null)
            {
                p.children.Add(this);
            }
            position = world;
        }

        public Transform GetChild(int index) { return children[index]; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>
    /// The player loop the start drives: one call of Frame is one frame of 1/60 s.
    /// </summary>
    public static class Engine
    {
        internal class Routine { internal MonoBehaviour owner; internal IEnumerator body; internal float at; internal int frame; }
        internal class Timer { internal float at; internal int frame; internal MonoBehaviour owner; internal string method; internal Object victim; internal Action action; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Timer> timers = new List<Timer>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static string pendingScene = null;
        static bool building = false;
        static int frameCount = 0;
        public static bool Quit = false;

        static Dictionary<FieldInfo, object> initial;

        /// <summary>
        /// A new start of the program: every static of the engine, its stand-ins and the given
        /// assemblies returns to the value it had before the first start.
        /// </summary>
        public static void Reset(params Assembly[] assemblies)
        {
            objects.ForEach(g => g.destroyed = true);
            if (initial == null)
            {
                initial = assemblies.Append(typeof(Engine).Assembly).SelectMany(a => a.GetTypes())
                    .Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
                    .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    .Where(f => !f.IsLiteral && !f.IsInitOnly && f.Name != "initial")
                    .ToDictionary(f => f, f => f.GetValue(null));
            }
            foreach (KeyValuePair<FieldInfo, object> p in initial)
            {
                // Arrays are copied and collections start empty again.
                object v = p.Value is Array ? ((Array)p.Value).Clone() : p.Value is IEnumerable && !(p.Value is string) ? Activator.CreateInstance(p.Value.GetType()) : p.Value;
                p.Key.SetValue(null, v);
            }
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        internal static void LoadScene(string name) { pendingScene = name; }

        /// <summary>
        /// Builds a scene; Awake waits until the whole scene is built and its fields are set.
        /// </summary>
        public static void Load(string name)
        {
            foreach (GameObject go in objects.Where(g => (object)g.transform.parent == null && !g.kept).ToList())
            {
                Destroy(go, 0);
            }
            building = true;
            scenes[name]();
            building = false;
            foreach (GameObject go in objects.Where(g => (object)g.transform.parent == null).ToList())
            {
                Wake(go);
            }
        }

        /// <summary>
        /// Keeps an object out of the scene, not found and not updated, until Instantiate copies it in.
        /// </summary>
        public static void Prefab(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                objects.Remove(g);
            }
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
            {
                foreach (GameObject g in Tree(child.gameObject))
                {
                    yield return g;
                }
            }
        }

        public static IEnumerable<Component> Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.Dead);
        }

        static List<MonoBehaviour> Behaviours(bool started)
        {
            return Live().OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken && b.started == started).ToList();
        }

        internal static void Wake(GameObject go)
        {
            if (building)
            {
                return;
            }
            foreach (GameObject g in Tree(go).Where(g => g.activeInHierarchy).ToList())
            {
                foreach (Component c in g.components.ToList())
                {
                    if (!c.awoken && !c.Dead && g.activeInHierarchy)
                    {
                        c.awoken = true;
                        Send(c, "Awake");
                    }
                }
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.active = original.active;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components.Skip(1))
            {
                Component field = c.Copy();
                field.gameObject = copy;
                copy.components.Add(field);
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Calls a message such as Update on a script, private methods of base classes included.
        /// As in Unity, an exception is logged and the frame goes on.
        /// </summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            string key = c.GetType().FullName + "." + message;
            MethodInfo m;
            if (!messages.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                }
                messages[key] = m;
            }
            if (m == null || !(c is MonoBehaviour))
            {
                return;
            }
            try
            {
                // A message declared without its parameter, such as OnCollisionEnter(), makes
                // Invoke throw a parameter-count exception here, which this catch does not take;
                // Unity calls such a method without the argument.
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception in " + c.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (t > 0)
            {
                timers.Add(new Timer { at = Time.time + t, victim = obj });
                return;
            }
            // The object equals null at once and no OnDestroy is sent; Unity destroys at the end
            // of the current frame and calls OnDestroy.
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if ((object)go != null && (object)go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
        }

        internal static void NextFrame(Action action) { timers.Add(new Timer { frame = frameCount + 1, action = action }); }

        internal static void Run(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.at = wait == null ? 0 : Time.time + wait.seconds;
            r.frame = frameCount;
            if (!routines.Contains(r))
            {
                routines.Add(r);
            }
        }

        public static void Frame()
        {
            frameCount++;
            Time.Step();
            foreach (MonoBehaviour b in Behaviours(false))
            {
                b.started = true;
                Send(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                // Sent once per frame while time runs; Unity calls FixedUpdate on its own fixed
                // timestep, zero or more times per frame.
                Behaviours(true).ForEach(b => Send(b, "FixedUpdate"));
            }
            Behaviours(true).ForEach(b => Send(b, "Update"));
            foreach (Timer t in timers.Where(t => t.frame <= frameCount && t.at <= Time.time).ToList())
            {
                timers.Remove(t);
                if (t.action != null)
                {
                    t.action();
                }
                else if (t.victim != null)
                {
                    Destroy(t.victim, 0);
                }
                else if (t.owner != null)
                {
                    Send(t.owner, t.method);
                }
            }
            foreach (Routine r in routines.ToList())
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (r.frame < frameCount && r.at <= Time.time)
                {
                    Run(r);
                }
            }
            Behaviours(true).ForEach(b => Send(b, "LateUpdate"));
            Input.down.Clear();
            objects.RemoveAll(g => g.Dead);
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        /// <summary>
        /// Delivers a contact between two objects, as the physics engine would: trigger messages
        /// when either collider is a trigger, else collision messages.
        /// </summary>
        public static bool Touch(GameObject a, GameObject b)
        {
            Collider ca = a == null ? null : a.GetComponent<Collider>();
            Collider cb = b == null ? null : b.GetComponent<Collider>();
            if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy)
            {
                return false;
            }
            bool trigger = ca.isTrigger || cb.isTrigger;
            foreach (Component c in a.components.ToList())
            {
                Send(c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)cb : new Collision { gameObject = b });
            }
            foreach (Component c in b.components.ToList())
            {
                Send(c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)ca : new Collision { gameObject = a });
            }
            return true;
        }

        /// <summary>
        /// The app goes to the background (true) or comes back (false).
        /// </summary>
        public static void Pause(bool pause)
        {
            Live().OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnApplicationPause", pause));
        }
    }
}
