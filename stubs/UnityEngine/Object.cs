/*
 * Stand-in for the Unity engine: objects, components and the messages the engine sends them by
 * name (Awake, Start, Update). Only what the game's scripts, the example and the tests call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        static readonly List<(GameObject obj, float delay)> pending = new List<(GameObject, float)>();

        internal virtual bool Alive => !destroyed;

        // A destroyed object equals null and is false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || !a.Alive, bGone = b is null || !b.Alive;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && o.Alive;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        // Clones the whole hierarchy; references inside it point at the clones, the rest stay.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var map = new Dictionary<object, object>();
            // Only a GameObject is cloned here; Unity also clones a component passed on its own,
            // together with its object.
            GameObject clone = source.Clone(map, null);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                    ((Component)pair.Value).CopyFields(c, map);
            clone.name = source.name + "(Clone)";
            clone.transform.rotation = rotation;
            clone.transform.position = position;
            if (clone.activeInHierarchy) clone.Awaken();
            return clone as T;
        }

        // Takes effect at the end of the frame, or once the delay has passed.
        public static void Destroy(Object obj, float t = 0f)
        {
            // A component passed here is ignored, unlike Unity, which removes it from its object.
            if (obj is GameObject g) pending.Add((g, t));
        }

        // One scene is all there is, so nothing is unloaded.
        public static void DontDestroyOnLoad(Object target) { }

        internal static void EndFrame(float dt)
        {
            for (int i = pending.Count - 1; i >= 0; i--)
            {
                var (obj, delay) = pending[i];
                if (delay <= 0f || delay - dt <= 0f)
                {
                    pending.RemoveAt(i);
                    obj.Kill();
                }
                else pending[i] = (obj, delay - dt);
            }
        }

        internal static void ClearPending() => pending.Clear();
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { owner = this };
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only an exact name matches here; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only Awake is sent, and only once; Unity also sends OnEnable and OnDisable on each
            // change.
            if (!was && activeInHierarchy) Awaken();
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { owner = this };
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour m) m.Wake();
            return c;
        }

        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.ToList().SelectMany(t => t.gameObject.Tree()));

        internal void Awaken()
        {
            foreach (var g in Tree().ToList())
                if (g.activeInHierarchy)
                    foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) m.Wake();
        }

        internal GameObject Clone(Dictionary<object, object> map, Transform parent)
        {
            var clone = new GameObject(name) { active = active };
            map[this] = clone;
            map[transform] = clone.transform;
            clone.transform.parent = parent;
            clone.transform.position = transform.position;
            clone.transform.rotation = transform.rotation;
            foreach (var c in components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in transform.children.ToList()) child.gameObject.Clone(map, clone.transform);
            return clone;
        }

        internal void Kill()
        {
            // No OnDestroy is sent, unlike Unity.
            foreach (var child in transform.children.ToList()) child.gameObject.Kill();
            destroyed = true;
            all.Remove(this);
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        internal override bool Alive => owner.Alive;
        public T GetComponent<T>() where T : class => owner.GetComponent<T>();

        // Copies what Unity serialises: every field of the engine's own components, the public
        // fields of scripts; arrays become new arrays.
        internal void CopyFields(Component source, Dictionary<object, object> map)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || t.Assembly == typeof(Component).Assembly))
                        f.SetValue(this, Remap(f.GetValue(source), map));
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value != null && map.TryGetValue(value, out var clone) ? clone : value;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        [NonSerialized] internal bool awoken, started;

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Send("Awake");
        }

        // Calls the script's method of that name, if it has one; an exception is logged and the
        // frame goes on, as in Unity.
        internal void Send(string message, params object[] args)
        {
            var key = (GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(this, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }
    }

    public class Transform : Component
    {
        Vector3 place;
        Quaternion turn = Quaternion.identity;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        // World position; the children move along with it.
        public Vector3 position
        {
            get => place;
            set
            {
                Vector3 shift = value - place;
                place = value;
                foreach (var child in children) child.position += shift;
            }
        }

        /// <summary>
        /// Turning a parent here moves and turns none of its children, unlike Unity, where they
        /// turn with it.
        /// </summary>
        public Quaternion rotation { get => turn; set => turn = value.Normalized(); }

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Vector3 forward => turn * new Vector3(0f, 0f, 1f);
        public void Rotate(Vector3 axis, float angle) => rotation = turn * Quaternion.AngleAxis(angle, axis);
    }
}
