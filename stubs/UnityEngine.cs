// Stand-in for the Unity engine's object model and frame loop, with only what the game's scripts call.
// Engine is the host's part: the start and the tests build the scene in code and call Engine.Frame().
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
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = original.Clone();
            if (copy.running) copy.Propagate(true);
            return copy;
        }

        // Destroy takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        /// <summary>
        /// Unlike Unity, which sends OnDisable and OnDestroy to the behaviours it destroys, this
        /// stub removes them without calling any of their methods.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = (GameObject)obj;
            go.transform.SetParent(null);
            go.Remove();
        }

        // There is one scene here and it is never unloaded.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        // Set by the host on the root of an object that stands for a prefab asset: nothing under it runs.
        public bool prefab;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool inScene
        {
            get
            {
                Transform root = transform;
                while (root.parent != null) root = root.parent;
                return !destroyed && !root.gameObject.prefab;
            }
        }

        internal bool running => inScene && activeInHierarchy;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            if (c is Transform t)
            {
                // A RectTransform takes the place of the plain Transform, under its parent and over its children.
                Transform old = transform;
                (t.parentTransform, t.children, t.localPosition) = (old.parentTransform, old.children, old.localPosition);
                if (old.parent != null) old.parent.children[old.parent.children.IndexOf(old)] = t;
                foreach (Transform child in t.children) child.parentTransform = t;
                components.Remove(old);
                transform = t;
            }
            components.Add(c);
            if (c is MonoBehaviour b && running) b.Wake();
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && inScene) Propagate(value);
        }

        // Calls Awake and OnEnable, or OnDisable, on every behaviour that the change turns on or off.
        internal void Propagate(bool on)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                if (on) b.Wake(); else b.Sleep();
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf) child.gameObject.Propagate(on);
        }

        /// <summary>
        /// A behaviour that lacks the method is skipped without notice, while Unity by default logs
        /// an error when no behaviour receives the message.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName);
        }

        /// <summary>
        /// Matches the whole name only, while Unity also reads a name with slashes as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.running);

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.running);

        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.running).ToArray();

        internal GameObject Clone()
        {
            // The copy keeps the original's name, while Unity's Instantiate adds "(Clone)" to it.
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.components.Clear();
            foreach (Component c in components)
            {
                // This is a shallow copy of every field, private ones too. List and array fields
                // stay shared with the original, and references to objects inside the copied
                // hierarchy still point into the original. Unity instead copies only serialized
                // fields, gives the clone its own lists, and remaps such references to the new
                // objects.
                var cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                if (cc is MonoBehaviour b) b.awoken = b.started = false;
                if (cc is Transform t)
                {
                    t.parentTransform = null;
                    t.children = new List<Transform>();
                    copy.transform = t;
                }
            }
            foreach (Transform child in transform)
            {
                Transform t = child.gameObject.Clone().transform;
                t.parentTransform = copy.transform;
                copy.transform.children.Add(t);
            }
            return copy;
        }

        internal void Remove()
        {
            foreach (Transform child in transform) child.gameObject.Remove();
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        internal new object MemberwiseClone() => base.MemberwiseClone();
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // Parents carry their children by position only.
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        // Keeps the world position, as Unity does.
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = pos;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal bool live => !destroyed && enabled && gameObject.running;

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled && !destroyed) Call("OnEnable");
        }

        internal void Sleep()
        {
            if (awoken && enabled) Call("OnDisable");
            StopAllCoroutines();
        }

        // Runs a script's own method by name, as Unity sends its messages; a missing method is skipped.
        internal object Call(string method)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            return null;
        }

        // The routine runs at once up to its first yield, then on later frames in Engine.Frame.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            c.Step();
            if (!c.done) Engine.coroutines.Add(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines)
                if (c.owner == this) c.done = true;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        object wait;
        float resumeAt;
        int frame;

        /// <summary>
        /// A null yield and a WaitForEndOfFrame yield both resume on the next frame here, while
        /// Unity resumes WaitForEndOfFrame at the end of the same frame.
        /// </summary>
        internal bool ready => Engine.frameCount > frame && wait switch
        {
            WaitForSeconds _ => Time.time >= resumeAt - 0.0001f,
            Coroutine c => c.done,
            WWW w => w.isDone,
            _ => true,
        };

        internal void Step()
        {
            frame = Engine.frameCount;
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            wait = routine.Current;
            if (wait is WaitForSeconds s) resumeAt = Time.time + s.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Engine
    {
        // Each frame advances time by this many seconds; physics steps once a frame.
        public const float step = 0.02f;
        internal static int frameCount;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<Object> doomed = new List<Object>();

        internal class Invoke
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float next, rate;
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = step;
            Time.time += step;
            List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            Send(behaviours, "FixedUpdate");
            Send(behaviours, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner.destroyed) c.done = true;
                if (!c.done && c.ready) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            invokes.RemoveAll(i => i.owner.destroyed);
            foreach (Invoke i in invokes.ToList())
            {
                if (i.owner.live && Time.time >= i.next - 0.0001f)
                {
                    i.next += i.rate;
                    i.owner.Call(i.method);
                }
            }
            GUILayout.drawn.Clear();
            // OnGUI runs once per frame here, while Unity calls it several times a frame, once for
            // each GUI event such as layout and repaint.
            Send(behaviours, "OnGUI");
            foreach (Object o in doomed.ToList())
                if (o) Object.DestroyImmediate(o);
            doomed.Clear();
        }

        static void Send(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours)
                if (b.live && b.started) b.Call(message);
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / step); n > 0; n--) Frame();
        }

        // Empties the scene, for a new one.
        public static void Clear()
        {
            foreach (GameObject g in GameObject.all.ToList()) g.Remove();
            coroutines.Clear();
            invokes.Clear();
            doomed.Clear();
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }
}
