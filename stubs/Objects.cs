// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, ScriptableObject): the scene, the messages Unity sends to
// scripts by name, and its null check for destroyed objects. Player.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>At the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0f) => Player.destroys.Add((obj, Time.now + t));

        public static void DontDestroyOnLoad(GameObject target) => target.keep = true;

        public static T Instantiate<T>(T original) where T : Object
        {
            Transform source = original is GameObject g ? g.transform : ((Component)(Object)original).transform;
            return Instantiate(original, source.position, source.rotation);
        }

        /// <summary>Clones the GameObject with its components (fields copied as they are) and children.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = (original as GameObject) ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Clone(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Awake runs here even for behaviours on inactive objects, whereas Unity waits until
            // the object is activated.
            foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>())
                b.Call("Awake");
            if (original is GameObject)
                return (T)(Object)copy;
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        internal Object Copy() => (Object)MemberwiseClone();

        internal virtual void Kill() => destroyed = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T t)
                    return t;
            return null;
        }

        /// <summary>
        /// Inactive children are included here, whereas Unity leaves them out unless
        /// includeInactive is passed.
        /// </summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t)
                    found.Add(t);
            foreach (Transform child in transform.children)
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        /// <summary>Calls the method of that name, of any access, on each behaviour.</summary>
        public void SendMessage(string methodName)
        {
            // A method name that no behaviour has is ignored silently here, whereas Unity's
            // default logs an error for a message with no receiver.
            foreach (Component c in components.ToArray())
                (c as MonoBehaviour)?.Call(methodName);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(parent is null ? name + "(Clone)" : name) { activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform)
                    continue;
                // The copy is shallow, so references to objects inside the cloned hierarchy still
                // point at the original's, whereas Unity points them at the clone's.
                Component k = (Component)c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour m)
                    m.started = false;
                copy.components.Add(k);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal override void Kill()
        {
            if (destroyed)
                return;
            foreach (Component c in components.ToArray())
                c.Kill();
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Kill();
            transform.parent?.children.Remove(transform);
            Player.scene.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal override void Kill()
        {
            if (destroyed)
                return;
            (this as MonoBehaviour)?.Call("OnDestroy");
            gameObject.components.Remove(this);
            destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Player.invokes.Add((this, methodName, Time.now + time));

        /// <summary>Runs to the first yield now; each yield return then waits a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Player.coroutines.Add((this, routine));
        }

        internal void Call(string method)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    // An exception escapes here and ends the frame, whereas Unity logs it and goes
                    // on calling the other scripts.
                    m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    /// <summary>World position = parent's position + parent's scale times localPosition; no rotation is applied.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation;

        internal Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
            set
            {
                if (parentTransform is null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 d = value - parentTransform.position, s = parentTransform.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }
}
