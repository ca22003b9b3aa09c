// The engine's stand-in (not Unity): objects, components, messages and coroutines, as the game's
// scripts use them. See shared/unity-stand-in.md for the rules it keeps.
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

        // A destroyed object compares equal to null and is false as a bool, as in Unity.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be cloned here, and passing a component fails the cast,
            // whereas Unity clones the component's whole object.
            GameObject clone = ((GameObject)(Object)original).Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // The clone is always activated in this stub, while Unity keeps the original's active
            // state, so clones of an inactive prefab come out active here but inactive in Unity.
            clone.SetActive(true);
            return (T)(Object)clone;
        }

        public static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                // Only a GameObject is marked for removal. Destroying a component does nothing in
                // this stub, while Unity removes that component.
                go.destroyPending = true;
            }
        }

        /// <summary>
        /// A component argument fails the cast in this stub, whereas Unity keeps the component's
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            ((GameObject)o).keep = true;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool destroyPending, keep;
        bool activeSelf = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            // This stub never sends OnEnable or OnDisable from SetActive or AddComponent, unlike
            // Unity; activation only runs Awake on components that have not yet had it.
            Awaken();
        }

        void Awaken()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToList())
            {
                if (!c.awake) { c.awake = true; c.Call("Awake"); }
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.Awaken();
        }

        T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = Attach(new T());
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            Awaken();
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // "a/b" finds an active b whose parent is named a, matched from the object upward.
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            return all.FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, names));
        }

        static bool Matches(Transform t, string[] names)
        {
            for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t is null || t.name != names[i]) return false;
            }
            return true;
        }

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        /// <summary>
        /// Calls the method, public or private, on each component that has it, as physics, the UI
        /// and animation events do; a method that returns IEnumerator runs as a coroutine.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToList())
            {
                MethodInfo m = Component.Method(c.GetType(), methodName);
                if (m == null) continue;
                received = true;
                object result = c.Invoke(m, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine && c is MonoBehaviour b) b.StartCoroutine(routine);
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            clone.components.Clear();
            foreach (Component c in components)
            {
                Component copy = clone.Attach(c.Clone());
                if (copy is Transform t) clone.transform = t;
            }
            clone.transform.SetParent(parent, false);
            foreach (Transform child in transform.children) child.gameObject.Clone(clone.transform);
            return clone;
        }

        internal void Remove()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children.ToList()) child.gameObject.Remove();
            transform.SetParent(null, false);
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component Clone()
        {
            Component c = (Component)MemberwiseClone();
            c.awake = c.started = false;
            return c;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        internal object Call(string name)
        {
            MethodInfo m = Method(GetType(), name);
            return m == null || m.GetParameters().Length > 0 ? null : Invoke(m, null);
        }

        // As in Unity, an exception in one script is logged and the frame goes on.
        internal object Invoke(MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
                return null;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;

        internal void Step()
        {
            frame = Engine.frameCount;
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            resumeAt = Time.now + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// The host's frame: what Unity's player loop does for these scripts, 0.02 s of real time.
    /// </summary>
    public static class Engine
    {
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        static double fixedTime;

        static List<MonoBehaviour> Behaviours() => GameObject.all.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && !b.destroyed) b.Call(message);
            }
        }

        public static void Frame()
        {
            frameCount++;
            Time.now += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started) { b.started = true; b.Call("Start"); }
            }
            for (fixedTime += Time.deltaTime; fixedTime >= 0.02 - 1e-6; fixedTime -= 0.02) Each("FixedUpdate");
            Each("Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                // A coroutine here stops only when its owner is destroyed. Unity also stops it
                // when the owner's object is deactivated, which this stub does not do.
                if (!c.owner) coroutines.Remove(c);
                else if (c.frame < frameCount && Time.now >= c.resumeAt - 1e-6) c.Step();
            }
            GUI.labels.Clear();
            Each("OnGUI");
            foreach (GameObject g in GameObject.all.Where(g => g.destroyPending).ToList()) g.Remove();
            if (Application.pending != null)
            {
                foreach (GameObject g in GameObject.all.Where(g => g.transform.parent is null && !g.keep).ToList()) g.Remove();
                Application.loadedLevelName = Application.pending;
                Application.pending = null;
                Application.loads++;
            }
        }
    }
}
