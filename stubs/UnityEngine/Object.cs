// Stand-in for the Unity engine: the object model (Object, GameObject, components, Transform).
// It is not Unity; it does plainly what the game's scripts call, and Host runs it.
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

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>Clones a GameObject with its children and components.</summary>
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned here: a Component argument fails the cast and
            // throws. Unity instead clones that component's whole GameObject and returns the
            // matching component of the copy.
            GameObject copy = Clone((GameObject)original, null);
            if (copy.activeInHierarchy)
            {
                copy.Activate();
            }
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.active = original.activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                // Public fields and properties of the component's own types are copied.
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    // Unity copies serialized fields instead, including private ones marked
                    // SerializeField, and calls no property setters. A field that refers to an
                    // object inside the cloned hierarchy keeps pointing at the original here,
                    // whereas Unity redirects it to the copy.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        field.SetValue(clone, field.GetValue(component));
                    foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        if (property.CanWrite && property.CanRead)
                            property.SetValue(clone, property.GetValue(component));
                }
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform);
            }
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Host.destroyQueue.Add(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            Host.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            if (!wasActive && activeInHierarchy)
                Activate();
            else if (wasActive && !activeInHierarchy)
                Deactivate();
        }

        /** Awake (once) and OnEnable down the hierarchy, skipping inactive children. */
        internal void Activate()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (!active)
                    return;
                behaviour.WakeAndEnable();
            }
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.active && active)
                    child.gameObject.Activate();
        }

        /** OnDisable down the hierarchy; the coroutines of each behaviour stop. */
        void Deactivate()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
            {
                Host.routines.RemoveAll(r => r.owner == behaviour);
                behaviour.Disable();
            }
            foreach (Transform child in transform.children)
                if (child.gameObject.active)
                    child.gameObject.Deactivate();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
                behaviour.WakeAndEnable();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>(components.OfType<T>());
            foreach (Transform child in transform.children)
                if (child.gameObject.active)
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object carries gives an empty array here, whereas Unity throws for a
            // tag that is not defined in the project.
            return Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        /** Calls the script's method of that name, public or private, when it has one. */
        internal void Send(string method, object argument = null)
        {
            (Type, string) key = (GetType(), method);
            if (!messages.TryGetValue(key, out MethodInfo info))
                messages[key] = info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
                info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                if (this is MonoBehaviour behaviour && gameObject != null && gameObject.activeInHierarchy)
                {
                    if (value)
                        behaviour.WakeAndEnable();
                    else
                        behaviour.Disable();
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;

        internal void WakeAndEnable()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled && !onEnableCalled && gameObject.activeInHierarchy)
            {
                onEnableCalled = true;
                Send("OnEnable");
            }
        }

        internal void Disable()
        {
            if (onEnableCalled)
            {
                onEnableCalled = false;
                Send("OnDisable");
            }
        }

        /** Runs the routine to its first yield; Host resumes it. */
        public void StartCoroutine(IEnumerator routine)
        {
            // StartCoroutine returns nothing here, unlike Unity's Coroutine handle. It also starts
            // on an inactive object, where Unity logs an error and does not start the routine.
            Host.Routine r = new Host.Routine { owner = this, body = routine };
            Host.routines.Add(r);
            Host.Resume(r);
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Routine { owner = this, method = methodName, resumeAt = Host.time + time });
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Transform parent { get; private set; }

        /** Moves this transform under the parent (or to the root), keeping its world position. */
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        public Vector3 position
        {
            // Transform has no scale in this stub, so the parents' scale plays no part. Unity's
            // world position also applies each parent's scale.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }
    }
}
