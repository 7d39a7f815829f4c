// Stand-in for the Unity engine (UnityEngine): Object and GameObject as the game's scripts call
// them, in plain .NET, with no rendering. Not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // identity stays reference equality, as in Unity
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // Like Unity, a destroyed object equals null and an object converts to bool.
        public static bool operator ==(Object a, Object b)
        {
            bool a_null = a is null || a.destroyed, b_null = b is null || b.destroyed;
            return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override string ToString() { return name; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = original.Copy(parent);
            copy.name += "(Clone)";
            copy.transform.localPosition = original.transform.localPosition;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject is queued, due at the host's current time plus t; passing a
            // component does nothing in this stub, whereas Unity removes that component.
            if (obj is GameObject go)
                EngineHost.doomed.Add((EngineHost.now + t, go));
        }

        /// <summary>
        /// This stub's body is empty, so the call has no effect, whereas Unity keeps the object
        /// alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.all.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<T>()).FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active { set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            Refresh();
        }

        // Brings the callbacks of this object and its children in line with their active state.
        internal void Refresh()
        {
            foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
                b.Sync();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Refresh();
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            (c as Behaviour)?.Sync();
            return c;
        }

        public static GameObject Find(string name)
        {
            // The name is matched only against whole object names, unlike Unity, which reads a
            // name containing '/' as a path through the hierarchy.
            return all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                b.Call(methodName, value);
        }

        // Copies the object with its children and components (fields as they are), inactive until
        // the caller places and activates it.
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = false };
            copy.transform.SetParent(parent);
            copy.transform.rotation = transform.rotation;
            foreach (Component c in components.Skip(1))
                copy.components.Add(c.CloneTo(copy));
            foreach (Transform child in transform.children)
            {
                GameObject child_copy = child.gameObject.Copy(copy.transform);
                child_copy.transform.localPosition = child.localPosition;
                child_copy.activeSelf = child.gameObject.activeSelf;
            }
            return copy;
        }

        internal void Kill()
        {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Kill();
            foreach (Component c in components)
                c.destroyed = true;
            destroyed = true;
            transform.SetParent(null);
            all.Remove(this);
        }
    }
}
