// Stand-in for the Unity engine (UnityEngine): components, scripts and the transform hierarchy as
// the game's scripts call them, in plain .NET. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Family(gameObject).Where(go => includeInactive || go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        static IEnumerable<GameObject> Family(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => Family(c.gameObject)));
        }

        internal virtual Component CloneTo(GameObject owner)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        bool _enabled = true;
        internal bool awoken, on, started;

        public bool enabled { get { return _enabled; } set { _enabled = value; Sync(); } }

        // Awake once the object is active in hierarchy, OnEnable / OnDisable as that and enabled change.
        internal void Sync()
        {
            if (destroyed)
                return;
            if (gameObject.activeInHierarchy && !awoken)
            {
                awoken = true;
                Call("Awake");
            }
            bool live = gameObject.activeInHierarchy && _enabled;
            if (live && !on)
            {
                on = true;
                Call("OnEnable");
            }
            else if (!live && on)
            {
                on = false;
                Call("OnDisable");
            }
        }

        // Calls a script's callback by name, private ones too, as the engine does; an exception is
        // printed and the caller goes on.
        internal void Call(string method, params object[] args)
        {
            (Type, string) key = (GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return;
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        internal override Component CloneTo(GameObject owner)
        {
            Behaviour b = (Behaviour)base.CloneTo(owner);
            b.awoken = b.on = b.started = false;
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Console.WriteLine(message); }

        public void Invoke(string methodName, float time)
        {
            EngineHost.Later(time, () => { if (this) Call(methodName); });
        }

        public void StartCoroutine(IEnumerator routine) { EngineHost.Resume(this, routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        // Kept as an offset from the parent, so children move with it.
        internal Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // In this stub, world position is the parent's world position plus the offset,
            // ignoring rotation and scale. Unity, by contrast, turns and stretches the offset by
            // the parent's rotation and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// In this stub, the move is added in world space and ignores the object's rotation.
        /// Unity's Translate, by default, moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation) { position += translation; }

        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
            gameObject.Refresh();
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// In this stub, Find searches direct children by exact name only. Unity's Find also
        /// accepts a path such as a/b.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }
    }
}
