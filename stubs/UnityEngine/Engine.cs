// Stand-in for the Unity engine (not Unity's code): the frame loop that sends the scripts their
// messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable), runs invokes, coroutines and
// the Rigidbody physics, and removes destroyed objects. Run is the call that the start and the
// tests use to let game time pass.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const double FrameTime = 1.0 / 30;
        const double Epsilon = 1e-4;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        // While a scene builder runs, no callback fires.
        internal static bool building;
        // After LateUpdate: the tweens and the packages' input.
        internal static event Action endOfFrame;

        class Invocation { public MonoBehaviour owner; public MethodInfo method; public double due; public float repeat; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public double until; public int frame; }

        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double now;
        static int frameCount;

        // Runs frames of 1/30 s for the given real time; game time follows Time.timeScale.
        public static void Run(double seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        static void Frame()
        {
            frameCount++;
            // Every frame here lasts exactly 1/30 s times Time.timeScale, whatever the real time;
            // in Unity, deltaTime follows the measured frame time.
            Time.deltaTime = (float)FrameTime * Time.timeScale;
            now += FrameTime * Time.timeScale;

            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.onEnabled && !b.started)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
                }
            }
            foreach (GameObject go in objects.ToArray())
            {
                // Rigidbody steps once a frame here, using that frame's deltaTime and before
                // Update; Unity steps physics on its own fixed timestep, which can run several
                // times or not at all in a frame.
                if (go.activeInHierarchy) go.GetComponent<Rigidbody>()?.Step(Time.deltaTime);
            }
            // Only Update and LateUpdate are sent each frame; FixedUpdate, which Unity sends, is
            // never called here.
            Message("Update");
            foreach (Routine r in routines.ToArray())
            {
                bool due = r.frame < frameCount && (r.wait is WaitForSeconds ? now + Epsilon >= r.until : !(r.wait is AsyncOperation op) || op.isDone);
                if (due && routines.Contains(r)) Step(r);
            }
            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.due > now + Epsilon || !invokes.Contains(inv)) continue;
                if (inv.repeat < 0) invokes.Remove(inv); else inv.due += inv.repeat;
                Send(inv.owner, inv.method, null);
            }
            Message("LateUpdate");
            endOfFrame?.Invoke();

            var dying = new List<GameObject>();
            foreach (GameObject go in destroyQueue) Collect(go, dying);
            destroyQueue.Clear();
            Kill(dying);
            SceneManager.EndOfFrame();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour b) yield return b;
                }
            }
        }

        static void Message(string name)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.onEnabled && b.started) Call(b, name);
            }
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
        }

        // Brings the messages of the object and its children in line with their activation.
        internal static void Sync(GameObject root)
        {
            if (building) return;
            var list = new List<GameObject>();
            Collect(root, list);
            foreach (GameObject go in list)
            {
                if (!go.activeInHierarchy) routines.RemoveAll(r => r.owner.gameObject == go);
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour b)) continue;
                    if (go.activeInHierarchy && !b.awoken)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                    bool on = go.activeInHierarchy && b.enabled;
                    if (on != b.onEnabled)
                    {
                        b.onEnabled = on;
                        Call(b, on ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        // Destroys the objects: OnDisable runs, and their invokes and coroutines end.
        internal static void Kill(List<GameObject> list)
        {
            // Destroyed components get OnDisable here but never OnDestroy, which Unity also sends.
            foreach (GameObject go in list) go.destroyed = true;
            foreach (GameObject go in list)
            {
                go.transform.parent?.children.Remove(go.transform);
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour b && b.onEnabled)
                    {
                        b.onEnabled = false;
                        Call(b, "OnDisable");
                    }
                }
            }
            objects.RemoveAll(g => g.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        internal static void Unload() => Kill(new List<GameObject>(objects));

        // The method of that name, whatever its access, on the script's class or a base class.
        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = Array.Find(t.GetMethods(flags), x => x.Name == name && x.GetParameters().Length <= 1);
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        // Calls the named method if the script has it; returns what it returned.
        internal static object Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            return m == null ? null : Send(b, m, arg);
        }

        // An exception thrown by a script is logged, and the frame goes on.
        public static object Send(object target, MethodInfo m, object arg)
        {
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (Exception e)
            {
                Exception inner = (e as TargetInvocationException)?.InnerException ?? e;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " in " + target.GetType().Name + "." + m.Name);
                return null;
            }
        }

        internal static void AddInvoke(MonoBehaviour b, string name, float time, float repeat)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null)
            {
                Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            invokes.Add(new Invocation { owner = b, method = m, due = now + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour b, string name) => invokes.RemoveAll(i => i.owner == b && i.method.Name == name);

        internal static void StartCoroutine(MonoBehaviour b, IEnumerator body)
        {
            if (!b.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + b.gameObject.name + "' is inactive!");
                return;
            }
            var r = new Routine { owner = b, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + r.owner.GetType().Name);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frameCount;
            r.wait = r.body.Current;
            if (r.wait is WaitForSeconds w) r.until = now + w.seconds;
        }
    }
}
