/*
 * Stand-in for the Unity engine: objects, game objects, components and the frame loop that calls
 * Awake, Start, Update and LateUpdate on the scripts by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;
        internal virtual bool IsGone => destroyed;

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.IsGone;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsGone, bNull = b is null || b.IsGone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && IsGone;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here. A component passed in fails this cast with
            // InvalidCastException, unlike Unity, which copies the component's object and returns
            // the copied component.
            Transform from = ((GameObject)(Object)original).transform;
            return (T)Instantiate(original, from.position, from.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Copy((GameObject)original, null);
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            Engine.Wake(copy);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        public static void Destroy(Object obj, float t)
        {
            // Anything but a GameObject is ignored here, so destroying a component leaves it
            // attached, unlike Unity, which removes it.
            if (obj is GameObject g)
            {
                Engine.dueDestroys.Add((g, t));
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; internal set; } = true;
        internal bool asset;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy =>
            !destroyed && activeSelf && (transform.parent is null ? !asset : transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Engine.Attach(this, component);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Wake(this);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject g in Engine.Live())
            {
                if (!g.activeInHierarchy || g.name != path[0] || (path.Length > 1 && !(g.transform.parent is null)))
                {
                    continue;
                }
                Transform found = g.transform;
                for (int i = 1; i < path.Length && !(found is null); i++)
                {
                    found = found.children.FirstOrDefault(c => c.name == path[i] && c.gameObject.activeInHierarchy);
                }
                if (!(found is null))
                {
                    return found.gameObject;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal override bool IsGone => owner is null || owner.destroyed;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return owner.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }

    /// <summary>
    /// The host's side of the stand-in: the frame loop and the deferred destroys and scene loads.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(GameObject, float)> dueDestroys = new List<(GameObject, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<GameObject> Live()
        {
            return objects.Where(g => !g.destroyed).ToList();
        }

        /// <summary>Runs one frame: pending Starts, Updates, LateUpdates, due destroys, a scene load.</summary>
        public static void Frame()
        {
            // Only Start, Update and LateUpdate run here, plus Awake from Wake. OnEnable,
            // OnDisable, OnDestroy and FixedUpdate, which Unity calls, are never called.
            foreach (string step in new[] { "Start", "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour b in behaviours.ToList())
                {
                    // Start runs once, before the first Update; Update and LateUpdate only after it.
                    if (b.IsGone || !b.enabled || !b.owner.activeInHierarchy || b.started == (step == "Start"))
                    {
                        continue;
                    }
                    b.started = true;
                    Call(b, step);
                }
            }
            for (int i = 0; i < dueDestroys.Count; i++)
            {
                (GameObject g, float t) = dueDestroys[i];
                dueDestroys[i] = (g, t - Time.deltaTime);
            }
            foreach ((GameObject g, float t) in dueDestroys.ToList())
            {
                if (t < Time.deltaTime / 2)
                {
                    dueDestroys.Remove((g, t));
                    Remove(g);
                }
            }
            behaviours.RemoveAll(b => b.IsGone);
            objects.RemoveAll(g => g.destroyed);
            SceneManagement.SceneManager.LoadPending();
            Input.EndFrame();
        }

        internal static void Remove(GameObject g)
        {
            if (g.destroyed)
            {
                return;
            }
            g.transform.Detach();
            foreach (GameObject child in g.transform.AllBelow())
            {
                child.destroyed = true;
            }
        }

        internal static void Clear()
        {
            foreach (GameObject g in Live().Where(g => g.transform.parent is null && !g.asset))
            {
                Remove(g);
            }
            dueDestroys.Clear();
        }

        internal static void Attach(GameObject g, Component component)
        {
            component.owner = g;
            g.components.Add(component);
            if (component is MonoBehaviour b)
            {
                b.awoken = b.started = false;
                behaviours.Add(b);
            }
        }

        /// <summary>Calls Awake on every component not yet awake under g that is active in the hierarchy.</summary>
        internal static void Wake(GameObject g)
        {
            foreach (GameObject o in g.transform.AllBelow().Where(o => o.activeInHierarchy))
            {
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!b.awoken && o.activeInHierarchy)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                }
            }
        }

        static void Call(MonoBehaviour b, string step)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, step), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, step)] = m;
            }
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>Copies g with its children and components, fields and all, at the root.</summary>
        internal static GameObject Copy(GameObject g, Transform parent)
        {
            GameObject copy = new GameObject(parent is null ? g.name + "(Clone)" : g.name);
            copy.activeSelf = false;
            copy.tag = g.tag;
            if (parent != null)
            {
                copy.transform.SetParent(parent);
            }
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            copy.transform.localScale = g.transform.localScale;
            foreach (Component c in g.components.Where(c => !(c is Transform)))
            {
                // Each component is a shallow MemberwiseClone, so a field pointing at an object
                // inside the original still points there in the copy. Unity instead remaps such
                // references to the matching objects in the copy.
                Attach(copy, c.Clone());
            }
            foreach (Transform child in g.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            copy.activeSelf = g.activeSelf;
            return copy;
        }
    }
}
