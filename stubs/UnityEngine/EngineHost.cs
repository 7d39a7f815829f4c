// Stand-in for the Unity engine (UnityEngine): the host side that a Unity player would be. It loads
// nothing by itself; the example and the tests build the scene, step the loop, press the mouse,
// put assets under a Resources path and empty the scene between runs. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static double now;
        internal static readonly List<(double due, GameObject go)> doomed = new List<(double, GameObject)>();
        static readonly List<(double due, Action act)> later = new List<(double, Action)>();
        static readonly List<(double due, MonoBehaviour owner, IEnumerator routine)> routines = new List<(double, MonoBehaviour, IEnumerator)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static IEnumerable<GameObject> objects { get { return GameObject.all.ToArray(); } }

        // One frame: pending Starts, FixedUpdate, physics, Update, due coroutines and Invokes,
        // LateUpdate, then the destroyed leave.
        public static void Step(float dt = 0.02f)
        {
            now += dt;
            Time.deltaTime = dt;
            List<Behaviour> pending;
            while ((pending = Live().Where(b => !b.started).ToList()).Count > 0)
                foreach (Behaviour b in pending)
                {
                    b.started = true;
                    b.Call("Start");
                }
            Send("FixedUpdate");
            Physics(dt);
            Send("Update");
            foreach (var r in routines.Where(r => r.due <= now + 1e-6).ToList())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            foreach (var l in later.Where(l => l.due <= now + 1e-6).ToList())
            {
                later.Remove(l);
                l.act();
            }
            Send("LateUpdate");
            foreach (var d in doomed.Where(d => d.due <= now + 1e-6).ToList())
            {
                doomed.Remove(d);
                if (d.go)
                    d.go.Kill();
            }
            Input.down.Clear();
        }

        public static void Run(float seconds)
        {
            for (double end = now + seconds - 1e-6; now < end;)
                Step();
        }

        // Holds a mouse button down for the next step.
        public static void Press(int button) { Input.down.Add(button); }

        public static void AddResource(string path, Object asset)
        {
            if (!Resources.assets.ContainsKey(path))
                Resources.assets[path] = new List<Object>();
            Resources.assets[path].Add(asset);
        }

        // Empties the scene, the saved prefs, the resources and the device side.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToArray())
                go.Kill();
            doomed.Clear();
            later.Clear();
            routines.Clear();
            touching.Clear();
            Resources.assets.Clear();
            PlayerPrefs.DeleteAll();
            AndroidJavaClass.calls.Clear();
            AndroidJavaClass.payAnswersSuccess = false;
        }

        internal static void Later(float seconds, Action act) { later.Add((now + seconds, act)); }

        // Runs a coroutine to its next yield; a coroutine stops with its object.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner || !owner.gameObject.activeInHierarchy || !routine.MoveNext())
                return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add((now + wait, owner, routine));
        }

        static IEnumerable<Behaviour> Live()
        {
            return GameObject.all.ToArray().SelectMany(go => go.components.OfType<Behaviour>()).Where(b => b.on).ToList();
        }

        static void Send(string method)
        {
            foreach (Behaviour b in Live())
                if (b.on && b.started)
                    b.Call(method);
        }

        // Bodies move by their velocity; a trigger enter goes to both objects when two active
        // colliders, one with a Rigidbody on its object, start to overlap.
        static void Physics(float dt)
        {
            GameObject[] live = GameObject.all.Where(go => go.activeInHierarchy).ToArray();
            foreach (Rigidbody rb in live.SelectMany(go => go.components.OfType<Rigidbody>()).Where(rb => !rb.isKinematic))
                rb.transform.position += rb.velocity * dt;
            Collider[] cols = live.SelectMany(go => go.components.OfType<Collider>()).ToArray();
            var now_touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || (!a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>()) || !a.Overlaps(b))
                        continue;
                    now_touching.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        m.Call("OnTriggerEnter", b);
                    foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        m.Call("OnTriggerEnter", a);
                }
            touching = now_touching;
        }
    }
}
